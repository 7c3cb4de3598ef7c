/*
 * Holds a message that carries an integer list and a list of nested UserStar records, each a pair
 * of user index and star value. The nested type follows the same pattern as the outer one: setters
 * mark a tag in has_field, encode writes only marked tags, and decode loops over tags until
 * read_tag returns -1. The outer decode reads tag 1 with read_obj_list, using UserStar as the
 * element type, and encode passes the list back through write_obj.
 */
using System.Collections.Generic;

namespace SprotoType
{
	public class sc_bounty_data
	{
		public sc_bounty_data ()
		{
		}
				
		public class request : Sproto.SprotoTypeBase
		{
			static private int max_field_count = 2;
			public request () : base(max_field_count)
			{
			}
			public request (byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}
			/// <summary>
			/// Nested record with two integer tags, 0 and 1. Its max_field_count is its own,
			/// separate from the outer request's, and equals that tag count.
			/// </summary>
			public class UserStar : Sproto.SprotoTypeBase {
				static private int max_field_count = 2;
				public UserStar () : base(max_field_count)
				{
				}
				public UserStar (byte[] buffer) : base(max_field_count, buffer)
				{
					decode ();
				}
				protected override void decode ()
				{
					for (int tagid = deserialize.read_tag (); tagid != -1; tagid = deserialize.read_tag ()) {
						switch (tagid) {
											case 0:
													userindex = deserialize.read_integer ();
													break;
											case 1:
													star = deserialize.read_integer ();
													break;

							// Unknown tags inside a UserStar are passed to read_unknow_data
							// instead of ending the loop.
							default:
									deserialize.read_unknow_data ();
									break;
						}
					}
							
				}
						
				public override int encode (Sproto.SprotoStream stream)
				{
					serialize.open (stream);
					if (has_field.has_field(0)) {
						serialize.write_integer (userindex, 0);
					}
					if (has_field.has_field(1)) {
						serialize.write_integer (star, 1);
					}
					return serialize.close ();
				}
						
				private long _userindex;
				public long userindex {
					get { return _userindex; }
					set {
						has_field.set_field (0, true);
						_userindex = value;
					}
				}
				public bool HasUserindex {
					get { return has_field.has_field(0); }
				}
				private long _star;
				public long star {
					get { return _star; }
					set {
						has_field.set_field (1, true);
						_star = value;
					}
				}
				public bool HasStar {
					get { return has_field.has_field(1); }
				}
			}
			protected override void decode ()
			{
				for (int tagid = deserialize.read_tag (); tagid != -1; tagid = deserialize.read_tag ()) {
					switch (tagid) {
									case 0:
											scores = deserialize.read_integer_list ();
											break;
									case 1:
											stars = deserialize.read_obj_list<UserStar> ();
											break;

					default:
							deserialize.read_unknow_data ();
							break;
					}
				}
						
			}
					
			public override int encode (Sproto.SprotoStream stream)
			{
				serialize.open (stream);
				if (has_field.has_field(0)) {
					serialize.write_integer (scores, 0);
				}
				// A stars list assigned as empty still has tag 1 marked and is handed to
				// write_obj; a list never assigned is left out.
				if (has_field.has_field(1)) {
					serialize.write_obj<UserStar> (stars, 1);
				}
				return serialize.close ();
			}
					
			private List<long> _scores;
			public List<long> scores {
				get { return _scores; }
				set {
					has_field.set_field (0, true);
					_scores = value;
				}
			}
			public bool HasScores {
				get { return has_field.has_field(0); }
			}
			/// <summary>
			/// The setter stores the assigned reference, so later changes to that same list show up
			/// when encoding.
			/// </summary>
			private List<UserStar> _stars;
			public List<UserStar> stars {
				get { return _stars; }
				set {
					has_field.set_field (1, true);
					_stars = value;
				}
			}
			public bool HasStars {
				get { return has_field.has_field(1); }
			}
		}
	}
}
