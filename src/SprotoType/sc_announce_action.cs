/*
 * Holds the server's announcement of one player's action as a request-only sproto message: a user
 * index at field 0 and an action id at field 1. Setters mark presence bits, encode writes only
 * marked fields, and the byte-array constructor decodes straight away.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// A team command (attack, defend, gather) announced by one player, as cs_announce_action sent it.
	/// </summary>
	public class sc_announce_action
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
			/// <summary>
			/// actionid is a bare integer; this type puts no limit on which ids are valid.
			/// </summary>
			private long _actionid;
			public long actionid {
				set {
					base.has_field.set_field (1, true);
					_actionid = value;
				}
				get {
					return _actionid;
				}
			}
			public bool HasActionid {
				get {
					return base.has_field.has_field (1);
				}
			}
			
			/// <summary>
			/// Unknown tags are skipped, so a push carrying extra fields still yields userindex and
			/// actionid.
			/// </summary>
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.userindex = this.deserialize.read_integer ();
						break;
					case 1:
						this.actionid = this.deserialize.read_integer ();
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
					this.serialize.write_integer (this.userindex, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_integer (this.actionid, 1);
				}
				return this.serialize.close ();
			}
		}
	}
}
