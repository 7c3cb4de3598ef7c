/*
 * Describes a message of six fields: four integers, plus two Position objects at tags 2 and 3. The
 * request keeps a has_field bit per tag, set by every property setter, and encode emits fields in
 * tag order only for bits that are set. Decode walks tags until read_tag returns -1, reads the
 * Position values with read_obj, and routes unknown tags to read_unknow_data.
 */
namespace SprotoType
{
	public class sc_obj_born
	{
		public sc_obj_born ()
		{
		}
				
		public class request : Sproto.SprotoTypeBase
		{
			/// <summary>
			/// Six matches the tag numbers 0 to 5 used in decode, encode and the setters.
			/// </summary>
			static private int max_field_count = 6;
			public request () : base(max_field_count)
			{
			}
			public request (byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}
			protected override void decode ()
			{
				for (int tagid = deserialize.read_tag (); tagid != -1; tagid = deserialize.read_tag ()) {
					switch (tagid) {
									case 0:
											ownerindex = deserialize.read_integer ();
											break;
									case 1:
											index = deserialize.read_integer ();
											break;
									case 2:
											// Assigning through pos rather than _pos marks tag 2,
											// so a decoded object re-encodes with the same fields.
											pos = deserialize.read_obj<Position> ();
											break;
									case 3:
											dircPos = deserialize.read_obj<Position> ();
											break;
									case 4:
											otype = deserialize.read_integer ();
											break;
									case 5:
											protoId = deserialize.read_integer ();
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
					serialize.write_integer (ownerindex, 0);
				}
				if (has_field.has_field(1)) {
					serialize.write_integer (index, 1);
				}
				// Tags 2 and 3 go through write_obj while the rest use write_integer, matching
				// read_obj and read_integer on the decode side.
				if (has_field.has_field(2)) {
					serialize.write_obj (pos, 2);
				}
				if (has_field.has_field(3)) {
					serialize.write_obj (dircPos, 3);
				}
				if (has_field.has_field(4)) {
					serialize.write_integer (otype, 4);
				}
				if (has_field.has_field(5)) {
					serialize.write_integer (protoId, 5);
				}
				return serialize.close ();
			}
					
			private long _ownerindex;
			public long ownerindex {
				get { return _ownerindex; }
				set {
					has_field.set_field (0, true);
					_ownerindex = value;
				}
			}
			public bool HasOwnerindex {
				get { return has_field.has_field(0); }
			}
			private long _index;
			public long index {
				get { return _index; }
				set {
					has_field.set_field (1, true);
					_index = value;
				}
			}
			public bool HasIndex {
				get { return has_field.has_field(1); }
			}
			private Position _pos;
			public Position pos {
				get { return _pos; }
				set {
					has_field.set_field (2, true);
					_pos = value;
				}
			}
			public bool HasPos {
				get { return has_field.has_field(2); }
			}
			private Position _dircPos;
			public Position dircPos {
				get { return _dircPos; }
				set {
					has_field.set_field (3, true);
					_dircPos = value;
				}
			}
			public bool HasDircPos {
				get { return has_field.has_field(3); }
			}
			private long _otype;
			public long otype {
				get { return _otype; }
				set {
					has_field.set_field (4, true);
					_otype = value;
				}
			}
			public bool HasOtype {
				get { return has_field.has_field(4); }
			}
			/// <summary>
			/// Each Has property reads the same bit its setter sets, so a receiver can tell a sent
			/// 0 from an absent field: both give protoId 0, but HasProtoId is true only when tag 5
			/// was present.
			/// </summary>
			private long _protoId;
			public long protoId {
				get { return _protoId; }
				set {
					has_field.set_field (5, true);
					_protoId = value;
				}
			}
			public bool HasProtoId {
				get { return has_field.has_field(5); }
			}
		}
	}
}
