/*
 * Holds one skin entry as a sproto message with two optional integer fields, each tracked by a
 * presence bit in has_field. A setter both stores the value and marks its bit, encode writes only
 * marked fields under their index, and the buffer constructor runs decode at once to refill the
 * fields from bytes.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// One worn skin of a role: the skin id and the avatar position it fills.
	/// </summary>
	public class PRole_skin:SprotoTypeBase
	{
		/// <summary>
		/// Sizes the presence bitmap, so it must cover every field index used below, 0 and 1 here.
		/// </summary>
		static int max_field_count = 2;

		public PRole_skin():base(max_field_count)
		{}

		public PRole_skin(byte[] buffer):base(max_field_count, buffer) 
		{
			decode ();
		}

		private long _skin_id;
		public long skin_id {
			set {
				base.has_field.set_field (0, true);
				_skin_id = value;
			}
			get {
				return _skin_id;
			}
		}
		public bool HasSkin_id {
			get {
				return base.has_field.has_field (0);
			}
		}
		private long _position;
		public long position {
			set {
				base.has_field.set_field (1, true);
				_position = value;
			}
			get {
				return _position;
			}
		}
		public bool HasPosition {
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
					this.skin_id = this.deserialize.read_integer ();
					break;
				case 1:
					this.position = this.deserialize.read_integer ();
					break;
				default:
					// Skips tags this class does not know, so a message carrying extra fields
					// still decodes.
					this.deserialize.read_unknow_data ();
					break;
				}
			}

		}
		
		public override int encode (SprotoStream stream)
		{
			this.serialize.open (stream);
			if (base.has_field.has_field (0)) {
				this.serialize.write_integer (this.skin_id, 0);
			}
			if (base.has_field.has_field (1)) {
				this.serialize.write_integer (this.position, 1);
			}
			return this.serialize.close ();
		}
	}
}
