//  auto gen, don't edit  
using Sproto;
namespace SprotoType
{
	///<summary>
	///scene protocol  
	///sc_obj_buff_on  
	///</summary>
	public class sc_obj_buff_on
	{
	
		///<summary>
		///object = 33  
		///object buff on  
		///PBuff buff buff的内容  
		///</summary>
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// Wraps a single PBuff record at tag 0 and converts it to and from Sproto bytes. The
			/// setter flags the tag, encode writes it only when flagged, and the buffer constructor
			/// decodes immediately.
			/// </summary>
			private static int max_field_count = 1;
			public request() : base(max_field_count)
			{}
			public request(byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}
			
			private PBuff _buff;
			public PBuff buff
			{
				get { return _buff; }
				set
				{
					has_field.set_field (0, true);
					_buff = value;
				}
			}	
			public bool HasBuff
			{
				get { return has_field.has_field(0); }
			}	
			#region Protocol interface
			protected override void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ()))
				{
				switch (tag)
				{
					case 0:
						// The nested record is read whole with read_obj, and buff stays null when
						// tag 0 is absent.
						this.buff = deserialize.read_obj<PBuff>();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
				}
				}
			}
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				
				if (this.has_field.has_field (0)) {
					this.serialize.write_obj (this.buff, 0);
				}
				
				return this.serialize.close ();
			}
			#endregion
		}
	}
}
