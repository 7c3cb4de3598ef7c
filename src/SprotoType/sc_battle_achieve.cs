/*
 * Holds a message with two integer fields and one integer list, encoded and decoded through the
 * Sproto base type. Each property setter records its tag in has_field, and encode writes only the
 * tags so recorded. Decode reads tags until read_tag gives -1 and assigns through the same
 * setters, so decoded fields report as present.
 */
using System.Collections.Generic;

namespace SprotoType
{
	public class sc_battle_achieve
	{
		public sc_battle_achieve ()
		{
		}
				
		public class request : Sproto.SprotoTypeBase
		{
			static private int max_field_count = 3;
			public request () : base(max_field_count)
			{
			}
			/// <summary>
			/// Decodes the buffer at once, so the object is already filled when construction
			/// returns.
			/// </summary>
			public request (byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}
			protected override void decode ()
			{
				for (int tagid = deserialize.read_tag (); tagid != -1; tagid = deserialize.read_tag ()) {
					switch (tagid) {
									case 0:
											achieveid = deserialize.read_integer ();
											break;
									case 1:
											index = deserialize.read_integer_list ();
											break;
									case 2:
											assistIndex = deserialize.read_integer ();
											break;

					// Tags outside 0 to 2 go to read_unknow_data rather than stopping the loop.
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
					serialize.write_integer (achieveid, 0);
				}
				// If only achieveid was set, index stays null, this block is skipped, and the
				// receiver sees HasIndex false.
				if (has_field.has_field(1)) {
					serialize.write_integer (index, 1);
				}
				if (has_field.has_field(2)) {
					serialize.write_integer (assistIndex, 2);
				}
				return serialize.close ();
			}
					
			private long _achieveid;
			public long achieveid {
				get { return _achieveid; }
				set {
					has_field.set_field (0, true);
					_achieveid = value;
				}
			}
			public bool HasAchieveid {
				get { return has_field.has_field(0); }
			}
			private List<long> _index;
			public List<long> index {
				get { return _index; }
				set {
					has_field.set_field (1, true);
					_index = value;
				}
			}
			public bool HasIndex {
				get { return has_field.has_field(1); }
			}
			private long _assistIndex;
			public long assistIndex {
				get { return _assistIndex; }
				set {
					has_field.set_field (2, true);
					_assistIndex = value;
				}
			}
			public bool HasAssistIndex {
				get { return has_field.has_field(2); }
			}
		}
	}
}
