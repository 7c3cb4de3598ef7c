/*
 * Defines the tick-check call with a request and a response of the same shape: client_sec at field
 * 0 and server_sec at field 1, both optional integers. Because both classes use the same indices,
 * values copied from a decoded request into a response keep their meaning on the wire. Each setter
 * marks the field present, encode writes marked fields only, and the byte-array constructor
 * decodes immediately.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// Clock check: the client's send time and the last server tick go out, the reply carries the
	/// client time back with the server's time, both in milliseconds.
	/// </summary>
	public class cs_tick_check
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

			private long _client_sec;
			public long client_sec {
				set {
					base.has_field.set_field (0, true);
					_client_sec = value;
				}
				get {
					return _client_sec;
				}
			}
			public bool HasClient_sec {
				get {
					return base.has_field.has_field (0);
				}
			}
			private long _server_sec;
			public long server_sec {
				set {
					base.has_field.set_field (1, true);
					_server_sec = value;
				}
				get {
					return _server_sec;
				}
			}
			public bool HasServer_sec {
				get {
					return base.has_field.has_field (1);
				}
			}
			
			/// <summary>
			/// A missing field is not an error: the loop ends after the last tag and leaves absent
			/// fields at 0 with their Has flag false.
			/// </summary>
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.client_sec = this.deserialize.read_integer ();
						break;
					case 1:
						this.server_sec = this.deserialize.read_integer ();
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
					this.serialize.write_integer (this.client_sec, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_integer (this.server_sec, 1);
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

			/// <summary>
			/// The response repeats the request's layout field for field, so HasClient_sec tells
			/// whether the client time was echoed back.
			/// </summary>
			private long _client_sec;
			public long client_sec {
				set {
					base.has_field.set_field (0, true);
					_client_sec = value;
				}
				get {
					return _client_sec;
				}
			}
			public bool HasClient_sec {
				get {
					return base.has_field.has_field (0);
				}
			}
			private long _server_sec;
			public long server_sec {
				set {
					base.has_field.set_field (1, true);
					_server_sec = value;
				}
				get {
					return _server_sec;
				}
			}
			public bool HasServer_sec {
				get {
					return base.has_field.has_field (1);
				}
			}
			
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.client_sec = this.deserialize.read_integer ();
						break;
					case 1:
						this.server_sec = this.deserialize.read_integer ();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}

			}
			
			/// <summary>
			/// With both fields set, encode writes tag 0 then tag 1; with neither, the reply has no
			/// fields.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.client_sec, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_integer (this.server_sec, 1);
				}
				return this.serialize.close ();
			}
		}
	}
}
