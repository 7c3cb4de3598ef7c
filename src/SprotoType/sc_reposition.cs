/*
 * Defines a Sproto message that lists objects, each with an integer index and a nested Position.
 * The outer request holds the ObjPos list at field 0, and each ObjPos holds index at field 0 and
 * pos at field 1. The setters mark presence by field index, encode writes only the marked fields
 * with that index as the tag, and decode sends each tag back through the setters until read_tag
 * returns -1.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
		public class sc_reposition
		{

			public class request : SprotoTypeBase
			{
				/// <summary>
				/// One slot, index 0, for the obj_pos list.
				/// </summary>
				static int max_field_count = 1;
				public request () : base(max_field_count)
				{
				}

				public request (byte[] buffer) : base (max_field_count, buffer)
				{
					// Decoding runs inside the constructor, so the list and its presence mark are
					// set when it returns.
					this.decode ();
				}

				List<sc_reposition.request.ObjPos> _obj_pos;

				public List<sc_reposition.request.ObjPos> obj_pos {
					get{ return _obj_pos;}

					set {
						base.has_field.set_field (0, true);
						this._obj_pos = value;
					}
				}

				public bool HasObj_pos {
					get{ return base.has_field.has_field (0); }
				}

				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = this.deserialize.read_tag())) {
						switch (tag) {
						case 0:
							// Each list element is read as an ObjPos, which in turn reads its own
							// index and pos tags.
							this.obj_pos = this.deserialize.read_obj_list<sc_reposition.request.ObjPos> ();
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

					// If the list was never assigned, field 0 is left out and a reader sees
					// HasObj_pos as false.
					if (base.has_field.has_field (0)) {
						this.serialize.write_obj<sc_reposition.request.ObjPos> (this._obj_pos, 0);
					}
					return this.serialize.close ();
				}

				public class ObjPos : SprotoTypeBase
				{
					/// <summary>
					/// Two slots: index at 0 and pos at 1, the same numbers used as tags below.
					/// </summary>
					static int max_field_count = 2;
					public ObjPos () : base(max_field_count)
					{
					}

					public ObjPos (byte[] buffer) : base (max_field_count, buffer)
					{
						this.decode ();
					}

					long _index;

					public long index {
						get{ return _index;}

						set {
							base.has_field.set_field (0, true);
							this._index = value;
						}
					}

					public bool HasIndex {
						get{ return base.has_field.has_field (0); }
					}

					Position _pos;

					public Position pos {
						get{ return _pos;}

						set {
							base.has_field.set_field (1, true);
							this._pos = value;
						}
					}

					public bool HasPos {
						get{ return base.has_field.has_field (1); }
					}

					protected override void decode ()
					{
						int tag = -1;
						while (-1 != (tag = this.deserialize.read_tag())) {
							switch (tag) {
							case 0:
								this.index = this.deserialize.read_integer ();
								break;
							case 1:
								// Position is read as a nested object, so its own fields are
								// decoded by Position rather than here.
								this.pos = this.deserialize.read_obj<Position> ();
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
							this.serialize.write_integer (index, 0); 
						}
						if (base.has_field.has_field (1)) {
							// pos is written as a nested object only when it was assigned; an
							// ObjPos with only index set encodes just tag 0.
							this.serialize.write_obj (this._pos, 1);
						}
						return this.serialize.close ();
					}
				}
			}
		}
}
