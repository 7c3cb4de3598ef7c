/*
 * Carries one rank entry for the Sproto protocol as fourteen tagged fields, numbered 0 to 13. Each
 * property setter flags its tag in has_field, and the matching Has property reads that flag back,
 * so whether a field is present is tracked apart from its value. The byte-array constructor fills
 * the object by running decode, which sends each tag read from the buffer to its setter. encode
 * writes only the flagged fields, in tag order, to the given stream.
 */
using Sproto;

namespace SprotoType
{
	public class PRankInfo:SprotoTypeBase 
	{
		/// <summary>
		/// Must match the tags handled in decode and encode: tags 0 to 13 make 14 fields. It is
		/// passed to the base constructor for every instance.
		/// </summary>
		private static int max_field_count = 14 ;
		public PRankInfo() :
			base(max_field_count)
		{}

		/// <summary>
		/// Decoding runs at once, so the object is filled when the constructor returns. Tags
		/// missing from the buffer leave those fields unflagged and at their defaults.
		/// </summary>
		public PRankInfo(byte[] buffer) : 
			base(max_field_count, buffer)
		{ decode (); }

		#region Property
		private long _index;
		public long index
		{ 
			// Any assignment flags the field, even a zero, so encode will then write it. None of
			// these properties clears a flag again.
			set
			{
				has_field.set_field (0 , true);
				_index  = value;
			} 
			get
			{
				return _index;
			} 
		}

		/// <summary>
		/// Lets a reader tell an index that was never set or received from one that was sent as 0.
		/// </summary>
		public bool HasIndex
		{ 
			get
			{ 
				return has_field.has_field (0);
			} 
		}

		private string _userid;
		public string userid
		{ 
			// Assigning null still flags the field as present.
			set
			{
				has_field.set_field (1 , true);
				_userid  = value;
			} 
			get
			{
				return _userid;
			} 
		}

		public bool HasUserid
		{ 
			get
			{ 
				return has_field.has_field (1);
			} 
		}

		private long _protoId;
		public long protoId
		{ 
			set
			{
				has_field.set_field (2 , true);
				_protoId  = value;
			} 
			get
			{
				return _protoId;
			} 
		}

		public bool HasProtoId
		{ 
			get
			{ 
				return has_field.has_field (2);
			} 
		}

		private long _kill;
		public long kill
		{ 
			set
			{
				has_field.set_field (3 , true);
				_kill  = value;
			} 
			get
			{
				return _kill;
			} 
		}

		public bool HasKill
		{ 
			get
			{ 
				return has_field.has_field (3);
			} 
		}

		private long _dead;
		public long dead
		{ 
			set
			{
				has_field.set_field (4 , true);
				_dead  = value;
			} 
			get
			{
				return _dead;
			} 
		}

		public bool HasDead
		{ 
			get
			{ 
				return has_field.has_field (4);
			} 
		}

		private long _maxOneLifeKillNum;
		public long maxOneLifeKillNum
		{ 
			set
			{
				has_field.set_field (5 , true);
				_maxOneLifeKillNum  = value;
			} 
			get
			{
				return _maxOneLifeKillNum;
			} 
		}

		public bool HasMaxOneLifeKillNum
		{ 
			get
			{ 
				return has_field.has_field (5);
			} 
		}

		private string _nickname;
		public string nickname
		{ 
			set
			{
				has_field.set_field (6 , true);
				_nickname  = value;
			} 
			get
			{
				return _nickname;
			} 
		}

		public bool HasNickname
		{ 
			get
			{ 
				return has_field.has_field (6);
			} 
		}

		private long _point;
		public long point
		{ 
			set
			{
				has_field.set_field (7 , true);
				_point  = value;
			} 
			get
			{
				return _point;
			} 
		}

		public bool HasPoint
		{ 
			get
			{ 
				return has_field.has_field (7);
			} 
		}

		private long _lastUpdateTime;
		public long lastUpdateTime
		{ 
			set
			{
				has_field.set_field (8 , true);
				_lastUpdateTime  = value;
			} 
			get
			{
				return _lastUpdateTime;
			} 
		}

		public bool HasLastUpdateTime
		{ 
			get
			{ 
				return has_field.has_field (8);
			} 
		}

		private bool _isConcern;
		public bool isConcern
		{ 
			// False counts as present once assigned, the same as a zero in the integer fields.
			set
			{
				has_field.set_field (9 , true);
				_isConcern  = value;
			} 
			get
			{
				return _isConcern;
			} 
		}

		public bool HasIsConcern
		{ 
			get
			{ 
				return has_field.has_field (9);
			} 
		}

		private bool _isLike;
		public bool isLike
		{ 
			set
			{
				has_field.set_field (10 , true);
				_isLike  = value;
			} 
			get
			{
				return _isLike;
			} 
		}

		public bool HasIsLike
		{ 
			get
			{ 
				return has_field.has_field (10);
			} 
		}

		private long _sex;
		public long sex
		{ 
			set
			{
				has_field.set_field (11 , true);
				_sex  = value;
			} 
			get
			{
				return _sex;
			} 
		}

		public bool HasSex
		{ 
			get
			{ 
				return has_field.has_field (11);
			} 
		}

		private long _addCup;
		public long addCup
		{ 
			set
			{
				has_field.set_field (12 , true);
				_addCup  = value;
			} 
			get
			{
				return _addCup;
			} 
		}

		public bool HasAddCup
		{ 
			get
			{ 
				return has_field.has_field (12);
			} 
		}

		private long _addGold;
		public long addGold
		{ 
			set
			{
				has_field.set_field (13 , true);
				_addGold  = value;
			} 
			get
			{
				return _addGold;
			} 
		}

		public bool HasAddGold
		{ 
			get
			{ 
				return has_field.has_field (13);
			} 
		}

		#endregion


		//decode
		protected override void decode ()
		{
			int tagnumber ;
			// read_tag returns -1 when the buffer has no more fields. Each field goes through its
			// property setter, so decoding also sets the presence flags that the Has properties
			// and encode depend on.
			while ((tagnumber = deserialize.read_tag ()) != -1) 
			{
				switch (tagnumber) 
				{
					case 0 : //index
						this.index = deserialize.read_integer ();
						break;
					case 1 : //userid
						this.userid = deserialize.read_string ();
						break;
					case 2 : //protoId
						this.protoId = deserialize.read_integer ();
						break;
					case 3 : //kill
						this.kill = deserialize.read_integer ();
						break;
					case 4 : //dead
						this.dead = deserialize.read_integer ();
						break;
					case 5 : //maxOneLifeKillNum
						this.maxOneLifeKillNum = deserialize.read_integer ();
						break;
					case 6 : //nickname
						this.nickname = deserialize.read_string ();
						break;
					case 7 : //point
						this.point = deserialize.read_integer ();
						break;
					case 8 : //lastUpdateTime
						this.lastUpdateTime = deserialize.read_integer ();
						break;
					case 9 : //isConcern
						// Both boolean tags, 9 and 10, are read with read_boolean. Every other tag
						// except the two string tags is read with read_integer into a long.
						this.isConcern = deserialize.read_boolean ();
						break;
					case 10 : //isLike
						this.isLike = deserialize.read_boolean ();
						break;
					case 11 : //sex
						this.sex = deserialize.read_integer ();
						break;
					case 12 : //addCup
						this.addCup = deserialize.read_integer ();
						break;
					case 13 : //addGold
						this.addGold = deserialize.read_integer ();
						break;
					// Unknown tags are read past and dropped, so a buffer that carries extra tags
					// still decodes. The dropped data is not kept, and encode does not write it
					// back.
					default : deserialize.read_unknow_data ();
						break;
				}
			}
		}

		//encode
		public override int encode (SprotoStream stream)
		{
			// open must come before any write, and close ends the message. The value close returns
			// is passed straight through as encode's result.
			serialize.open (stream);
			// Unflagged fields are left out entirely rather than written as defaults. For example,
			// an entry with only index and point set writes tags 0 and 7 and nothing else.
			if (has_field.has_field (0))
			{
				serialize.write_integer (this.index, 0); //index
			}
			if (has_field.has_field (1))
			{
				serialize.write_string (this.userid, 1); //userid
			}
			if (has_field.has_field (2))
			{
				serialize.write_integer (this.protoId, 2); //protoId
			}
			if (has_field.has_field (3))
			{
				serialize.write_integer (this.kill, 3); //kill
			}
			if (has_field.has_field (4))
			{
				serialize.write_integer (this.dead, 4); //dead
			}
			if (has_field.has_field (5))
			{
				serialize.write_integer (this.maxOneLifeKillNum, 5); //maxOneLifeKillNum
			}
			if (has_field.has_field (6))
			{
				serialize.write_string (this.nickname, 6); //nickname
			}
			if (has_field.has_field (7))
			{
				serialize.write_integer (this.point, 7); //point
			}
			if (has_field.has_field (8))
			{
				serialize.write_integer (this.lastUpdateTime, 8); //lastUpdateTime
			}
			if (has_field.has_field (9))
			{
				serialize.write_boolean (this.isConcern, 9); //isConcern
			}
			if (has_field.has_field (10))
			{
				serialize.write_boolean (this.isLike, 10); //isLike
			}
			if (has_field.has_field (11))
			{
				serialize.write_integer (this.sex, 11); //sex
			}
			if (has_field.has_field (12))
			{
				serialize.write_integer (this.addCup, 12); //addCup
			}
			if (has_field.has_field (13))
			{
				serialize.write_integer (this.addGold, 13); //addGold
			}
			return serialize.close ();
		}
	}
}
