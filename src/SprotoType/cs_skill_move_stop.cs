/*
 * Holds the stop-of-skill-movement request: a user index at field 0 and a nested Position at field
 * 1, each marked present by its setter and written by encode only when marked.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// End of a skill movement with the position reached, in thousandths. Only a request type is defined.
	/// </summary>
	public class cs_skill_move_stop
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
			/// pos is read through read_obj&lt;Position&gt; and written with write_obj, not as an
			/// integer like userindex.
			/// </summary>
			private Position _pos;
			public Position pos {
				set {
					base.has_field.set_field (1, true);
					_pos = value;
				}
				get {
					return _pos;
				}
			}
			public bool HasPos {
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
						this.pos = this.deserialize.read_obj<Position> ();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}

			}
			
			/// <summary>
			/// A stop sent without pos set reaches the receiver with HasPos false, so readers must
			/// check it before using pos.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.userindex, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_obj (this.pos, 1);
				}
				return this.serialize.close ();
			}
		}
	}
}
