/*
 * Nests a request with two strings, userid (tag 0) and version (tag 1), and a response with a
 * single 64-bit code (tag 0). Setters mark each tag in has_field, and the buffer constructors
 * decode straight away. Encode writes only the present fields, in tag order, and returns the int
 * from serialize.close.
 */
using Sproto;

namespace SprotoType
{
	public class cs_login
	{
		public class request:SprotoTypeBase
		{
			static int max_field_count = 2;

			public request():base(max_field_count)
			{}

			public request(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}

			private string _userid;
			public string userid {
				set {
					// The presence bit is set for any value, including null. HasUserid therefore
					// reports whether the setter ran, not whether the string has content.
					base.has_field.set_field (0, true);
					_userid = value;
				}
				get {
					return _userid;
				}
			}
			public bool HasUserid {
				get {
					return base.has_field.has_field (0);
				}
			}
			private string _version;
			public string version {
				set {
					base.has_field.set_field (1, true);
					_version = value;
				}
				get {
					return _version;
				}
			}
			public bool HasVersion {
				get {
					return base.has_field.has_field (1);
				}
			}
			
			override protected void decode ()
			{
				int tag = -1;
				// Tags 0 and 1 are both strings. Any other tag is passed to read_unknow_data so
				// decoding can move on to the next tag.
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.userid = this.deserialize.read_string ();
						break;
					case 1:
						this.version = this.deserialize.read_string ();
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
					this.serialize.write_string (this.userid, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_string (this.version, 1);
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
				// An unset code is left out entirely rather than written as 0.
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.code, 0);
				}
				return this.serialize.close ();
			}
		}
	}
}
