/*
 * Nests a request and a response. The request has a roommode string (tag 0) and two 64-bit
 * integers, weapon (tag 1) and teamid (tag 2). The response has three 64-bit integers: code, count
 * and max, under tags 0 to 2. Every setter sets its tag's bit in the shared has_field before
 * storing, decode replays the buffer through those setters, and encode writes the set fields in
 * ascending tag order before close.
 */
using Sproto;

namespace SprotoType
{
	public class cs_match
	{
		public class request:SprotoTypeBase
		{
			/// <summary>
			/// Three tags, 0 to 2, used the same way by the setters, decode and encode.
			/// </summary>
			static int max_field_count = 3;

			public request():base(max_field_count)
			{}

			public request(byte[] buffer):base(max_field_count, buffer) 
			{
				decode ();
			}

			private string _roommode;
			public string roommode {
				set {
					base.has_field.set_field (0, true);
					_roommode = value;
				}
				get {
					return _roommode;
				}
			}
			public bool HasRoommode {
				get {
					return base.has_field.has_field (0);
				}
			}
			private long _weapon;
			public long weapon {
				set {
					// Setting weapon to 0 still marks tag 1 present, so encode writes the 0. Only
					// a field that was never assigned is left out.
					base.has_field.set_field (1, true);
					_weapon = value;
				}
				get {
					return _weapon;
				}
			}
			public bool HasWeapon {
				get {
					return base.has_field.has_field (1);
				}
			}
			private long _teamid;
			public long teamid {
				set {
					base.has_field.set_field (2, true);
					_teamid = value;
				}
				get {
					return _teamid;
				}
			}
			public bool HasTeamid {
				get {
					return base.has_field.has_field (2);
				}
			}
			
			override protected void decode ()
			{
				int tag = -1;
				// read_tag returns -1 at the end. Tag 0 needs read_string, tags 1 and 2 need
				// read_integer, and any other tag is skipped.
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.roommode = this.deserialize.read_string ();
						break;
					case 1:
						this.weapon = this.deserialize.read_integer ();
						break;
					case 2:
						this.teamid = this.deserialize.read_integer ();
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
					this.serialize.write_string (this.roommode, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_integer (this.weapon, 1);
				}
				if (base.has_field.has_field (2)) {
					this.serialize.write_integer (this.teamid, 2);
				}
				return this.serialize.close ();
			}
		}
		
		public class response:SprotoTypeBase
		{
			static int max_field_count = 3;

			public response():base(max_field_count)
			{}

			public response(byte[] buffer):base(max_field_count, buffer) 
			{
				// Decode runs in the constructor, so the response is filled as soon as it is built
				// from a buffer.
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
			private long _count;
			public long count {
				set {
					base.has_field.set_field (1, true);
					_count = value;
				}
				get {
					return _count;
				}
			}
			public bool HasCount {
				get {
					return base.has_field.has_field (1);
				}
			}
			private long _max;
			public long max {
				set {
					base.has_field.set_field (2, true);
					_max = value;
				}
				get {
					return _max;
				}
			}
			public bool HasMax {
				get {
					return base.has_field.has_field (2);
				}
			}
			
			override protected void decode ()
			{
				int tag = -1;
				// A repeated tag overwrites the earlier value, since each case just calls the
				// setter again.
				while (-1 != (tag = deserialize.read_tag ())) {
					switch (tag) {
					case 0:
						this.code = this.deserialize.read_integer ();
						break;
					case 1:
						this.count = this.deserialize.read_integer ();
						break;
					case 2:
						this.max = this.deserialize.read_integer ();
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
				// Example: with code = 0 and max = 4 set but count not, write_integer runs for
				// tags 0 and 2 only, and then close returns its int.
				if (base.has_field.has_field (0)) {
					this.serialize.write_integer (this.code, 0);
				}
				if (base.has_field.has_field (1)) {
					this.serialize.write_integer (this.count, 1);
				}
				if (base.has_field.has_field (2)) {
					this.serialize.write_integer (this.max, 2);
				}
				return this.serialize.close ();
			}
		}
	}
}
