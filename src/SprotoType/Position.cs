/*
 * Carries three signed 64-bit coordinates as a Sproto message. Each setter stores its value and
 * raises the presence bit for its tag in the shared has_field (x 0, y 1, z 2). Decode fills the
 * fields from a buffer through those setters, and encode writes back only the fields whose bit is
 * set, under the same tags. A coordinate set to 0 is therefore still encoded, while one never set
 * is left out.
 */
using Sproto;

namespace SprotoType
{
	public class Position:SprotoTypeBase
	{
		static int max_field_count = 3;

		public Position():base(max_field_count)
		{}

		public Position(byte[] buffer):base(max_field_count, buffer) 
		{
			// Runs after the base constructor has taken the buffer, so the coordinates are filled
			// before the caller gets the object.
			decode ();
		}

		private long _x;
		public long x {
			set {
				base.has_field.set_field (0, true);
				_x = value;
			}
			get {
				return _x;
			}
		}
		public bool HasX {
			get {
				return base.has_field.has_field (0);
			}
		}
		private long _y;
		public long y {
			set {
				base.has_field.set_field (1, true);
				_y = value;
			}
			get {
				return _y;
			}
		}
		public bool HasY {
			get {
				return base.has_field.has_field (1);
			}
		}
		private long _z;
		public long z {
			set {
				base.has_field.set_field (2, true);
				_z = value;
			}
			get {
				return _z;
			}
		}
		public bool HasZ {
			get {
				return base.has_field.has_field (2);
			}
		}
		
		override protected void decode ()
		{
			int tag = -1;
			while (-1 != (tag = deserialize.read_tag ())) {
				switch (tag) {
				case 0:
					this.x = this.deserialize.read_integer ();
					break;
				case 1:
					this.y = this.deserialize.read_integer ();
					break;
				case 2:
					this.z = this.deserialize.read_integer ();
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
				this.serialize.write_integer (this.x, 0);
			}
			if (base.has_field.has_field (1)) {
				this.serialize.write_integer (this.y, 1);
			}
			if (base.has_field.has_field (2)) {
				this.serialize.write_integer (this.z, 2);
			}
			return this.serialize.close ();
		}
	}
}
