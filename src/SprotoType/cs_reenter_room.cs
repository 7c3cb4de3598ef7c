/*
 * Defines the re-enter call: a request naming the user by string id and integer index, and a
 * response carrying one battle count. Each class marks a has_field bit in every setter, writes
 * only marked fields in encode, and decodes straight from the byte array passed to its
 * constructor, passing over tags it does not know.
 */
using Sproto;

namespace SprotoType
{
	/// <summary>
	/// Re-enters the room after a successful reconnect; the reply gives the battle count.
	/// </summary>
	public class cs_reenter_room
	{
		public class request:SprotoTypeBase
		{
			static int max_field_count = 2;

			public request():base(max_field_count)
			{}

			public request(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}

			/// <summary>
			/// Here userid is field 0 and userindex field 1, not the indices 1 and 2 they have in
			/// cs_reconnect's request, so values must be set on the matching type.
			/// </summary>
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
			
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.userid = this.deserialize.read_string ();
						break;
					case 1:
						this.userindex = this.deserialize.read_integer ();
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
					this.serialize.write_integer (this.userindex, 1);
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
			/// With no battle count set, the response encodes empty and the receiver reads
			/// battlecount as 0 with HasBattlecount false.
			/// </summary>
			private long _battlecount;
			public long battlecount {
				set {
					base.has_field.set_field (0, true);
					_battlecount = value;
				}
				get {
					return _battlecount;
				}
			}
			public bool HasBattlecount {
				get {
					return base.has_field.has_field (0);
				}
			}
			
			/// <summary>
			/// Unknown tags are skipped, so a reply carrying fields beyond index 0 still decodes
			/// with battlecount intact.
			/// </summary>
			override protected void decode ()
			{
				int tag = -1;
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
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
					this.serialize.write_integer (this.battlecount, 0);
				}
				return this.serialize.close ();
			}
		}
	}
}
