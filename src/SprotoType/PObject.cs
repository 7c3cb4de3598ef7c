/*
 * Holds one battle-scene object as twelve tagged fields. Three of them are nested: pos is one
 * Position, attrs is a list of Attr and user_skin is a list of PRole_skin. Setters flag each tag
 * in has_field, decode fills the fields from the buffer through those setters, and encode writes
 * the flagged ones in tag order. Nested values are handed to write_obj.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// An object of the battle scene as the server reports it: index (gid), team, sex, icon, nickname,
	/// protoId, otype (1 = player), killcombo, title, position in thousandths, attributes and skins.
	/// </summary>
	public class PObject:SprotoTypeBase
	{
		/// <summary>
		/// Tags 0 to 11 are used, matching this count given to the base constructor.
		/// </summary>
		static int max_field_count = 12;

		public PObject():base(max_field_count)
		{}

		/// <summary>
		/// The buffer constructor decodes at once. Nested Position, Attr and PRole_skin values are
		/// built in the same pass through read_obj and read_obj_list.
		/// </summary>
		public PObject(byte[] buffer):base(max_field_count, buffer) 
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
		private long _team;
		public long team {
			set {
				base.has_field.set_field (1, true);
				_team = value;
			}
			get {
				return _team;
			}
		}
		public bool HasTeam {
			get {
				return base.has_field.has_field (1);
			}
		}
		private long _sex;
		public long sex {
			set {
				base.has_field.set_field (2, true);
				_sex = value;
			}
			get {
				return _sex;
			}
		}
		public bool HasSex {
			get {
				return base.has_field.has_field (2);
			}
		}
		private string _icon;
		public string icon {
			set {
				base.has_field.set_field (3, true);
				_icon = value;
			}
			get {
				return _icon;
			}
		}
		public bool HasIcon {
			get {
				return base.has_field.has_field (3);
			}
		}
		private string _nickname;
		public string nickname {
			set {
				base.has_field.set_field (4, true);
				_nickname = value;
			}
			get {
				return _nickname;
			}
		}
		public bool HasNickname {
			get {
				return base.has_field.has_field (4);
			}
		}
		private long _protoId;
		public long protoId {
			set {
				base.has_field.set_field (5, true);
				_protoId = value;
			}
			get {
				return _protoId;
			}
		}
		public bool HasProtoId {
			get {
				return base.has_field.has_field (5);
			}
		}
		/// <summary>
		/// Kept as a raw number; the class does not check it against any set of types.
		/// </summary>
		private long _otype;
		public long otype {
			set {
				base.has_field.set_field (6, true);
				_otype = value;
			}
			get {
				return _otype;
			}
		}
		public bool HasOtype {
			get {
				return base.has_field.has_field (6);
			}
		}
		private long _killcombo;
		public long killcombo {
			set {
				base.has_field.set_field (7, true);
				_killcombo = value;
			}
			get {
				return _killcombo;
			}
		}
		public bool HasKillcombo {
			get {
				return base.has_field.has_field (7);
			}
		}
		private long _title;
		public long title {
			set {
				base.has_field.set_field (8, true);
				_title = value;
			}
			get {
				return _title;
			}
		}
		public bool HasTitle {
			get {
				return base.has_field.has_field (8);
			}
		}
		/// <summary>
		/// Null until set or decoded; use HasPos to test whether a position was sent.
		/// </summary>
		private Position _pos;
		public Position pos {
			set {
				base.has_field.set_field (9, true);
				_pos = value;
			}
			get {
				return _pos;
			}
		}
		public bool HasPos {
			get {
				return base.has_field.has_field (9);
			}
		}
		/// <summary>
		/// The getter hands out the stored list itself, so adding to it changes what encode writes
		/// without touching the flag. If the field was never set, the getter returns null, and a
		/// list must be assigned first, which also flags tag 10.
		/// </summary>
		private List<Attr> _attrs;
		public List<Attr> attrs {
			set {
				base.has_field.set_field (10, true);
				_attrs = value;
			}
			get {
				return _attrs;
			}
		}
		public bool HasAttrs {
			get {
				return base.has_field.has_field (10);
			}
		}
		/// <summary>
		/// Follows the same rules as attrs, under tag 11.
		/// </summary>
		private List<PRole_skin> _user_skin;
		public List<PRole_skin> user_skin {
			set {
				base.has_field.set_field (11, true);
				_user_skin = value;
			}
			get {
				return _user_skin;
			}
		}
		public bool HasUser_skin {
			get {
				return base.has_field.has_field (11);
			}
		}
		
		override protected void decode ()
		{
			int tag = -1;
			// A repeated tag overwrites the earlier value, so a second tag 10 replaces the whole
			// attrs list rather than adding to it; unknown tags are skipped.
			while (-1 != (tag = deserialize.read_tag ())) {
				switch (tag) {
				case 0:
					this.index = this.deserialize.read_integer ();
					break;
				case 1:
					this.team = this.deserialize.read_integer ();
					break;
				case 2:
					this.sex = this.deserialize.read_integer ();
					break;
				case 3:
					this.icon = this.deserialize.read_string ();
					break;
				case 4:
					this.nickname = this.deserialize.read_string ();
					break;
				case 5:
					this.protoId = this.deserialize.read_integer ();
					break;
				case 6:
					this.otype = this.deserialize.read_integer ();
					break;
				case 7:
					this.killcombo = this.deserialize.read_integer ();
					break;
				case 8:
					this.title = this.deserialize.read_integer ();
					break;
				case 9:
					this.pos = this.deserialize.read_obj<Position> ();
					break;
				case 10:
					this.attrs = this.deserialize.read_obj_list<Attr> ();
					break;
				case 11:
					this.user_skin = this.deserialize.read_obj_list<PRole_skin> ();
					break;
				default:
					this.deserialize.read_unknow_data ();
					break;
				}
			}

		}
		
		/// <summary>
		/// Fields go on the wire in tag order 0 to 11; for an object with only index=3 and pos set,
		/// just tags 0 and 9 are written.
		/// </summary>
		public override int encode (SprotoStream stream)
		{
			this.serialize.open (stream);
			if (base.has_field.has_field (0)) {
				this.serialize.write_integer (this.index, 0);
			}
			if (base.has_field.has_field (1)) {
				this.serialize.write_integer (this.team, 1);
			}
			if (base.has_field.has_field (2)) {
				this.serialize.write_integer (this.sex, 2);
			}
			if (base.has_field.has_field (3)) {
				this.serialize.write_string (this.icon, 3);
			}
			if (base.has_field.has_field (4)) {
				this.serialize.write_string (this.nickname, 4);
			}
			if (base.has_field.has_field (5)) {
				this.serialize.write_integer (this.protoId, 5);
			}
			if (base.has_field.has_field (6)) {
				this.serialize.write_integer (this.otype, 6);
			}
			if (base.has_field.has_field (7)) {
				this.serialize.write_integer (this.killcombo, 7);
			}
			if (base.has_field.has_field (8)) {
				this.serialize.write_integer (this.title, 8);
			}
			// The flag, not the stored value, decides what is written: once pos has been assigned,
			// tag 9 goes out on every encode.
			if (base.has_field.has_field (9)) {
				this.serialize.write_obj (this.pos, 9);
			}
			if (base.has_field.has_field (10)) {
				this.serialize.write_obj<Attr> (this.attrs, 10);
			}
			if (base.has_field.has_field (11)) {
				this.serialize.write_obj<PRole_skin> (this.user_skin, 11);
			}
			return this.serialize.close ();
		}
	}
}
