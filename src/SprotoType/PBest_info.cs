/*
 * Carries one best-performance entry as a three-tag record. Setters record presence per tag,
 * decode reads tags until read_tag gives -1 and assigns them through the setters, and encode
 * writes back only the flagged tags, in tag order.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// A best performance at the end of a game: the object index, what it was best at and the value.
	/// </summary>
	public class PBest_info:SprotoTypeBase
	{
		static int max_field_count = 3;

		public PBest_info():base(max_field_count)
		{}

		public PBest_info(byte[] buffer):base(max_field_count, buffer) 
		{
			decode ();
		}

		private long _index;
		public long index {
			set {
				base.has_field.set_field (0, true);
				_index = value;
			}
			get {
				return _index;
			}
		}
		public bool HasIndex {
			get {
				return base.has_field.has_field (0);
			}
		}
		/// <summary>
		/// Tag 1 is the only string field: it is null until set or decoded, is read through
		/// read_string and is written through write_string.
		/// </summary>
		private string _best;
		public string best {
			set {
				base.has_field.set_field (1, true);
				_best = value;
			}
			get {
				return _best;
			}
		}
		public bool HasBest {
			get {
				return base.has_field.has_field (1);
			}
		}
		/// <summary>
		/// Assigning 0 still flags tag 2, so HasBest_value, not the value itself, tells a sent zero
		/// from a field that was never sent.
		/// </summary>
		private long _best_value;
		public long best_value {
			set {
				base.has_field.set_field (2, true);
				_best_value = value;
			}
			get {
				return _best_value;
			}
		}
		public bool HasBest_value {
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
					this.index = this.deserialize.read_integer ();
					break;
				case 1:
					this.best = this.deserialize.read_string ();
					break;
				case 2:
					this.best_value = this.deserialize.read_integer ();
					break;
				default:
					this.deserialize.read_unknow_data ();
					break;
				}
			}

		}
		
		/// <summary>
		/// Returns what serialize.close gives back after open; if nothing was set, no tag is
		/// written at all.
		/// </summary>
		public override int encode (SprotoStream stream)
		{
			this.serialize.open (stream);
			if (base.has_field.has_field (0)) {
				this.serialize.write_integer (this.index, 0);
			}
			if (base.has_field.has_field (1)) {
				this.serialize.write_string (this.best, 1);
			}
			if (base.has_field.has_field (2)) {
				this.serialize.write_integer (this.best_value, 2);
			}
			return this.serialize.close ();
		}
	}
}
