//  auto gen, don't edit  
using Sproto;
namespace SprotoType
{
	///<summary>
	///scene protocol  
	///sc_obj_buff_off  
	///</summary>
	public class sc_obj_buff_off
	{
	
		///<summary>
		///object = 36  
		///object buff off  
		///long index 实体的index  
		///long buffId buff的id  
		///</summary>
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// Carries two integer fields, index at tag 0 and buffId at tag 1, and converts them to
			/// and from Sproto bytes. Setters mark each tag in has_field, encode writes only marked
			/// tags, and the buffer constructor decodes at once.
			/// </summary>
			private static int max_field_count = 2;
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
			
			private long _buffId;
			public long buffId
			{
				get { return _buffId; }
				set
				{
					has_field.set_field (1, true);
					_buffId = value;
				}
			}	
			public bool HasBuffId
			{
				get { return has_field.has_field(1); }
			}	
			#region Protocol interface
			protected override void decode ()
			{
				int tag = -1;
				// Reads until read_tag returns -1, consuming any tag other than 0 and 1 through
				// read_unknow_data.
				while (-1 != (tag = deserialize.read_tag ()))
				{
				switch (tag)
				{
					case 0:
						this.index = deserialize.read_integer();
						break;
					case 1:
						this.buffId = deserialize.read_integer();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
				}
				}
			}
			public override int encode (SprotoStream stream)
			{
				// If only index is set, just tag 0 is written, and a receiver reads buffId as 0
				// with HasBuffId false.
				this.serialize.open (stream);
				
				if (this.has_field.has_field (0)) {
					this.serialize.write_integer (this.index, 0);
				}
				
				if (this.has_field.has_field (1)) {
					this.serialize.write_integer (this.buffId, 1);
				}
				
				return this.serialize.close ();
			}
			#endregion
		}
	}
}
