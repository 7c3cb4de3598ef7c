/*
 * Declares message types that are encoded to and decoded from a tagged binary form through the
 * Sproto library. Each outer class is an empty wrapper whose nested request class, derived from
 * SprotoTypeBase, holds the message's fields as properties. A property's tag number appears in
 * four places: its has_field bit, its case in decode, its block in encode, and the max_field_count
 * passed to the base. Setting a property marks its tag as present, and encode writes only the
 * present tags, in ascending order. Building a request from a byte array runs decode at once,
 * which fills the same properties and so sets the same presence bits.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    /// <summary>
    /// Wrapper that only scopes its nested request type. Its constructor does nothing, and the
    /// class has no fields of its own.
    /// </summary>
    public class sc_obj_relive
    {
        public sc_obj_relive() { }

        /// <summary>
        /// Two-field message with an integer index under tag 0 and a Position under tag 1. It
        /// follows the same pattern as every other request in this namespace.
        /// </summary>
        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Number of tags this message defines, passed to the base constructor; the has_field
            /// indexes used below run from 0 to 1. Adding a field means raising this count and
            /// adding the matching decode case, encode block and property with the same index.
            /// </summary>
            private static int max_field_count = 2;

            /// <summary>
            /// Creates an empty message with no field marked present, so each Has property is false
            /// until its setter runs.
            /// </summary>
            public request() : base(max_field_count) { }
            /// <summary>
            /// Hands the buffer to the base, then decodes right away, so the object is fully
            /// populated when the constructor returns.
            /// </summary>
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            /// <summary>
            /// Reads tags until read_tag returns -1. Each known tag is stored through its public
            /// setter rather than its backing field, which is what marks the field present after
            /// decoding.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                // The assignment inside the condition reads the next tag, and -1 ends the loop.
                // Tags are handled in the order they occur in the input, so a tag that appears
                // twice leaves the later value.
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            index = deserialize.read_integer();
                            break;
                        case 1:
                            pos = deserialize.read_obj<Position>();
                            break;
                        // Any tag number without a case, such as one added to the message
                        // elsewhere, is passed to read_unknow_data so decoding can go on to the
                        // next tag.
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Opens the serializer on the caller's stream and writes only the fields whose
            /// presence bit is set, in tag order, then returns the int that serialize.close gives
            /// back. For example, if only pos was assigned, the tag 0 check fails, index is
            /// skipped, and only tag 1 is written.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                // Tests the presence bit rather than the value, so an index explicitly set to 0 is
                // still written, while one never set is omitted.
                if (has_field.has_field(0))
                {
                    serialize.write_integer(this.index, 0);
                }
                if (has_field.has_field(1))
                {
                    serialize.write_obj(this.pos, 1);
                }
                return serialize.close();
            }

            /// <summary>
            /// Backing store; it stays at the long default of 0 until set or decoded.
            /// </summary>
            private long _index;
            /// <summary>
            /// The getter returns 0 for an absent field, so callers that need to tell "absent" from
            /// "zero" must check HasIndex.
            /// </summary>
            public long index
            {
                get
                {
                    return _index;
                }
                set
                {
                    // Marks tag 0 as present. These properties only ever set the bit; none of them
                    // clears it, so once a field is assigned it stays in every later encode.
                    has_field.set_field(0, true);
                    _index = value;
                }
            }
            /// <summary>
            /// Reports whether tag 0 was set locally or found while decoding; it is the only way to
            /// tell an absent index from one that is 0.
            /// </summary>
            public bool HasIndex
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            private Position _pos;
            /// <summary>
            /// Position value under tag 1. Assigning null still marks the tag present, because the
            /// setter sets the bit whatever the value.
            /// </summary>
            public Position pos
            {
                get
                {
                    return _pos;
                }
                set
                {
                    has_field.set_field(1, true);
                    _pos = value;
                }
            }
            public bool HasPos
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper that only scopes the ten-field request below.
    /// </summary>
    public class sc_obj_skill_use
    {
        public sc_obj_skill_use() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Ten tags, 0 through 9. Each of the ten decode cases, encode blocks and presence bits
            /// below uses one of those indexes, and they must stay aligned.
            /// </summary>
            private static int max_field_count = 10;

            public request() : base(max_field_count) { }
            /// <summary>
            /// Decodes immediately, so a partially filled buffer gives an object whose Has
            /// properties show exactly which tags were present.
            /// </summary>
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            /// <summary>
            /// Same tag loop as the other messages. Tags 3, 4 and 7 are read as Position objects
            /// and every other known tag as an integer, so the read call in each case must match
            /// how that tag is written in encode.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            index = deserialize.read_integer();
                            break;
                        case 1:
                            skillId = deserialize.read_integer();
                            break;
                        case 2:
                            team = deserialize.read_integer();
                            break;
                        case 3:
                            // The three Position fields (tags 3, 4 and 7) use read_obj, while
                            // forwardX and forwardZ at tags 5 and 6 are plain integers.
                            pos = deserialize.read_obj<Position>();
                            break;
                        case 4:
                            dircPos = deserialize.read_obj<Position>();
                            break;
                        case 5:
                            forwardX = deserialize.read_integer();
                            break;
                        case 6:
                            forwardZ = deserialize.read_integer();
                            break;
                        case 7:
                            endPos = deserialize.read_obj<Position>();
                            break;
                        case 8:
                            tick = deserialize.read_integer();
                            break;
                        case 9:
                            targetIndex = deserialize.read_integer();
                            break;
                        // Unrecognised tag numbers, including any at 10 or above, are skipped
                        // here, not rejected.
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes each present field in ascending tag order. For example, with only skillId = 5
            /// and tick = 100 set, the checks for tags 0, 2 to 7 and 9 fail, so the output holds
            /// tag 1 followed by tag 8.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    serialize.write_integer(this.index, 0);
                }
                if (has_field.has_field(1))
                {
                    serialize.write_integer(this.skillId, 1);
                }
                if (has_field.has_field(2))
                {
                    serialize.write_integer(this.team, 2);
                }
                if (has_field.has_field(3))
                {
                    // Position fields go through write_obj; the integer fields around them use
                    // write_integer, mirroring the read calls in decode.
                    serialize.write_obj(this.pos, 3);
                }
                if (has_field.has_field(4))
                {
                    serialize.write_obj(this.dircPos, 4);
                }
                if (has_field.has_field(5))
                {
                    serialize.write_integer(this.forwardX, 5);
                }
                if (has_field.has_field(6))
                {
                    serialize.write_integer(this.forwardZ, 6);
                }
                if (has_field.has_field(7))
                {
                    serialize.write_obj(this.endPos, 7);
                }
                if (has_field.has_field(8))
                {
                    serialize.write_integer(this.tick, 8);
                }
                if (has_field.has_field(9))
                {
                    serialize.write_integer(this.targetIndex, 9);
                }
                // The serializer is opened on the caller's stream at the start and closed here.
                // Its int return value is passed straight back to the caller.
                return serialize.close();
            }

            /// <summary>
            /// Every backing field in this class defaults to 0 or null until its setter runs,
            /// whether called directly or from decode.
            /// </summary>
            private long _index;
            public long index
            {
                get
                {
                    return _index;
                }
                set
                {
                    // Marks tag 0 before storing the value. The order has no effect because
                    // nothing reads the field in between.
                    has_field.set_field(0, true);
                    _index = value;
                }
            }
            public bool HasIndex
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// skillId uses tag 1; its presence bit, decode case and encode block must keep that
            /// number.
            /// </summary>
            private long _skillId;
            public long skillId
            {
                get
                {
                    return _skillId;
                }
                set
                {
                    has_field.set_field(1, true);
                    _skillId = value;
                }
            }
            public bool HasSkillId
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
            /// <summary>
            /// team uses tag 2.
            /// </summary>
            private long _team;
            public long team
            {
                get
                {
                    return _team;
                }
                set
                {
                    has_field.set_field(2, true);
                    _team = value;
                }
            }
            public bool HasTeam
            {
                get
                {
                    return has_field.has_field(2);
                }
            }
            /// <summary>
            /// First of the three Position fields, stored under tag 3.
            /// </summary>
            private Position _pos;
            public Position pos
            {
                get
                {
                    return _pos;
                }
                set
                {
                    has_field.set_field(3, true);
                    _pos = value;
                }
            }
            public bool HasPos
            {
                get
                {
                    return has_field.has_field(3);
                }
            }
            /// <summary>
            /// Second Position field, tag 4; it is independent of pos and may be present without
            /// it.
            /// </summary>
            private Position _dircPos;
            public Position dircPos
            {
                get
                {
                    return _dircPos;
                }
                set
                {
                    // Sets bit 4 even when the value is null.
                    has_field.set_field(4, true);
                    _dircPos = value;
                }
            }
            public bool HasDircPos
            {
                get
                {
                    return has_field.has_field(4);
                }
            }
            /// <summary>
            /// forwardX and forwardZ (tags 5 and 6) are stored separately. Nothing here requires
            /// both to be present together.
            /// </summary>
            private long _forwardX;
            public long forwardX
            {
                get
                {
                    return _forwardX;
                }
                set
                {
                    has_field.set_field(5, true);
                    _forwardX = value;
                }
            }
            public bool HasForwardX
            {
                get
                {
                    return has_field.has_field(5);
                }
            }
            /// <summary>
            /// forwardZ uses tag 6.
            /// </summary>
            private long _forwardZ;
            public long forwardZ
            {
                get
                {
                    return _forwardZ;
                }
                set
                {
                    has_field.set_field(6, true);
                    _forwardZ = value;
                }
            }
            public bool HasForwardZ
            {
                get
                {
                    return has_field.has_field(6);
                }
            }
            /// <summary>
            /// Third Position field, tag 7.
            /// </summary>
            private Position _endPos;
            public Position endPos
            {
                get
                {
                    return _endPos;
                }
                set
                {
                    has_field.set_field(7, true);
                    _endPos = value;
                }
            }
            public bool HasEndPos
            {
                get
                {
                    return has_field.has_field(7);
                }
            }
            /// <summary>
            /// tick uses tag 8 and is an integer like the other scalar fields.
            /// </summary>
            private long _tick;
            public long tick
            {
                get
                {
                    return _tick;
                }
                set
                {
                    has_field.set_field(8, true);
                    _tick = value;
                }
            }
            public bool HasTick
            {
                get
                {
                    return has_field.has_field(8);
                }
            }
            /// <summary>
            /// targetIndex uses the last tag, 9. That is why max_field_count is 10.
            /// </summary>
            private long _targetIndex;
            public long targetIndex
            {
                get
                {
                    return _targetIndex;
                }
                set
                {
                    has_field.set_field(9, true);
                    _targetIndex = value;
                }
            }
            /// <summary>
            /// False unless tag 9 was set or decoded, so a targetIndex of 0 can only be trusted as
            /// a value when this is true.
            /// </summary>
            public bool HasTargetIndex
            {
                get
                {
                    return has_field.has_field(9);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a request made of four integer lists.
    /// </summary>
    public class sc_object_attr_change
    {
        public sc_object_attr_change() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Four tags, 0 through 3, each holding a list of longs.
            /// </summary>
            private static int max_field_count = 4;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            /// <summary>
            /// Each known tag is read with read_integer_list, so every property here ends up
            /// holding a list, never a single number.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            // The decoded list replaces any earlier list; it is not appended to
                            // it.
                            index = deserialize.read_integer_list();
                            break;
                        case 1:
                            diffHP = deserialize.read_integer_list();
                            break;
                        case 2:
                            attrId = deserialize.read_integer_list();
                            break;
                        case 3:
                            attrVal = deserialize.read_integer_list();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Passes each List&lt;long&gt; to write_integer, which decode reads back with
            /// read_integer_list. Nothing here checks that the four lists have equal length.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    // An index list is written only when its presence bit is set, so a list that
                    // was never assigned is left out of the output entirely.
                    serialize.write_integer(this.index, 0);
                }
                if (has_field.has_field(1))
                {
                    serialize.write_integer(this.diffHP, 1);
                }
                if (has_field.has_field(2))
                {
                    serialize.write_integer(this.attrId, 2);
                }
                if (has_field.has_field(3))
                {
                    serialize.write_integer(this.attrVal, 3);
                }
                return serialize.close();
            }

            /// <summary>
            /// Backing list, null until set or decoded.
            /// </summary>
            private List<long> _index;
            public List<long> index
            {
                get
                {
                    return _index;
                }
                // Stores the caller's list reference as given, so changes the caller later makes
                // to that list are visible here and in any later encode.
                set
                {
                    has_field.set_field(0, true);
                    _index = value;
                }
            }
            public bool HasIndex
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// diffHP is tag 1.
            /// </summary>
            private List<long> _diffHP;
            public List<long> diffHP
            {
                get
                {
                    return _diffHP;
                }
                set
                {
                    has_field.set_field(1, true);
                    _diffHP = value;
                }
            }
            public bool HasDiffHP
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
            /// <summary>
            /// attrId is tag 2.
            /// </summary>
            private List<long> _attrId;
            public List<long> attrId
            {
                get
                {
                    return _attrId;
                }
                set
                {
                    has_field.set_field(2, true);
                    _attrId = value;
                }
            }
            public bool HasAttrId
            {
                get
                {
                    return has_field.has_field(2);
                }
            }
            /// <summary>
            /// attrVal is tag 3, the last of the four list fields.
            /// </summary>
            private List<long> _attrVal;
            public List<long> attrVal
            {
                get
                {
                    return _attrVal;
                }
                set
                {
                    has_field.set_field(3, true);
                    _attrVal = value;
                }
            }
            public bool HasAttrVal
            {
                get
                {
                    return has_field.has_field(3);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a four-field request that mixes integers with one Position.
    /// </summary>
    public class sc_object_die
    {
        public sc_object_die() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Four tags: 0 and 2 are integers, 1 is a Position, 3 is an integer.
            /// </summary>
            private static int max_field_count = 4;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            /// <summary>
            /// Reads tags in stream order and stores each known one through its setter, so its
            /// presence bit is set.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            index = deserialize.read_integer();
                            break;
                        case 1:
                            // Tag 1 is read as a Position object, unlike its integer neighbours.
                            pos = deserialize.read_obj<Position>();
                            break;
                        case 2:
                            killer = deserialize.read_integer();
                            break;
                        case 3:
                            // reliveTime uses tag 3 and is read as a plain integer.
                            reliveTime = deserialize.read_integer();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes present fields in tag order 0 to 3. If only killer and reliveTime are set,
            /// for example, the output contains tags 2 and 3 and nothing else.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    serialize.write_integer(this.index, 0);
                }
                if (has_field.has_field(1))
                {
                    serialize.write_obj(this.pos, 1);
                }
                if (has_field.has_field(2))
                {
                    serialize.write_integer(this.killer, 2);
                }
                if (has_field.has_field(3))
                {
                    serialize.write_integer(this.reliveTime, 3);
                }
                return serialize.close();
            }

            /// <summary>
            /// Integer backing fields default to 0; use the matching Has property to tell absent
            /// from 0.
            /// </summary>
            private long _index;
            public long index
            {
                get
                {
                    return _index;
                }
                set
                {
                    has_field.set_field(0, true);
                    _index = value;
                }
            }
            public bool HasIndex
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// Position under tag 1; null until set or decoded.
            /// </summary>
            private Position _pos;
            public Position pos
            {
                get
                {
                    return _pos;
                }
                set
                {
                    has_field.set_field(1, true);
                    _pos = value;
                }
            }
            public bool HasPos
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
            /// <summary>
            /// killer uses tag 2.
            /// </summary>
            private long _killer;
            public long killer
            {
                get
                {
                    return _killer;
                }
                set
                {
                    has_field.set_field(2, true);
                    _killer = value;
                }
            }
            public bool HasKiller
            {
                get
                {
                    return has_field.has_field(2);
                }
            }
            /// <summary>
            /// reliveTime uses tag 3.
            /// </summary>
            private long _reliveTime;
            public long reliveTime
            {
                get
                {
                    return _reliveTime;
                }
                set
                {
                    has_field.set_field(3, true);
                    _reliveTime = value;
                }
            }
            public bool HasReliveTime
            {
                get
                {
                    return has_field.has_field(3);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a single-field request that carries a list of PObject.
    /// </summary>
    public class sc_object_info
    {
        public sc_object_info() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Only tag 0 is defined, so every other tag is skipped during decode.
            /// </summary>
            private static int max_field_count = 1;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            // Reads a list of PObject items under tag 0 with read_obj_list, the
                            // list form of the object reader.
                            info = deserialize.read_obj_list<PObject>();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    // Writes the whole PObject list through write_obj under tag 0, the write side
                    // of the read_obj_list call in decode.
                    serialize.write_obj(this.info, 0);
                }
                return serialize.close();
            }

            /// <summary>
            /// Null until set or decoded. An empty list assigned through the setter still counts as
            /// present.
            /// </summary>
            private List<PObject> _info;
            public List<PObject> info
            {
                get
                {
                    return _info;
                }
                set
                {
                    has_field.set_field(0, true);
                    _info = value;
                }
            }
            public bool HasInfo
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a three-integer request.
    /// </summary>
    public class sc_player_run_reply
    {
        public sc_player_run_reply() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Three tags, 0 to 2, all integers.
            /// </summary>
            private static int max_field_count = 3;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            /// <summary>
            /// All three known tags are read with read_integer; any other tag is skipped.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            index = deserialize.read_integer();
                            break;
                        case 1:
                            energy = deserialize.read_integer();
                            break;
                        case 2:
                            state = deserialize.read_integer();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes only the present fields, in order index, energy, state.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    serialize.write_integer(this.index, 0);
                }
                if (has_field.has_field(1))
                {
                    serialize.write_integer(this.energy, 1);
                }
                if (has_field.has_field(2))
                {
                    serialize.write_integer(this.state, 2);
                }
                return serialize.close();
            }

            /// <summary>
            /// index is tag 0, as in the other messages here that carry one.
            /// </summary>
            private long _index;
            public long index
            {
                get
                {
                    return _index;
                }
                set
                {
                    has_field.set_field(0, true);
                    _index = value;
                }
            }
            public bool HasIndex
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// energy uses tag 1.
            /// </summary>
            private long _energy;
            public long energy
            {
                get
                {
                    return _energy;
                }
                set
                {
                    has_field.set_field(1, true);
                    _energy = value;
                }
            }
            public bool HasEnergy
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
            /// <summary>
            /// state uses tag 2. It is held as a long like the other integers, not as an enum.
            /// </summary>
            private long _state;
            public long state
            {
                get
                {
                    return _state;
                }
                set
                {
                    has_field.set_field(2, true);
                    _state = value;
                }
            }
            public bool HasState
            {
                get
                {
                    return has_field.has_field(2);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a two-integer request.
    /// </summary>
    public class sc_room_match
    {
        public sc_room_match() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Two tags: roomid at 0 and sceneProto at 1.
            /// </summary>
            private static int max_field_count = 2;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            /// <summary>
            /// Both known tags are integers; anything else goes to read_unknow_data.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            roomid = deserialize.read_integer();
                            break;
                        case 1:
                            sceneProto = deserialize.read_integer();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Each tag is written only if set, so a message with neither field set still opens and
            /// closes the serializer and writes no fields.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    serialize.write_integer(this.roomid, 0);
                }
                if (has_field.has_field(1))
                {
                    serialize.write_integer(this.sceneProto, 1);
                }
                return serialize.close();
            }

            /// <summary>
            /// roomid defaults to 0 when absent; check HasRoomid before relying on it.
            /// </summary>
            private long _roomid;
            public long roomid
            {
                get
                {
                    return _roomid;
                }
                set
                {
                    has_field.set_field(0, true);
                    _roomid = value;
                }
            }
            public bool HasRoomid
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// sceneProto uses tag 1.
            /// </summary>
            private long _sceneProto;
            public long sceneProto
            {
                get
                {
                    return _sceneProto;
                }
                set
                {
                    has_field.set_field(1, true);
                    _sceneProto = value;
                }
            }
            public bool HasSceneProto
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a request with one string and one integer.
    /// </summary>
    public class sc_room_status
    {
        public sc_room_status() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Two tags: status (a string) at 0 and endtime (an integer) at 1.
            /// </summary>
            private static int max_field_count = 2;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            /// <summary>
            /// Tag 0 is read as a string and tag 1 as an integer; a mismatch with the write calls
            /// in encode would misread the field.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            status = deserialize.read_string();
                            break;
                        case 1:
                            endtime = deserialize.read_integer();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    // The string field is written with write_string, mirroring read_string in
                    // decode.
                    serialize.write_string(this.status, 0);
                }
                if (has_field.has_field(1))
                {
                    serialize.write_integer(this.endtime, 1);
                }
                return serialize.close();
            }

            /// <summary>
            /// Null until set or decoded. Assigning null through the setter still marks tag 0
            /// present.
            /// </summary>
            private string _status;
            public string status
            {
                get
                {
                    return _status;
                }
                set
                {
                    has_field.set_field(0, true);
                    _status = value;
                }
            }
            public bool HasStatus
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// endtime is a long under tag 1 and defaults to 0 when absent.
            /// </summary>
            private long _endtime;
            public long endtime
            {
                get
                {
                    return _endtime;
                }
                set
                {
                    has_field.set_field(1, true);
                    _endtime = value;
                }
            }
            public bool HasEndtime
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a request with one integer and one integer list.
    /// </summary>
    public class sc_seize_res_area
    {
        public sc_seize_res_area() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Two tags: area_id at 0 and the userindexs list at 1.
            /// </summary>
            private static int max_field_count = 2;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            /// <summary>
            /// Reads area_id as a single integer and userindexs as a list; other tags are skipped.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            area_id = deserialize.read_integer();
                            break;
                        case 1:
                            // Tag 1 is decoded as a list, so the property holds the list read from
                            // the input.
                            userindexs = deserialize.read_integer_list();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    serialize.write_integer(this.area_id, 0);
                }
                if (has_field.has_field(1))
                {
                    // The list is written through write_integer, the counterpart of
                    // read_integer_list in decode.
                    serialize.write_integer(this.userindexs, 1);
                }
                return serialize.close();
            }

            /// <summary>
            /// area_id uses tag 0 and defaults to 0 when absent.
            /// </summary>
            private long _area_id;
            public long area_id
            {
                get
                {
                    return _area_id;
                }
                set
                {
                    has_field.set_field(0, true);
                    _area_id = value;
                }
            }
            public bool HasArea_id
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// Holds the caller's list reference as given; later edits to that list show up in the
            /// next encode.
            /// </summary>
            private List<long> _userindexs;
            public List<long> userindexs
            {
                get
                {
                    return _userindexs;
                }
                set
                {
                    has_field.set_field(1, true);
                    _userindexs = value;
                }
            }
            public bool HasUserindexs
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a request with two integers followed by two integer lists.
    /// </summary>
    public class sc_sync_res_area
    {
        public sc_sync_res_area() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// Four tags: 0 and 1 are single integers, 2 and 3 are lists.
            /// </summary>
            private static int max_field_count = 4;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            /// <summary>
            /// Tags 0 and 1 use read_integer while tags 2 and 3 use read_integer_list, matching the
            /// property types.
            /// </summary>
            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            area_id = deserialize.read_integer();
                            break;
                        case 1:
                            cur_team = deserialize.read_integer();
                            break;
                        case 2:
                            // team_seize and team_mem_count are separate lists. Nothing here ties
                            // their lengths to each other or to cur_team.
                            team_seize = deserialize.read_integer_list();
                            break;
                        case 3:
                            team_mem_count = deserialize.read_integer_list();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes present fields in tag order 0 to 3, using write_integer for both the single
            /// values and the lists.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    serialize.write_integer(this.area_id, 0);
                }
                if (has_field.has_field(1))
                {
                    serialize.write_integer(this.cur_team, 1);
                }
                if (has_field.has_field(2))
                {
                    serialize.write_integer(this.team_seize, 2);
                }
                if (has_field.has_field(3))
                {
                    serialize.write_integer(this.team_mem_count, 3);
                }
                // Returns the int produced by closing the serializer.
                return serialize.close();
            }

            /// <summary>
            /// area_id is tag 0, as in the area message above, but the two messages are decoded
            /// independently.
            /// </summary>
            private long _area_id;
            public long area_id
            {
                get
                {
                    return _area_id;
                }
                set
                {
                    has_field.set_field(0, true);
                    _area_id = value;
                }
            }
            public bool HasArea_id
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
            /// <summary>
            /// cur_team uses tag 1.
            /// </summary>
            private long _cur_team;
            public long cur_team
            {
                get
                {
                    return _cur_team;
                }
                set
                {
                    has_field.set_field(1, true);
                    _cur_team = value;
                }
            }
            public bool HasCur_team
            {
                get
                {
                    return has_field.has_field(1);
                }
            }
            /// <summary>
            /// team_seize list under tag 2; null until set or decoded.
            /// </summary>
            private List<long> _team_seize;
            public List<long> team_seize
            {
                get
                {
                    return _team_seize;
                }
                set
                {
                    has_field.set_field(2, true);
                    _team_seize = value;
                }
            }
            public bool HasTeam_seize
            {
                get
                {
                    return has_field.has_field(2);
                }
            }
            /// <summary>
            /// team_mem_count list under tag 3.
            /// </summary>
            private List<long> _team_mem_count;
            public List<long> team_mem_count
            {
                get
                {
                    return _team_mem_count;
                }
                set
                {
                    has_field.set_field(3, true);
                    _team_mem_count = value;
                }
            }
            public bool HasTeam_mem_count
            {
                get
                {
                    return has_field.has_field(3);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a request with a single integer list.
    /// </summary>
    public class sc_sync_team_res
    {
        public sc_sync_team_res() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// One tag only, 0, holding the res list.
            /// </summary>
            private static int max_field_count = 1;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            // The only known tag; the whole list is read at once and replaces any
                            // earlier value.
                            res = deserialize.read_integer_list();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes the list under tag 0 only if it has been set; otherwise no field is written.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    serialize.write_integer(this.res, 0);
                }
                return serialize.close();
            }

            /// <summary>
            /// Null until set or decoded; an empty list set through the setter still marks tag 0
            /// present.
            /// </summary>
            private List<long> _res;
            public List<long> res
            {
                get
                {
                    return _res;
                }
                set
                {
                    has_field.set_field(0, true);
                    _res = value;
                }
            }
            public bool HasRes
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a request with a single integer.
    /// </summary>
    public class sc_update_assists
    {
        public sc_update_assists() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// One tag, 0, for total_assists.
            /// </summary>
            private static int max_field_count = 1;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            // The only known tag; every other tag number falls through to
                            // read_unknow_data.
                            total_assists = deserialize.read_integer();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes total_assists only when it was set, so an unset field and a field set to 0
            /// produce different output.
            /// </summary>
            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    serialize.write_integer(this.total_assists, 0);
                }
                return serialize.close();
            }

            /// <summary>
            /// Defaults to 0; HasTotal_assists tells whether that 0 was actually sent.
            /// </summary>
            private long _total_assists;
            public long total_assists
            {
                get
                {
                    return _total_assists;
                }
                set
                {
                    has_field.set_field(0, true);
                    _total_assists = value;
                }
            }
            public bool HasTotal_assists
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
        }
    }

    /// <summary>
    /// Wrapper scoping a request with a single string.
    /// </summary>
    public class sc_voice
    {
        public sc_voice() { }

        public class request : SprotoTypeBase
        {
            /// <summary>
            /// One tag, 0, for voiceid.
            /// </summary>
            private static int max_field_count = 1;

            public request() : base(max_field_count) { }
            public request(byte[] buffer) : base(max_field_count, buffer) { decode(); }

            protected override void decode()
            {
                int tag = -1;
                while(-1 != (tag = deserialize.read_tag()))
                {
                    switch(tag)
                    {
                        case 0:
                            // voiceid is read as a string, not an integer, so its write call in
                            // encode must stay write_string.
                            voiceid = deserialize.read_string();
                            break;
                        default:
                            deserialize.read_unknow_data();
                            break;
                    }
                }
            }

            public override int encode(SprotoStream stream)
            {
                serialize.open(stream);
                if (has_field.has_field(0))
                {
                    // Writes the string under tag 0 only when the field was set.
                    serialize.write_string(this.voiceid, 0);
                }
                return serialize.close();
            }

            /// <summary>
            /// Null until set or decoded; the setter marks tag 0 present even when assigned null.
            /// </summary>
            private string _voiceid;
            public string voiceid
            {
                get
                {
                    return _voiceid;
                }
                set
                {
                    has_field.set_field(0, true);
                    _voiceid = value;
                }
            }
            public bool HasVoiceid
            {
                get
                {
                    return has_field.has_field(0);
                }
            }
        }
    }
}
