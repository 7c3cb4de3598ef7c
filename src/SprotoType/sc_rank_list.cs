/*
 * Defines a Sproto message that carries a list of rank entries, each holding a user index, a score
 * and a rank as integers. Each property setter marks its field index as present, and encode writes
 * only the marked fields, using that index as the tag. Decode reads tags until read_tag returns -1
 * and sends each value back through the setters, so presence is restored. The byte-array
 * constructors decode at once, so the object is filled when construction returns.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
		public class sc_rank_list
		{

			public class request : SprotoTypeBase
			{
				/// <summary>
				/// Passed to the base as the number of field slots; ranklist is the only field and
				/// uses slot 0.
				/// </summary>
				static int max_field_count = 1;
				public request () : base(max_field_count)
				{
				}

				public request (byte[] buffer) : base (max_field_count, buffer)
				{
					this.decode ();
				}

				List<sc_rank_list.request.Rank> _ranklist;

				public List<sc_rank_list.request.Rank> ranklist {
					get{ return _ranklist;}

					set {
						// Only the setter marks presence, so a list reached through the getter and
						// changed in place is not sent unless it was assigned.
						base.has_field.set_field (0, true);
						this._ranklist = value;
					}
				}

				public bool HasRanklist {
					get{ return base.has_field.has_field (0); }
				}

				protected override void decode ()
				{
					int tag = -1;
					// A tag of -1 ends the loop; each other tag is the same number the setter
					// passes to set_field, so tag 0 fills ranklist.
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							this.ranklist = this.deserialize.read_obj_list<sc_rank_list.request.Rank> ();
							break;
						default:
							// Tags with no field here go to read_unknow_data instead of being
							// assigned.
							this.deserialize.read_unknow_data ();
							break;
						}
					}
				}

				public override int encode (SprotoStream stream)
				{
					this.serialize.open (stream);

					// A list that was never assigned is left out of the output entirely, not
					// written as empty.
					if (base.has_field.has_field (0)) {
						this.serialize.write_obj<sc_rank_list.request.Rank> (this._ranklist, 0);
					}
					return this.serialize.close ();
				}

				public class Rank : SprotoTypeBase
				{
					/// <summary>
					/// Three slots: userindex 0, score 1, rank 2, the same numbers used as tags in
					/// decode and encode.
					/// </summary>
					static int max_field_count = 3;
					public Rank () : base(max_field_count)
					{
					}

					public Rank (byte[] buffer) : base (max_field_count, buffer)
					{
						this.decode ();
					}

					long _userindex;

					public long userindex {
						get{ return _userindex;}

						set {
							base.has_field.set_field (0, true);
							this._userindex = value;
						}
					}

					public bool HasUserindex {
						get{ return base.has_field.has_field (0); }
					}

					long _score;

					public long score {
						get{ return _score;}

						set {
							base.has_field.set_field (1, true);
							this._score = value;
						}
					}

					public bool HasScore {
						get{ return base.has_field.has_field (1); }
					}

					long _rank;

					public long rank {
						get{ return _rank;}

						set {
							base.has_field.set_field (2, true);
							this._rank = value;
						}
					}

					public bool HasRank {
						get{ return base.has_field.has_field (2); }
					}

					protected override void decode ()
					{
						int tag = -1;
						// For example, a buffer with tags 0 and 2 sets userindex and rank, while
						// HasScore stays false and score keeps its default of 0.
						while (-1 != (tag = this.deserialize.read_tag())) {
							switch (tag) {
							case 0:
								this.userindex = this.deserialize.read_integer ();
								break;
							case 1:
								this.score = this.deserialize.read_integer ();
								break;
							case 2:
								this.rank = this.deserialize.read_integer ();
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

						// Each integer is written only if it was marked, so a 0 assigned through
						// the setter is still sent, while a field never assigned is omitted.
						if (base.has_field.has_field (0)) {
							this.serialize.write_integer (userindex, 0); 
						}
						if (base.has_field.has_field (1)) {
							this.serialize.write_integer (score, 1); 
						}
						if (base.has_field.has_field (2)) {
							this.serialize.write_integer (rank, 2); 
						}
						return this.serialize.close ();
					}
				}
			}
		}
}
