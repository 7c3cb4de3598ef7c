//  auto gen, don't edit  
using Sproto;
using System.Collections.Generic;
namespace SprotoType
{
	///<summary>
	///scene protocol  
	///stc  
	///</summary>
	public class sc_game_result
	{
	
		///<summary>
		///object = 53  
		///客户端无论成功和失败，都会收到这条消息，消息会在退出房间和离线的时候做保存，玩家不会收到第二条游戏结果  
		///</summary>
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// Carries a game-result message of twelve tagged fields and moves it between objects
			/// and Sproto bytes. The fields mix integers, an integer list and three lists of nested
			/// records. Setters mark their tag in has_field, and encode walks tags 0 to 11, writing
			/// only the marked ones. The buffer constructor runs decode, which reads tags until
			/// read_tag gives -1 and assigns through the setters, so every received field reads
			/// back as present. The nested Extra and Rank classes follow the same pattern and
			/// travel as list elements through write_obj and read_obj_list.
			/// </summary>
			private static int max_field_count = 12;
			public request() : base(max_field_count)
			{}
			/// <summary>
			/// Decoding runs inside this constructor, so all properties are filled once it returns.
			/// </summary>
			public request(byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}
			
			/// <summary>
			/// win is a long, not a bool. The value is passed through unchanged and reads as 0 when
			/// tag 0 is absent.
			/// </summary>
			private long _win;
			public long win
			{
				get { return _win; }
				set
				{
					has_field.set_field (0, true);
					_win = value;
				}
			}	
			public bool HasWin
			{
				get { return has_field.has_field(0); }
			}
			
			/// <summary>
			/// Assigning any list, even an empty one, marks tag 1 present, so encode will emit it.
			/// Leaving it unset keeps it null and unsent.
			/// </summary>
			private List<PBest_info> _best_list;
			public List<PBest_info> best_list
			{
				get { return _best_list; }
				set
				{
					has_field.set_field (1, true);
					_best_list = value;
				}
			}	
			public bool HasBest_list
			{
				get { return has_field.has_field(1); }
			}
			
			/// <summary>
			/// Integer list under tag 2. It is decoded with read_integer_list and encoded with the
			/// list overload of write_integer.
			/// </summary>
			private List<long> _achieve;
			public List<long> achieve
			{
				get { return _achieve; }
				set
				{
					has_field.set_field (2, true);
					_achieve = value;
				}
			}	
			public bool HasAchieve
			{
				get { return has_field.has_field(2); }
			}
			
			private long _add_gold;
			public long add_gold
			{
				get { return _add_gold; }
				set
				{
					has_field.set_field (3, true);
					_add_gold = value;
				}
			}	
			public bool HasAdd_gold
			{
				get { return has_field.has_field(3); }
			}
			
			private long _add_exp;
			public long add_exp
			{
				get { return _add_exp; }
				set
				{
					has_field.set_field (4, true);
					_add_exp = value;
				}
			}	
			public bool HasAdd_exp
			{
				get { return has_field.has_field(4); }
			}
			
			/// <summary>
			/// newlv, newexp and maxexp are plain integers at tags 5, 6 and 7. An unset one encodes
			/// nothing and reads as 0, so a receiver must check its Has property to tell absence
			/// from a real zero.
			/// </summary>
			private long _newlv;
			public long newlv
			{
				get { return _newlv; }
				set
				{
					has_field.set_field (5, true);
					_newlv = value;
				}
			}	
			public bool HasNewlv
			{
				get { return has_field.has_field(5); }
			}
			
			private long _newexp;
			public long newexp
			{
				get { return _newexp; }
				set
				{
					has_field.set_field (6, true);
					_newexp = value;
				}
			}	
			public bool HasNewexp
			{
				get { return has_field.has_field(6); }
			}
			
			private long _maxexp;
			public long maxexp
			{
				get { return _maxexp; }
				set
				{
					has_field.set_field (7, true);
					_maxexp = value;
				}
			}	
			public bool HasMaxexp
			{
				get { return has_field.has_field(7); }
			}
			
			/// <summary>
			/// List of Extra records under tag 8. Each record carries its own presence bits for
			/// itemid and count.
			/// </summary>
			private List<Extra> _extra_award;
			public List<Extra> extra_award
			{
				get { return _extra_award; }
				set
				{
					has_field.set_field (8, true);
					_extra_award = value;
				}
			}	
			public bool HasExtra_award
			{
				get { return has_field.has_field(8); }
			}
			
			private long _extra_count;
			public long extra_count
			{
				get { return _extra_count; }
				set
				{
					has_field.set_field (9, true);
					_extra_count = value;
				}
			}	
			public bool HasExtra_count
			{
				get { return has_field.has_field(9); }
			}
			
			/// <summary>
			/// mvp is a single integer at tag 10, handled like the other scalar fields.
			/// </summary>
			private long _mvp;
			public long mvp
			{
				get { return _mvp; }
				set
				{
					has_field.set_field (10, true);
					_mvp = value;
				}
			}	
			public bool HasMvp
			{
				get { return has_field.has_field(10); }
			}
			
			/// <summary>
			/// Rank entries under tag 11. decode keeps them in the order they arrive, and this
			/// class does no sorting of its own.
			/// </summary>
			private List<Rank> _ranklist;
			public List<Rank> ranklist
			{
				get { return _ranklist; }
				set
				{
					has_field.set_field (11, true);
					_ranklist = value;
				}
			}	
			public bool HasRanklist
			{
				get { return has_field.has_field(11); }
			}	
			#region Protocol interface
			protected override void decode ()
			{
				int tag = -1;
				// Each case assigns through the property setter rather than the backing field,
				// which is what sets the presence bit. An unknown tag is consumed by
				// read_unknow_data, so the tags after it still line up.
				while (-1 != (tag = deserialize.read_tag ()))
				{
				switch (tag)
				{
					case 0:
						this.win = deserialize.read_integer();
						break;
					case 1:
						// List fields are replaced whole: a second tag 1 in one buffer would
						// overwrite the first list rather than append to it.
						this.best_list = deserialize.read_obj_list<PBest_info>();
						break;
					case 2:
						this.achieve = deserialize.read_integer_list();
						break;
					case 3:
						this.add_gold = deserialize.read_integer();
						break;
					case 4:
						this.add_exp = deserialize.read_integer();
						break;
					case 5:
						this.newlv = deserialize.read_integer();
						break;
					case 6:
						this.newexp = deserialize.read_integer();
						break;
					case 7:
						this.maxexp = deserialize.read_integer();
						break;
					case 8:
						this.extra_award = deserialize.read_obj_list<Extra>();
						break;
					case 9:
						this.extra_count = deserialize.read_integer();
						break;
					case 10:
						this.mvp = deserialize.read_integer();
						break;
					case 11:
						this.ranklist = deserialize.read_obj_list<Rank>();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
				}
				}
			}
			public override int encode (SprotoStream stream)
			{
				// Example: a result with win, add_gold and ranklist set writes tags 0, 3 and 11
				// only. The other nine tags are left out of the stream entirely.
				this.serialize.open (stream);
				
				if (this.has_field.has_field (0)) {
					this.serialize.write_integer (this.win, 0);
				}
				
				if (this.has_field.has_field (1)) {
					this.serialize.write_obj<PBest_info>(this.best_list, 1);
				}
				
				if (this.has_field.has_field (2)) {
					this.serialize.write_integer (this.achieve, 2);
				}
				
				if (this.has_field.has_field (3)) {
					this.serialize.write_integer (this.add_gold, 3);
				}
				
				if (this.has_field.has_field (4)) {
					this.serialize.write_integer (this.add_exp, 4);
				}
				
				if (this.has_field.has_field (5)) {
					this.serialize.write_integer (this.newlv, 5);
				}
				
				if (this.has_field.has_field (6)) {
					this.serialize.write_integer (this.newexp, 6);
				}
				
				if (this.has_field.has_field (7)) {
					this.serialize.write_integer (this.maxexp, 7);
				}
				
				if (this.has_field.has_field (8)) {
					this.serialize.write_obj<Extra>(this.extra_award, 8);
				}
				
				if (this.has_field.has_field (9)) {
					this.serialize.write_integer (this.extra_count, 9);
				}
				
				if (this.has_field.has_field (10)) {
					this.serialize.write_integer (this.mvp, 10);
				}
				
				if (this.has_field.has_field (11)) {
					this.serialize.write_obj<Rank>(this.ranklist, 11);
				}
				
				return this.serialize.close ();
			}
			#endregion
		
			/// <summary>
			/// Nested record for one extra award entry, with two integer fields at tags 0 and 1,
			/// encoded as an element of extra_award.
			/// </summary>
			public class Extra : SprotoTypeBase
			{
				private static int max_field_count = 2;
				public Extra() : base(max_field_count)
				{}
				public Extra(byte[] buffer) : base(max_field_count, buffer)
				{
					decode ();
				}
				
				///<summary>
				///目前1为经验，2为金币  
				///</summary>
				private long _itemid;
				public long itemid
				{
					get { return _itemid; }
					set
					{
						has_field.set_field (0, true);
						_itemid = value;
					}
				}	
				public bool HasItemid
				{
					get { return has_field.has_field(0); }
				}
				
				private long _count;
				public long count
				{
					get { return _count; }
					set
					{
						has_field.set_field (1, true);
						_count = value;
					}
				}	
				public bool HasCount
				{
					get { return has_field.has_field(1); }
				}	
				#region Protocol interface
				protected override void decode ()
				{
					int tag = -1;
					// Same loop as the outer decode: it reads until -1 and skips unknown tags.
					while (-1 != (tag = deserialize.read_tag ()))
					{
					switch (tag)
					{
						case 0:
							this.itemid = deserialize.read_integer();
							break;
						case 1:
							this.count = deserialize.read_integer();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
					}
					}
				}
				public override int encode (SprotoStream stream)
				{
					// Only fields whose setter ran are written, so an Extra with just itemid set
					// encodes a single tag.
					this.serialize.open (stream);
					
					if (this.has_field.has_field (0)) {
						this.serialize.write_integer (this.itemid, 0);
					}
					
					if (this.has_field.has_field (1)) {
						this.serialize.write_integer (this.count, 1);
					}
					
					return this.serialize.close ();
				}
				#endregion
			}
			
			///<summary>
			///按照杀人数排序  
			///</summary>
			public class Rank : SprotoTypeBase
			{
				/// <summary>
				/// max_field_count 4 matches tags 0 to 3, which the four properties below use with
				/// has_field.
				/// </summary>
				private static int max_field_count = 4;
				public Rank() : base(max_field_count)
				{}
				public Rank(byte[] buffer) : base(max_field_count, buffer)
				{
					decode ();
				}
				
				private long _userindex;
				public long userindex
				{
					get { return _userindex; }
					set
					{
						has_field.set_field (0, true);
						_userindex = value;
					}
				}	
				public bool HasUserindex
				{
					get { return has_field.has_field(0); }
				}
				
				private long _killcount;
				public long killcount
				{
					get { return _killcount; }
					set
					{
						has_field.set_field (1, true);
						_killcount = value;
					}
				}	
				public bool HasKillcount
				{
					get { return has_field.has_field(1); }
				}
				
				private long _score;
				public long score
				{
					get { return _score; }
					set
					{
						has_field.set_field (2, true);
						_score = value;
					}
				}	
				public bool HasScore
				{
					get { return has_field.has_field(2); }
				}
				
				/// <summary>
				/// rank is sent as received. It is not computed from killcount or score anywhere in
				/// this class.
				/// </summary>
				private long _rank;
				public long rank
				{
					get { return _rank; }
					set
					{
						has_field.set_field (3, true);
						_rank = value;
					}
				}	
				public bool HasRank
				{
					get { return has_field.has_field(3); }
				}	
				#region Protocol interface
				protected override void decode ()
				{
					int tag = -1;
					// Reads tags until -1. A Rank decoded without tag 3 reports HasRank false and
					// rank 0.
					while (-1 != (tag = deserialize.read_tag ()))
					{
					switch (tag)
					{
						case 0:
							this.userindex = deserialize.read_integer();
							break;
						case 1:
							this.killcount = deserialize.read_integer();
							break;
						case 2:
							this.score = deserialize.read_integer();
							break;
						case 3:
							this.rank = deserialize.read_integer();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
					}
					}
				}
				public override int encode (SprotoStream stream)
				{
					// Writes userindex, killcount, score and rank in tag order, each only when
					// flagged.
					this.serialize.open (stream);
					
					if (this.has_field.has_field (0)) {
						this.serialize.write_integer (this.userindex, 0);
					}
					
					if (this.has_field.has_field (1)) {
						this.serialize.write_integer (this.killcount, 1);
					}
					
					if (this.has_field.has_field (2)) {
						this.serialize.write_integer (this.score, 2);
					}
					
					if (this.has_field.has_field (3)) {
						this.serialize.write_integer (this.rank, 3);
					}
					
					return this.serialize.close ();
				}
				#endregion
			}
		}
	}
}
