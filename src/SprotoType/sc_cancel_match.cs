/*
 * Wraps a single integer field, code, at tag 0 in a Sproto message. Encode writes it only after
 * the setter has marked the tag, and decode fills it through that setter.
 */
namespace SprotoType
{
	public class sc_cancel_match
	{
		public sc_cancel_match ()
		{
		}
				
		public class request : Sproto.SprotoTypeBase
		{
			static private int max_field_count = 1;
			public request () : base(max_field_count)
			{
			}
			public request (byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}
			protected override void decode ()
			{
				for (int tagid = deserialize.read_tag (); tagid != -1; tagid = deserialize.read_tag ()) {
					switch (tagid) {
									case 0:
											code = deserialize.read_integer ();
											break;

					default:
							deserialize.read_unknow_data ();
							break;
					}
				}
						
			}
					
			public override int encode (Sproto.SprotoStream stream)
			{
				serialize.open (stream);
				// A default-constructed request has nothing marked, so encoding it yields a
				// message with no fields and the receiver's HasCode is false.
				if (has_field.has_field(0)) {
					serialize.write_integer (code, 0);
				}
				return serialize.close ();
			}
					
			private long _code;
			public long code {
				get { return _code; }
				set {
					has_field.set_field (0, true);
					_code = value;
				}
			}
			public bool HasCode {
				get { return has_field.has_field(0); }
			}
		}
	}
}
