/*
 * Nests the two largest messages in this set. The request carries three strings (nickname, userid,
 * icon), a bool isbot and three 64-bit integers under tags 0 to 6. The response carries five
 * 64-bit integers (code, userindex, fd, battlecount, team) under tags 0 to 4. In both, a setter
 * stores the value and sets its tag's bit in has_field, decode drives the setters from the buffer,
 * and encode writes only the set fields in ascending tag order. Here nickname is tag 0 and userid
 * is tag 1, the reverse of UserMatch, so each class's numbering must be kept as it is.
 */
using Sproto;

namespace SprotoType
{
	public class cs_enter_room
	{
		public class request:SprotoTypeBase
		{
			/// <summary>
			/// Seven tags, 0 through 6, matching the setters, the decode switch and the encode
			/// checks below.
			/// </summary>
			static int max_field_count = 7;

			public request():base(max_field_count)
			{}

			public request(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}

			private string _nickname;
			public string nickname {
				set {
					// Every setter marks presence before storing, and nothing in this class clears
					// a bit once it is set. Reassigning a default value therefore leaves the field
					// encoded.
					base.has_field.set_field (0, true);
					_nickname = value;
				}
				get {
					return _nickname;
				}
			}
			public bool HasNickname {
				get {
					return base.has_field.has_field (0);
				}
			}
			private string _userid;
			public string userid {
				set {
					base.has_field.set_field (1, true);
					_userid = value;
				}
				get {
					return _userid;
				}
			}
			public bool HasUserid {
				get {
					return base.has_field.has_field (1);
				}
			}
			private string _icon;
			public string icon {
				set {
					base.has_field.set_field (2, true);
					_icon = value;
				}
				get {
					return _icon;
				}
			}
			public bool HasIcon {
				get {
					return base.has_field.has_field (2);
				}
			}
			private bool _isbot;
			public bool isbot {
				set {
					// isbot = false is a real value once set: HasIsbot becomes true and encode
					// writes false under tag 3.
					base.has_field.set_field (3, true);
					_isbot = value;
				}
				get {
					return _isbot;
				}
			}
			public bool HasIsbot {
				get {
					return base.has_field.has_field (3);
				}
			}
			private long _robotproto;
			public long robotproto {
				set {
					base.has_field.set_field (4, true);
					_robotproto = value;
				}
				get {
					return _robotproto;
				}
			}
			public bool HasRobotproto {
				get {
					return base.has_field.has_field (4);
				}
			}
			private long _weapon_proto;
			public long weapon_proto {
				set {
					base.has_field.set_field (5, true);
					_weapon_proto = value;
				}
				get {
					return _weapon_proto;
				}
			}
			public bool HasWeapon_proto {
				get {
					return base.has_field.has_field (5);
				}
			}
			private long _runes_config;
			public long runes_config {
				set {
					base.has_field.set_field (6, true);
					_runes_config = value;
				}
				get {
					return _runes_config;
				}
			}
			public bool HasRunes_config {
				get {
					return base.has_field.has_field (6);
				}
			}
			
			override protected void decode ()
			{
				int tag = -1;
				// The loop ends only when read_tag returns -1. Each known tag maps to the reader
				// for its declared type: read_string for tags 0 to 2, read_boolean for 3 and
				// read_integer for 4 to 6. Any other tag is skipped by read_unknow_data.
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.nickname = this.deserialize.read_string ();
						break;
					case 1:
						this.userid = this.deserialize.read_string ();
						break;
					case 2:
						this.icon = this.deserialize.read_string ();
						break;
					case 3:
						this.isbot = this.deserialize.read_boolean ();
						break;
					case 4:
						this.robotproto = this.deserialize.read_integer ();
						break;
					case 5:
						this.weapon_proto = this.deserialize.read_integer ();
						break;
					case 6:
						this.runes_config = this.deserialize.read_integer ();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}

			}
			
			public override int encode (SprotoStream stream)
			{
				// Example: with only userid and isbot set, only the checks for tags 1 and 3 pass.
				// Just write_string(userid, 1) and write_boolean(isbot, 3) run before close.
				this.serialize.open (stream);
				if (base.has_field.has_field (0)) {
					this.serialize.write_string (this.nickname, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_string (this.userid, 1);
				}
				if (base.has_field.has_field (2)) {
					this.serialize.write_string (this.icon, 2);
				}
				if (base.has_field.has_field (3)) {
					this.serialize.write_boolean (this.isbot, 3);
				}
				if (base.has_field.has_field (4)) {
					this.serialize.write_integer (this.robotproto, 4);
				}
				if (base.has_field.has_field (5)) {
					this.serialize.write_integer (this.weapon_proto, 5);
				}
				if (base.has_field.has_field (6)) {
					this.serialize.write_integer (this.runes_config, 6);
				}
				return this.serialize.close ();
			}
		}
		
		public class response:SprotoTypeBase
		{
			static int max_field_count = 5;

			public response():base(max_field_count)
			{}

			public response(byte[] buffer):base(max_field_count, buffer) 
			{
				// Decoding happens inside the constructor, so a received buffer becomes a
				// populated response in one step.
				decode ();
			}

			private long _code;
			public long code {
				set {
					base.has_field.set_field (0, true);
					_code = value;
				}
				get {
					return _code;
				}
			}
			public bool HasCode {
				get {
					return base.has_field.has_field (0);
				}
			}
			private long _userindex;
			public long userindex {
				set {
					base.has_field.set_field (1, true);
					_userindex = value;
				}
				get {
					return _userindex;
				}
			}
			public bool HasUserindex {
				get {
					return base.has_field.has_field (1);
				}
			}
			private long _fd;
			public long fd {
				set {
					base.has_field.set_field (2, true);
					_fd = value;
				}
				get {
					return _fd;
				}
			}
			public bool HasFd {
				get {
					return base.has_field.has_field (2);
				}
			}
			private long _battlecount;
			public long battlecount {
				set {
					base.has_field.set_field (3, true);
					_battlecount = value;
				}
				get {
					return _battlecount;
				}
			}
			public bool HasBattlecount {
				get {
					return base.has_field.has_field (3);
				}
			}
			private long _team;
			public long team {
				set {
					base.has_field.set_field (4, true);
					_team = value;
				}
				get {
					return _team;
				}
			}
			public bool HasTeam {
				get {
					return base.has_field.has_field (4);
				}
			}
			
			override protected void decode ()
			{
				int tag = -1;
				// All response fields are integers, so every known tag goes through read_integer.
				// Tags 5 and up are skipped.
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.code = this.deserialize.read_integer ();
						break;
					case 1:
						this.userindex = this.deserialize.read_integer ();
						break;
					case 2:
						this.fd = this.deserialize.read_integer ();
						break;
					case 3:
						this.battlecount = this.deserialize.read_integer ();
						break;
					case 4:
						this.team = this.deserialize.read_integer ();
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
				// code, userindex, fd, battlecount and team are written in that order, each only
				// if its bit in has_field is set.
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.code, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_integer (this.userindex, 1);
				}
				if (base.has_field.has_field (2)) {
					this.serialize.write_integer (this.fd, 2);
				}
				if (base.has_field.has_field (3)) {
					this.serialize.write_integer (this.battlecount, 3);
				}
				if (base.has_field.has_field (4)) {
					this.serialize.write_integer (this.team, 4);
				}
				return this.serialize.close ();
			}
		}
	}
}
