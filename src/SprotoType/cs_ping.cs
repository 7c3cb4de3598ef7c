/*
 * Nests an empty request with no fields and a response with one 64-bit servertime under tag 0.
 * Setting servertime marks tag 0 in has_field, decode reads it back through that setter, and
 * encode writes it only when it is set.
 */
using Sproto;

namespace SprotoType
{
	public class cs_ping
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
					// The request knows no tags, so every tag is skipped until read_tag returns
					// -1.
					this.deserialize.read_unknow_data ();
				}

			}
			
			public override int encode (SprotoStream stream)
			{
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

			private long _servertime;
			public long servertime {
				set {
					base.has_field.set_field (0, true);
					_servertime = value;
				}
				get {
					return _servertime;
				}
			}
			public bool HasServertime {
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
						this.servertime = this.deserialize.read_integer ();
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
				// A servertime that was never assigned is not written, even though its getter
				// would return 0.
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.servertime, 0);
				}
				return this.serialize.close ();
			}
		}
	}
}
