/*
 * Nests two separate Sproto messages: request carries one string, roomtype, and response carries
 * one 64-bit code, each under tag 0. Both follow the same cycle: setters mark tag 0 in has_field,
 * the buffer constructor decodes immediately, and encode writes the field only if its bit is set.
 */
using Sproto;

namespace SprotoType
{
	public class cs_cancel_match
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

			private string _roomtype;
			public string roomtype {
				set {
					// Assigning null still marks the field present, and encode then passes that
					// null to write_string.
					base.has_field.set_field (0, true);
					_roomtype = value;
				}
				get {
					return _roomtype;
				}
			}
			public bool HasRoomtype {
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
						this.roomtype = this.deserialize.read_string ();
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
					this.serialize.write_string (this.roomtype, 0);
				}
				return this.serialize.close ();
			}
		}
		
		public class response:SprotoTypeBase
		{
			static int max_field_count = 1;

			public response():base(max_field_count)
			{}

			public response(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}

			private long _code;
			public long code {
				set {
					base.has_field.set_field (0, true);
					_code = value;
				}
				get {
					return _code;
				}
			}
			public bool HasCode {
				get {
					return base.has_field.has_field (0);
				}
			}
			
			override protected void decode ()
			{
				int tag = -1;
				// Stops when read_tag returns -1. Any tag other than 0 goes to read_unknow_data
				// instead of being read as code.
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.code = this.deserialize.read_integer ();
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
					this.serialize.write_integer (this.code, 0);
				}
				return this.serialize.close ();
			}
		}
	}
}
