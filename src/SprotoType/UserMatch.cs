/*
 * Describes one user as a seven-field Sproto message: three strings (userid, nickname, icon), one
 * bool (ready) and three 64-bit integers (userindex, team, sex). Setters record presence by tag
 * index 0 to 6 in has_field, and decode routes each incoming tag to the matching setter. Encode
 * emits only the present fields, in ascending tag order. The tag number a field uses in its
 * setter, in decode and in encode must stay the same in all three places.
 */
using Sproto;

namespace SprotoType
{
	public class UserMatch:SprotoTypeBase
	{
		/// <summary>
		/// Matches the seven tags, 0 to 6, used by the setters, decode and encode below.
		/// </summary>
		static int max_field_count = 7;

		public UserMatch():base(max_field_count)
		{}

		public UserMatch(byte[] buffer):base(max_field_count, buffer) 
		{
			decode ();
		}

		private string _userid;
		public string userid {
			set {
				base.has_field.set_field (0, true);
				_userid = value;
			}
			get {
				return _userid;
			}
		}
		public bool HasUserid {
			get {
				return base.has_field.has_field (0);
			}
		}
		private string _nickname;
		public string nickname {
			set {
				base.has_field.set_field (1, true);
				_nickname = value;
			}
			get {
				return _nickname;
			}
		}
		public bool HasNickname {
			get {
				return base.has_field.has_field (1);
			}
		}
		private long _userindex;
		public long userindex {
			set {
				base.has_field.set_field (2, true);
				_userindex = value;
			}
			get {
				return _userindex;
			}
		}
		public bool HasUserindex {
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
		private bool _ready;
		public bool ready {
			set {
				// Presence is tracked apart from the value, so ready = false still counts as set
				// and is encoded. Reading ready on an unset instance also gives false, and only
				// HasReady tells the two apart.
				base.has_field.set_field (4, true);
				_ready = value;
			}
			get {
				return _ready;
			}
		}
		public bool HasReady {
			get {
				return base.has_field.has_field (4);
			}
		}
		private long _team;
		public long team {
			set {
				base.has_field.set_field (5, true);
				_team = value;
			}
			get {
				return _team;
			}
		}
		public bool HasTeam {
			get {
				return base.has_field.has_field (5);
			}
		}
		private long _sex;
		public long sex {
			set {
				base.has_field.set_field (6, true);
				_sex = value;
			}
			get {
				return _sex;
			}
		}
		public bool HasSex {
			get {
				return base.has_field.has_field (6);
			}
		}
		
		override protected void decode ()
		{
			int tag = -1;
			// Fields may arrive in any order, and a repeated tag overwrites the earlier value
			// through the setter. Tags outside 0 to 6 are skipped with read_unknow_data.
			while (-1 != (tag = deserialize.read_tag ())) {
				switch (tag) {
				case 0:
					this.userid = this.deserialize.read_string ();
					break;
				case 1:
					this.nickname = this.deserialize.read_string ();
					break;
				case 2:
					this.userindex = this.deserialize.read_integer ();
					break;
				case 3:
					this.icon = this.deserialize.read_string ();
					break;
				case 4:
					this.ready = this.deserialize.read_boolean ();
					break;
				case 5:
					this.team = this.deserialize.read_integer ();
					break;
				case 6:
					this.sex = this.deserialize.read_integer ();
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
				this.serialize.write_string (this.userid, 0);
			}
			if (base.has_field.has_field (1)) {
				this.serialize.write_string (this.nickname, 1);
			}
			if (base.has_field.has_field (2)) {
				this.serialize.write_integer (this.userindex, 2);
			}
			if (base.has_field.has_field (3)) {
				this.serialize.write_string (this.icon, 3);
			}
			if (base.has_field.has_field (4)) {
				this.serialize.write_boolean (this.ready, 4);
			}
			if (base.has_field.has_field (5)) {
				this.serialize.write_integer (this.team, 5);
			}
			if (base.has_field.has_field (6)) {
				this.serialize.write_integer (this.sex, 6);
			}
			// The int returned is whatever serialize.close reports for the write opened at the top
			// of this method.
			return this.serialize.close ();
		}
	}
}
