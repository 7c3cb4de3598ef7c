/*
 * Nests a request holding one 64-bit userindex under tag 0, and a response holding a room_status
 * string under tag 0 and a 64-bit end_time under tag 1. Each setter records presence in has_field
 * before storing, each buffer constructor decodes at once, and each encode writes just the fields
 * that were set.
 */
using Sproto;

namespace SprotoType
{
	public class cs_enter_scene
	{
		public class request:SprotoTypeBase
		{
			static int max_field_count = 1;

			public request():base(max_field_count)
			{}

			public request(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}

			private long _userindex;
			public long userindex {
				set {
					base.has_field.set_field (0, true);
					_userindex = value;
				}
				get {
					return _userindex;
				}
			}
			public bool HasUserindex {
				get {
					return base.has_field.has_field (0);
				}
			}
			
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.userindex = this.deserialize.read_integer ();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}

			}
			
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.userindex, 0);
				}
				return this.serialize.close ();
			}
		}
		
		public class response:SprotoTypeBase
		{
			static int max_field_count = 2;

			public response():base(max_field_count)
			{}

			public response(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}

			private string _room_status;
			public string room_status {
				set {
					// Setting room_status marks tag 0 present even when the string is null or
					// empty.
					base.has_field.set_field (0, true);
					_room_status = value;
				}
				get {
					return _room_status;
				}
			}
			public bool HasRoom_status {
				get {
					return base.has_field.has_field (0);
				}
			}
			private long _end_time;
			public long end_time {
				set {
					base.has_field.set_field (1, true);
					_end_time = value;
				}
				get {
					return _end_time;
				}
			}
			public bool HasEnd_time {
				get {
					return base.has_field.has_field (1);
				}
			}
			
			override protected void decode ()
			{
				int tag = -1;
				// Because the types differ, tag 0 must be read with read_string and tag 1 with
				// read_integer. Unknown tags are skipped, so reading continues until read_tag
				// returns -1.
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.room_status = this.deserialize.read_string ();
						break;
					case 1:
						this.end_time = this.deserialize.read_integer ();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}

			}
			
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				// If only end_time was set, only tag 1 is written before close.
				if (base.has_field.has_field (0)) {
					this.serialize.write_string (this.room_status, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_integer (this.end_time, 1);
				}
				return this.serialize.close ();
			}
		}
	}
}
