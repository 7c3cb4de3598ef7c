/*
 * Defines a message with two optional integer fields carried as Sproto tags 0 and 1: setting a
 * property marks its tag as present, encode writes only the marked tags, and the buffer
 * constructor decodes at once.
 */
using Sproto;


namespace SprotoType
{
    public class sc_aim {
        public sc_aim () {
        }


		public class request : Sproto.SprotoTypeBase {
		    private static int max_field_count = 2;
		    public request() : base(max_field_count) {
		    }

		    /// <summary>
		    /// Decoding runs right after the base takes the buffer, so the properties are filled by
		    /// the time construction returns.
		    /// </summary>
		    public request(byte[] buffer) : base(max_field_count, buffer) {
		        decode ();
		    }

			private long _attacker;
			public long attacker {
				get {
					return _attacker;
				}
				set {
					base.has_field.set_field(0, true);
					_attacker = value;
				}
			}
			public bool HasAttacker {
				get {
					return base.has_field.has_field(0);
				}
			}
			private long _attacked;
			public long attacked {
				get {
					return _attacked;
				}
				set {
					base.has_field.set_field(1, true);
					_attacked = value;
				}
			}
			public bool HasAttacked {
				get {
					return base.has_field.has_field(1);
				}
			}

			protected override void decode() {
				int tag = -1;
				// read_tag returns -1 when no tags remain, and unknown tags are skipped so extra
				// fields don't stop decoding.
				while (-1 != (tag = deserialize.read_tag())) {
					switch (tag) {
					case 0 :
						attacker = (long)deserialize.read_integer();
						break;
					case 1 :
						attacked = (long)deserialize.read_integer();
						break;
					default :
						deserialize.read_unknow_data ();
						break;
					} // end switch
				} // end while
			} // end decode

			public override int encode (Sproto.SprotoStream stream) {
				this.serialize.open (stream);
		 		// An unset field is left out, so a zero value can still be told apart from an
		 		// absent one.
		 		if (base.has_field.has_field (0)) {
					serialize.write_integer (attacker, 0);
				}
				if (base.has_field.has_field (1)) {
					serialize.write_integer (attacked, 1);
				}
 				return serialize.close ();

			} // end encode
		} // end class request


    } // end class sc_aim


} // end namespace SprotoType
