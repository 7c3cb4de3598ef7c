/*
 * Defines the reconnect call as a request of four optional fields (room id, user id string, user
 * index and battle count) and a response holding one integer code. Both classes follow the same
 * pattern: setters mark a presence bit, encode writes only marked fields under their index, and
 * the byte-array constructor decodes at once, skipping unknown tags.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// Asks to rejoin the room of an interrupted battle; code 0 means the room still holds the user.
	/// </summary>
	public class cs_reconnect
	{
		public class request:SprotoTypeBase
		{
			static int max_field_count = 4;

			public request():base(max_field_count)
			{}

			/// <summary>
			/// Decoding runs inside the constructor, so the fields are ready as soon as it returns.
			/// </summary>
			public request(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}

			private long _roomid;
			public long roomid {
				set {
					base.has_field.set_field (0, true);
					_roomid = value;
				}
				get {
					return _roomid;
				}
			}
			public bool HasRoomid {
				get {
					return base.has_field.has_field (0);
				}
			}
			/// <summary>
			/// userid is the only string field and goes through read_string and write_string. Its
			/// index is 1 here, while in cs_reenter_room userid is field 0, so bytes of one request
			/// type do not decode as the other.
			/// </summary>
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
			/// <summary>
			/// battlecount is field 3 here and the sole field of the cs_reenter_room response.
			/// </summary>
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
			
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.roomid = this.deserialize.read_integer ();
						break;
					case 1:
						this.userid = this.deserialize.read_string ();
						break;
					case 2:
						this.userindex = this.deserialize.read_integer ();
						break;
					case 3:
						this.battlecount = this.deserialize.read_integer ();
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
					this.serialize.write_integer (this.roomid, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_string (this.userid, 1);
				}
				if (base.has_field.has_field (2)) {
					this.serialize.write_integer (this.userindex, 2);
				}
				if (base.has_field.has_field (3)) {
					this.serialize.write_integer (this.battlecount, 3);
				}
				return this.serialize.close ();
			}
		}
		
		public class response:SprotoTypeBase
		{
			static int max_field_count = 1;

			public response():base(max_field_count)
			{}

			public response(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}

			/// <summary>
			/// An absent code reads back as 0, the same as the success value, so a receiver has to
			/// check HasCode before treating 0 as success.
			/// </summary>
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
			
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.code = this.deserialize.read_integer ();
						break;
					default:
						this.deserialize.read_unknow_data ();
						break;
					}
				}

			}
			
			/// <summary>
			/// When code was never set, the encoded response has no fields at all.
			/// </summary>
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.code, 0);
				}
				return this.serialize.close ();
			}
		}
	}
}
