/*
 * Carries two integer fields, count at tag 0 and max at tag 1, as a Sproto message. Assigning
 * either property marks its tag so encode includes it. Decode reads tags until -1 and hands any
 * tag it does not know to read_unknow_data.
 */
namespace SprotoType
{
	public class sc_match_progress
	{
		public sc_match_progress ()
		{
		}
				
		public class request : Sproto.SprotoTypeBase
		{
			static private int max_field_count = 2;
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
											count = deserialize.read_integer ();
											break;
									case 1:
											max = deserialize.read_integer ();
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
				if (has_field.has_field(0)) {
					serialize.write_integer (count, 0);
				}
				// Each field is checked on its own, so count can be sent without max; on the
				// receiver, max then reads 0 and HasMax is false.
				if (has_field.has_field(1)) {
					serialize.write_integer (max, 1);
				}
				return serialize.close ();
			}
					
			private long _count;
			public long count {
				get { return _count; }
				set {
					has_field.set_field (0, true);
					_count = value;
				}
			}
			public bool HasCount {
				get { return has_field.has_field(0); }
			}
			private long _max;
			public long max {
				get { return _max; }
				set {
					has_field.set_field (1, true);
					_max = value;
				}
			}
			public bool HasMax {
				get { return has_field.has_field(1); }
			}
		}
	}
}
