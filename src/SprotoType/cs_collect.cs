/*
 * Nests a request message with two 64-bit integers, userindex (tag 0) and objindex (tag 1), and a
 * response message with one 64-bit protoId (tag 0). Each setter stores its value and sets its
 * tag's bit in has_field. Decode reads tags until read_tag returns -1 and sends each known tag to
 * its setter. Encode writes the present fields in tag order and returns the result of
 * serialize.close.
 */
using Sproto;

namespace SprotoType
{
	public class cs_collect
	{
		public class request:SprotoTypeBase
		{
			static int max_field_count = 2;

			public request():base(max_field_count)
			{}

			public request(byte[] buffer):base(max_field_count, buffer) 
			{
				// Decoding right after the base constructor means an incoming buffer yields a
				// filled request with no further call.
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
			private long _objindex;
			public long objindex {
				set {
					base.has_field.set_field (1, true);
					_objindex = value;
				}
				get {
					return _objindex;
				}
			}
			public bool HasObjindex {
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
						this.userindex = this.deserialize.read_integer ();
						break;
					case 1:
						this.objindex = this.deserialize.read_integer ();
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
				// A field that was never assigned is left out rather than written as 0, so after
				// decoding, its Has property on the receiving instance is the only way to tell.
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.userindex, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_integer (this.objindex, 1);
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

			private long _protoId;
			public long protoId {
				set {
					base.has_field.set_field (0, true);
					_protoId = value;
				}
				get {
					return _protoId;
				}
			}
			public bool HasProtoId {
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
						// protoId arrives as a tag-0 integer, and a duplicate tag 0 replaces the
						// earlier value.
						this.protoId = this.deserialize.read_integer ();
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
					this.serialize.write_integer (this.protoId, 0);
				}
				return this.serialize.close ();
			}
		}
	}
}
