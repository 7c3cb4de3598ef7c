/*
 * Serializes one buff record in five tags: attacker and attacked (0, 1), buffId (2), t (3) and
 * paramStr (4). Fields start at their default values and are not present. Each setter flags its
 * tag, so only assigned or decoded fields are sent by encode and reported by the Has properties.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// A buff put on an object: who put it on whom, the buff id, its time and its parameter string.
	/// </summary>
	public class PBuff:SprotoTypeBase
	{
		static int max_field_count = 5;

		public PBuff():base(max_field_count)
		{}

		/// <summary>
		/// Decoding runs inside the constructor, so the object is filled before the caller sees it
		/// and no separate decode call is needed.
		/// </summary>
		public PBuff(byte[] buffer):base(max_field_count, buffer) 
		{
			decode ();
		}

		private long _attacker;
		public long attacker {
			set {
				base.has_field.set_field (0, true);
				_attacker = value;
			}
			get {
				return _attacker;
			}
		}
		public bool HasAttacker {
			get {
				return base.has_field.has_field (0);
			}
		}
		private long _attacked;
		public long attacked {
			set {
				base.has_field.set_field (1, true);
				_attacked = value;
			}
			get {
				return _attacked;
			}
		}
		public bool HasAttacked {
			get {
				return base.has_field.has_field (1);
			}
		}
		private long _buffId;
		public long buffId {
			set {
				base.has_field.set_field (2, true);
				_buffId = value;
			}
			get {
				return _buffId;
			}
		}
		public bool HasBuffId {
			get {
				return base.has_field.has_field (2);
			}
		}
		/// <summary>
		/// Nothing here converts or checks this number; it is kept and sent exactly as given.
		/// </summary>
		private long _t;
		public long t {
			set {
				base.has_field.set_field (3, true);
				_t = value;
			}
			get {
				return _t;
			}
		}
		public bool HasT {
			get {
				return base.has_field.has_field (3);
			}
		}
		private string _paramStr;
		public string paramStr {
			set {
				base.has_field.set_field (4, true);
				_paramStr = value;
			}
			get {
				return _paramStr;
			}
		}
		public bool HasParamStr {
			get {
				return base.has_field.has_field (4);
			}
		}
		
		override protected void decode ()
		{
			int tag = -1;
			// Tags are handled in whatever order the buffer gives them. A repeated tag overwrites
			// the earlier value, and unknown tags are passed to read_unknow_data so the loop can
			// still reach the end.
			while (-1 != (tag = deserialize.read_tag ())) {
				switch (tag) {
				case 0:
					this.attacker = this.deserialize.read_integer ();
					break;
				case 1:
					this.attacked = this.deserialize.read_integer ();
					break;
				case 2:
					this.buffId = this.deserialize.read_integer ();
					break;
				case 3:
					this.t = this.deserialize.read_integer ();
					break;
				case 4:
					this.paramStr = this.deserialize.read_string ();
					break;
				default:
					this.deserialize.read_unknow_data ();
					break;
				}
			}

		}
		
		/// <summary>
		/// Only flagged tags are written: with attacker=7 and buffId=3 set, tags 0 and 2 go out and
		/// tags 1, 3 and 4 are left out.
		/// </summary>
		public override int encode (SprotoStream stream)
		{
			this.serialize.open (stream);
			if (base.has_field.has_field (0)) {
				this.serialize.write_integer (this.attacker, 0);
			}
			if (base.has_field.has_field (1)) {
				this.serialize.write_integer (this.attacked, 1);
			}
			if (base.has_field.has_field (2)) {
				this.serialize.write_integer (this.buffId, 2);
			}
			if (base.has_field.has_field (3)) {
				this.serialize.write_integer (this.t, 3);
			}
			if (base.has_field.has_field (4)) {
				this.serialize.write_string (this.paramStr, 4);
			}
			return this.serialize.close ();
		}
	}
}
