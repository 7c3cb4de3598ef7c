/*
 * Defines a two-field message: one request type carrying two integer fields, tagged 0 and 1, with
 * per-field presence flags. Setting either property records it in has_field. encode writes only
 * the flagged fields, in tag order, to a SprotoStream. The buffer constructor fills the properties
 * by running decode over the given bytes.
 */
using Sproto;

namespace SprotoType
{
    public class cs_aim
    {
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Passed to the base so has_field covers exactly tags 0 and 1.
            /// </summary>
            static int max_field_count = 2;
            public request() : base(max_field_count) {}
            public request(byte[] buffer) : base(max_field_count, buffer)
            {
                // Decoding runs during construction, so the properties are already filled once the
                // constructor returns.
                this.decode ();
            }

            private long _attacker;
            public  long attacker
            { 
                set
                {
                    // The setter raises the presence flag even for a value of 0, so encode still
                    // writes it.
                    has_field.set_field(0, true);
                    _attacker = value;
                }
                get
                {
                    return _attacker;
                } 
            }
            public bool HasAttacker
            {
                get
                {
                    return has_field.has_field(0);
                }
            }

            private long _attacked;
            public  long attacked
            { 
                set
                {
                    has_field.set_field(1, true);
                    _attacked = value;
                }
                get
                {
                    return _attacked;
                } 
            }
            public bool HasAttacked
            {
                get
                {
                    return has_field.has_field(1);
                }
            }


            protected override void decode()
            {
                int tagnumber = -1;
                // Each loop pass reads one tag, and the loop ends when read_tag returns -1; tags
                // other than 0 and 1 go to read_unknow_data.
                while ((tagnumber = deserialize.read_tag ()) != -1) {
                    switch (tagnumber) {
                    case 0:
                        attacker = deserialize.read_integer ();
                        break;
                    case 1:
                        attacked = deserialize.read_integer ();
                        break;
                    default:
                        deserialize.read_unknow_data ();
                        break;
                    }
                }
            }

            public override int encode (SprotoStream stream)
            {
                this.serialize.open (stream);

                // A field that was never set is left out of the output, not written as 0.
                if(has_field.has_field(0)) { this.serialize.write_integer (attacker, 0); }

                if(has_field.has_field(1)) { this.serialize.write_integer (attacked, 1); }


                // The method returns whatever close returns.
                return this.serialize.close ();
            }
        }
    }
}
