/*
 * Holds the start-of-skill-movement request, a sproto message with one optional integer field, the
 * user index at index 0.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// Start of a skill movement (blink) of one object. Only a request type is defined for this message.
	/// </summary>
	public class cs_skill_move_start
	{
		public class request:SprotoTypeBase
		{
			/// <summary>
			/// One field, so the presence bitmap covers index 0 only.
			/// </summary>
			static int max_field_count = 1;

			public request():base(max_field_count)
			{}

			public request(byte[] buffer):base(max_field_count, buffer) 
			{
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
			
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.userindex = this.deserialize.read_integer ();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}

			}
			
			/// <summary>
			/// If userindex was never set, encode writes an empty message and the receiver reads
			/// userindex as 0 with HasUserindex false.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.userindex, 0);
				}
				return this.serialize.close ();
			}
		}
	}
}
