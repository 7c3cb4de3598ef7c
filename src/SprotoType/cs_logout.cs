/*
 * Nests an empty request message with no fields and a response carrying one 64-bit code under tag
 * 0. The request still goes through the same decode and open/close cycle as the other messages,
 * with nothing to store or write.
 */
using Sproto;

namespace SprotoType
{
	public class cs_logout
	{
		public class request:SprotoTypeBase
		{
			static int max_field_count = 0;

			public request():base(max_field_count)
			{}

			public request(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}
			
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					// With no known tags, every tag read is skipped, so any data in the buffer is
					// consumed and discarded.
					this.deserialize.read_unknow_data ();
				}

			}
			
			public override int encode (SprotoStream stream)
			{
				// Encoding is just open followed by close, so the returned int covers a message
				// with no fields.
				this.serialize.open (stream);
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
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.code, 0);
				}
				return this.serialize.close ();
			}
		}
	}
}
