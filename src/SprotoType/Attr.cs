/*
 * Holds one id/value pair for the lists in PObject.attrs. Each setter flags its tag in has_field,
 * and encode writes only flagged tags. The buffer constructor decodes at once through the setters,
 * so decoded fields count as present and are written again on re-encode.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// One attribute of an object: its id and value.
	/// </summary>
	public class Attr:SprotoTypeBase
	{
		/// <summary>
		/// Given to the base constructor; the tags used here run from 0 to 1.
		/// </summary>
		static int max_field_count = 2;

		public Attr():base(max_field_count)
		{}

		public Attr(byte[] buffer):base(max_field_count, buffer) 
		{
			decode ();
		}

		private long _id;
		public long id {
			set {
				base.has_field.set_field (0, true);
				_id = value;
			}
			get {
				return _id;
			}
		}
		public bool HasId {
			get {
				return base.has_field.has_field (0);
			}
		}
		private long _val;
		public long val {
			set {
				base.has_field.set_field (1, true);
				_val = value;
			}
			get {
				return _val;
			}
		}
		public bool HasVal {
			get {
				return base.has_field.has_field (1);
			}
		}
		
		override protected void decode ()
		{
			int tag = -1;
			// read_tag returns -1 when the fields end, and tags this class lacks are skipped: a
			// buffer with tags 0 and 3 sets only id and leaves HasVal false.
			while (-1 != (tag = deserialize.read_tag ())) {
				switch (tag) {
				case 0:
					this.id = this.deserialize.read_integer ();
					break;
				case 1:
					this.val = this.deserialize.read_integer ();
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
				this.serialize.write_integer (this.id, 0);
			}
			if (base.has_field.has_field (1)) {
				this.serialize.write_integer (this.val, 1);
			}
			return this.serialize.close ();
		}
	}
}
