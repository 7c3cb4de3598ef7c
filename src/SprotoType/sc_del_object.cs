//  auto gen, don't edit  
using Sproto;
namespace SprotoType
{
	///<summary>
	///scene protocol  
	///
	///sc_del_object  
	///</summary>
	public class sc_del_object
	{
	
		///<summary>
		///object = 12  
		///  
		///请求结果  
		///</summary>
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// Holds three integer fields and converts them to and from Sproto bytes. Each setter
			/// flags its tag in has_field, and encode writes only flagged tags. The buffer
			/// constructor runs decode at once, so the properties are filled when construction
			/// returns. A field that was never set or never received keeps the default 0 and
			/// reports false from its Has property.
			/// </summary>
			private static int max_field_count = 3;
			public request() : base(max_field_count)
			{}
			public request(byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}
			
			private long _index;
			public long index
			{
				get { return _index; }
				set
				{
					has_field.set_field (0, true);
					_index = value;
				}
			}	
			public bool HasIndex
			{
				get { return has_field.has_field(0); }
			}
			
			private long _otype;
			public long otype
			{
				get { return _otype; }
				set
				{
					has_field.set_field (1, true);
					_otype = value;
				}
			}	
			public bool HasOtype
			{
				get { return has_field.has_field(1); }
			}
			
			private long _castIndex;
			public long castIndex
			{
				get { return _castIndex; }
				set
				{
					has_field.set_field (2, true);
					_castIndex = value;
				}
			}	
			public bool HasCastIndex
			{
				get { return has_field.has_field(2); }
			}	
			#region Protocol interface
			protected override void decode ()
			{
				int tag = -1;
				// Loops until read_tag returns -1. Tags with no case here are consumed by
				// read_unknow_data, so a sender with extra fields still decodes.
				while (-1 != (tag = deserialize.read_tag ()))
				{
				switch (tag)
				{
					case 0:
						this.index = deserialize.read_integer();
						break;
					case 1:
						this.otype = deserialize.read_integer();
						break;
					case 2:
						this.castIndex = deserialize.read_integer();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
				}
				}
			}
			public override int encode (SprotoStream stream)
			{
				// Example: with only index set to 5, tags 1 and 2 are skipped, and a receiver sees
				// HasOtype false with otype 0.
				this.serialize.open (stream);
				
				if (this.has_field.has_field (0)) {
					this.serialize.write_integer (this.index, 0);
				}
				
				if (this.has_field.has_field (1)) {
					this.serialize.write_integer (this.otype, 1);
				}
				
				if (this.has_field.has_field (2)) {
					this.serialize.write_integer (this.castIndex, 2);
				}
				
				return this.serialize.close ();
			}
			#endregion
		}
	}
}
