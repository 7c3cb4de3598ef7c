/*
 * Carries one movement update as a sproto message of six optional fields: a user index, the X and
 * Z move direction, a rotation, a nested Position and a tick. Each setter marks the field's bit in
 * has_field, and encode writes the marked fields in index order. Decode is run by the byte-array
 * constructor and sets fields through the same setters, so presence survives a round trip. For
 * each field, the index passed to set_field, the case label in decode and the tag in encode must
 * all agree.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// Movement of one object: direction, rotation and position in thousandths at a server tick.
	/// Only a request type is defined for this message.
	/// </summary>
	public class cs_player_move
	{
		public class request:SprotoTypeBase
		{
			/// <summary>
			/// Six fields, indices 0 to 5; this count must be raised before a field at index 6 is
			/// added.
			/// </summary>
			static int max_field_count = 6;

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
			private long _moveDircX;
			public long moveDircX {
				set {
					base.has_field.set_field (1, true);
					_moveDircX = value;
				}
				get {
					return _moveDircX;
				}
			}
			public bool HasMoveDircX {
				get {
					return base.has_field.has_field (1);
				}
			}
			private long _moveDircZ;
			public long moveDircZ {
				set {
					base.has_field.set_field (2, true);
					_moveDircZ = value;
				}
				get {
					return _moveDircZ;
				}
			}
			public bool HasMoveDircZ {
				get {
					return base.has_field.has_field (2);
				}
			}
			private long _rotation;
			public long rotation {
				set {
					base.has_field.set_field (3, true);
					_rotation = value;
				}
				get {
					return _rotation;
				}
			}
			public bool HasRotation {
				get {
					return base.has_field.has_field (3);
				}
			}
			/// <summary>
			/// pos is a nested sproto object, read with read_obj&lt;Position&gt; and written with
			/// write_obj rather than as an integer.
			/// </summary>
			private Position _pos;
			public Position pos {
				set {
					base.has_field.set_field (4, true);
					_pos = value;
				}
				get {
					return _pos;
				}
			}
			public bool HasPos {
				get {
					return base.has_field.has_field (4);
				}
			}
			private long _tick;
			public long tick {
				set {
					base.has_field.set_field (5, true);
					_tick = value;
				}
				get {
					return _tick;
				}
			}
			public bool HasTick {
				get {
					return base.has_field.has_field (5);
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
						this.moveDircX = this.deserialize.read_integer ();
						break;
					case 2:
						this.moveDircZ = this.deserialize.read_integer ();
						break;
					case 3:
						this.rotation = this.deserialize.read_integer ();
						break;
					case 4:
						this.pos = this.deserialize.read_obj<Position> ();
						break;
					case 5:
						this.tick = this.deserialize.read_integer ();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}

			}
			
			/// <summary>
			/// For example, with only userindex and tick set, just tags 0 and 5 are written. The
			/// receiver then sees HasMoveDircX false and moveDircX as 0, so a zero direction and an
			/// unsent one differ only by the Has flag.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.userindex, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_integer (this.moveDircX, 1);
				}
				if (base.has_field.has_field (2)) {
					this.serialize.write_integer (this.moveDircZ, 2);
				}
				if (base.has_field.has_field (3)) {
					this.serialize.write_integer (this.rotation, 3);
				}
				if (base.has_field.has_field (4)) {
					this.serialize.write_obj (this.pos, 4);
				}
				if (base.has_field.has_field (5)) {
					this.serialize.write_integer (this.tick, 5);
				}
				return this.serialize.close ();
			}
		}
	}
}
