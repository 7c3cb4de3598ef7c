/*
 * Defines the request and response message types for a game's match, pick and ready exchange,
 * encoded with the Sproto serializer. Each outer class only groups a nested request class and, for
 * some messages, a response class, all deriving from SprotoTypeBase. Every field is a private
 * backing value behind a property whose setter records presence in the base has_field set, indexed
 * by the private fields enum. That enum value is also the wire tag that encode writes and decode
 * matches. encode writes only the fields marked present, while the byte-array constructor runs
 * decode at once, which sends known tags through the same setters so presence is set. Field names
 * repeat across classes with different tag numbers, so tags must be checked class by class.
 */
using System.Collections.Generic;
using Sproto;

namespace SprotoType
{
    /// <summary>
    /// Holds no state of its own and only groups the request and response classes of this message.
    /// </summary>
    public class cs_pick_role {
        public cs_pick_role() {
        }

        /// <summary>
        /// Carries three integer fields under tags roletype 0, skin 1 and userindex 2.
        /// </summary>
        public class request :SprotoTypeBase{
            /// <summary>
            /// Equals the number of entries in the fields enum and is passed to the base
            /// constructor by both constructors, so adding a field means changing this count and
            /// the enum together.
            /// </summary>
            private static int max_field_count= 3;
            /// <summary>
            /// Each value serves as the index into has_field and as the tag that encode writes and
            /// decode matches, so renumbering an entry changes the bytes on the wire.
            /// </summary>
            private enum fields {
                roletype = 0,
                skin = 1,
                userindex = 2,
            }
	        /// <summary>
	        /// No field is marked present here, so calling encode on a fresh instance writes no
	        /// fields until a setter has run.
	        /// </summary>
	        public request() : base(max_field_count) {

	        }

	        /// <summary>
	        /// Decodes during construction, so when the constructor returns the properties hold the
	        /// decoded values and the Has properties show which tags were in the buffer.
	        /// </summary>
	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            /// <summary>
            /// Stays at the long default of 0 when the tag is absent, so callers should check
            /// HasRoletype instead of testing for 0.
            /// </summary>
            private long _roletype;
            public long roletype {
                get{ return _roletype; }
                // Marks the field present before storing the value, so assigning 0 still counts as
                // present and encode will write it; no code path here clears the flag again.
                set {
                    base.has_field.set_field((int)fields.roletype,true);
                    _roletype = value;
                }    
            }
            /// <summary>
            /// 判断 roletype 字段是否有效
            /// </summary>            
            public bool HasRoletype {
                get{
                    return base.has_field.has_field((int)fields.roletype);
                }    
            }
            private long _skin;
            public long skin {
                get{ return _skin; }
                set {
                    base.has_field.set_field((int)fields.skin,true);
                    _skin = value;
                }    
            }
            /// <summary>
            /// 判断 skin 字段是否有效
            /// </summary>            
            public bool HasSkin {
                get{
                    return base.has_field.has_field((int)fields.skin);
                }    
            }
            private long _userindex;
            public long userindex {
                get{ return _userindex; }
                set {
                    base.has_field.set_field((int)fields.userindex,true);
                    _userindex = value;
                }    
            }
            /// <summary>
            /// 判断 userindex 字段是否有效
            /// </summary>            
            public bool HasUserindex {
                get{
                    return base.has_field.has_field((int)fields.userindex);
                }    
            }
		
	        /// <summary>
	        /// Reads tags until read_tag returns -1 and reads one integer for each known tag
	        /// through its setter, which also marks it present. For example, a buffer holding only
	        /// tags 0 and 2 sets roletype and userindex and leaves HasSkin false.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.roletype:
					    this.roletype = this.deserialize.read_integer();
					    break;
				    case (int)fields.skin:
					    this.skin = this.deserialize.read_integer();
					    break;
				    case (int)fields.userindex:
					    this.userindex = this.deserialize.read_integer();
					    break;
				    // Consumes the value of a tag this class does not know, so the next read_tag
				    // starts at the following field and buffers carrying extra fields still
				    // decode.
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// Opens the serializer on the stream, writes only the present fields in ascending tag
            /// order and returns whatever close returns. For example, with only skin assigned, one
            /// integer field is written under tag 1.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.roletype)) {
                    this.serialize.write_integer(this.roletype, (int)fields.roletype);
                }
                if (base.has_field.has_field((int)fields.skin)) {
                    this.serialize.write_integer(this.skin, (int)fields.skin);
                }
                if (base.has_field.has_field((int)fields.userindex)) {
                    this.serialize.write_integer(this.userindex, (int)fields.userindex);
                }
                return this.serialize.close();
            }
        }

        /// <summary>
        /// Carries one integer field, code, under tag 0.
        /// </summary>
        public class response :SprotoTypeBase{
            private static int max_field_count= 1;
            private enum fields {
                code = 0,
            }
	        /// <summary>
	        /// Leaves code unmarked, so it reads 0 and HasCode is false until the setter runs.
	        /// </summary>
	        public response() : base(max_field_count) {

	        }

	        public response(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            private long _code;
            public long code {
                get{ return _code; }
                set {
                    // Any assignment, including 0, marks code present.
                    base.has_field.set_field((int)fields.code,true);
                    _code = value;
                }    
            }
            /// <summary>
            /// 判断 code 字段是否有效
            /// </summary>            
            public bool HasCode {
                get{
                    return base.has_field.has_field((int)fields.code);
                }    
            }
		
	        /// <summary>
	        /// An empty buffer ends the loop at once, leaving HasCode false.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.code:
					    this.code = this.deserialize.read_integer();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// With code never assigned, nothing is written between open and close.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.code)) {
                    this.serialize.write_integer(this.code, (int)fields.code);
                }
                return this.serialize.close();
            }
        }
    }
}


namespace SprotoType
{
    /// <summary>
    /// Groups the request and response of this message, with the same shape as cs_pick_role but
    /// different field names.
    /// </summary>
    public class cs_pick_weapon {
        public cs_pick_weapon() {
        }

        /// <summary>
        /// Tags are proto_id 0, skin_id 1 and userindex 2; userindex has tag 2 here but tag 0 in
        /// sc_user_pick_weapon.
        /// </summary>
        public class request :SprotoTypeBase{
            private static int max_field_count= 3;
            private enum fields {
                proto_id = 0,
                skin_id = 1,
                userindex = 2,
            }
	        public request() : base(max_field_count) {

	        }

	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            private long _proto_id;
            public long proto_id {
                get{ return _proto_id; }
                set {
                    // Marks proto_id present before storing it, so a value of 0 is still encoded.
                    base.has_field.set_field((int)fields.proto_id,true);
                    _proto_id = value;
                }    
            }
            /// <summary>
            /// 判断 proto_id 字段是否有效
            /// </summary>            
            public bool HasProto_id {
                get{
                    return base.has_field.has_field((int)fields.proto_id);
                }    
            }
            private long _skin_id;
            public long skin_id {
                get{ return _skin_id; }
                set {
                    base.has_field.set_field((int)fields.skin_id,true);
                    _skin_id = value;
                }    
            }
            /// <summary>
            /// 判断 skin_id 字段是否有效
            /// </summary>            
            public bool HasSkin_id {
                get{
                    return base.has_field.has_field((int)fields.skin_id);
                }    
            }
            private long _userindex;
            public long userindex {
                get{ return _userindex; }
                set {
                    base.has_field.set_field((int)fields.userindex,true);
                    _userindex = value;
                }    
            }
            /// <summary>
            /// 判断 userindex 字段是否有效
            /// </summary>            
            public bool HasUserindex {
                get{
                    return base.has_field.has_field((int)fields.userindex);
                }    
            }
		
	        /// <summary>
	        /// Fills fields by tag through the setters, so presence reflects exactly the tags
	        /// found; unknown tags are skipped by the default branch.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.proto_id:
					    this.proto_id = this.deserialize.read_integer();
					    break;
				    case (int)fields.skin_id:
					    this.skin_id = this.deserialize.read_integer();
					    break;
				    case (int)fields.userindex:
					    this.userindex = this.deserialize.read_integer();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// Writes present fields in tag order 0, 1, 2; any unset field is left out entirely,
            /// not written as 0.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.proto_id)) {
                    this.serialize.write_integer(this.proto_id, (int)fields.proto_id);
                }
                if (base.has_field.has_field((int)fields.skin_id)) {
                    this.serialize.write_integer(this.skin_id, (int)fields.skin_id);
                }
                if (base.has_field.has_field((int)fields.userindex)) {
                    this.serialize.write_integer(this.userindex, (int)fields.userindex);
                }
                return this.serialize.close();
            }
        }

        /// <summary>
        /// Same layout as the cs_pick_role response: one integer code under tag 0.
        /// </summary>
        public class response :SprotoTypeBase{
            private static int max_field_count= 1;
            private enum fields {
                code = 0,
            }
	        public response() : base(max_field_count) {

	        }

	        public response(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            private long _code;
            public long code {
                get{ return _code; }
                set {
                    base.has_field.set_field((int)fields.code,true);
                    _code = value;
                }    
            }
            /// <summary>
            /// 判断 code 字段是否有效
            /// </summary>            
            public bool HasCode {
                get{
                    return base.has_field.has_field((int)fields.code);
                }    
            }
		
	        /// <summary>
	        /// Only tag 0 is read as an integer; any other tag is consumed and dropped.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.code:
					    this.code = this.deserialize.read_integer();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// Writes code only if it was assigned or decoded.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.code)) {
                    this.serialize.write_integer(this.code, (int)fields.code);
                }
                return this.serialize.close();
            }
        }
    }
}


namespace SprotoType
{
    /// <summary>
    /// Has a request class only; no response type is declared for this message.
    /// </summary>
    public class cs_ready {
        public cs_ready() {
        }

        /// <summary>
        /// One integer field, userindex, under tag 0.
        /// </summary>
        public class request :SprotoTypeBase{
            private static int max_field_count= 1;
            private enum fields {
                userindex = 0,
            }
	        public request() : base(max_field_count) {

	        }

	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            private long _userindex;
            public long userindex {
                get{ return _userindex; }
                set {
                    base.has_field.set_field((int)fields.userindex,true);
                    _userindex = value;
                }    
            }
            /// <summary>
            /// 判断 userindex 字段是否有效
            /// </summary>            
            public bool HasUserindex {
                get{
                    return base.has_field.has_field((int)fields.userindex);
                }    
            }
		
	        /// <summary>
	        /// A buffer without tag 0 leaves userindex at 0 with HasUserindex false.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.userindex:
					    this.userindex = this.deserialize.read_integer();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// Produces an object with no fields when userindex was never set.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.userindex)) {
                    this.serialize.write_integer(this.userindex, (int)fields.userindex);
                }
                return this.serialize.close();
            }
        }

    }
}


namespace SprotoType
{
    /// <summary>
    /// Has a request class only, carrying userindex under tag 0 and progress under tag 1.
    /// </summary>
    public class sc_load_progress {
        public sc_load_progress() {
        }

        public class request :SprotoTypeBase{
            private static int max_field_count= 2;
            private enum fields {
                userindex = 0,
                progress = 1,
            }
	        public request() : base(max_field_count) {

	        }

	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            private long _userindex;
            public long userindex {
                get{ return _userindex; }
                set {
                    base.has_field.set_field((int)fields.userindex,true);
                    _userindex = value;
                }    
            }
            /// <summary>
            /// 判断 userindex 字段是否有效
            /// </summary>            
            public bool HasUserindex {
                get{
                    return base.has_field.has_field((int)fields.userindex);
                }    
            }
            /// <summary>
            /// Stored as a plain long with no range check here, so any decoded or assigned value is
            /// kept as it is.
            /// </summary>
            private long _progress;
            public long progress {
                get{ return _progress; }
                set {
                    base.has_field.set_field((int)fields.progress,true);
                    _progress = value;
                }    
            }
            /// <summary>
            /// 判断 progress 字段是否有效
            /// </summary>            
            public bool HasProgress {
                get{
                    return base.has_field.has_field((int)fields.progress);
                }    
            }
		
	        /// <summary>
	        /// Tags may arrive in any order; each known one is routed by its value, not by its
	        /// position.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.userindex:
					    this.userindex = this.deserialize.read_integer();
					    break;
				    case (int)fields.progress:
					    this.progress = this.deserialize.read_integer();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// Writes userindex before progress, following ascending tag order, and skips either
            /// one that is absent.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.userindex)) {
                    this.serialize.write_integer(this.userindex, (int)fields.userindex);
                }
                if (base.has_field.has_field((int)fields.progress)) {
                    this.serialize.write_integer(this.progress, (int)fields.progress);
                }
                return this.serialize.close();
            }
        }

    }
}


namespace SprotoType
{
    /// <summary>
    /// Groups a request that carries no fields at all.
    /// </summary>
    public class sc_match_timeout {
        public sc_match_timeout() {
        }

        public class request :SprotoTypeBase{
            /// <summary>
            /// Zero, because this request declares no fields enum and no properties.
            /// </summary>
            private static int max_field_count= 0;
	        public request() : base(max_field_count) {

	        }

	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
	        /// <summary>
	        /// Every tag falls to the default branch, so all data in the buffer is read past and
	        /// discarded.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// Writes nothing between open and close, so the result is whatever close produces for
            /// an object with no fields.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                return this.serialize.close();
            }
        }

    }
}


namespace SprotoType
{
    /// <summary>
    /// Groups a request that carries one nested UserMatch object.
    /// </summary>
    public class sc_match_user {
        public sc_match_user() {
        }

        public class request :SprotoTypeBase{
            private static int max_field_count= 1;
            private enum fields {
                /// <summary>
                /// The nested object is stored under tag 0.
                /// </summary>
                user = 0,
            }
	        public request() : base(max_field_count) {

	        }

	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            /// <summary>
            /// A reference that stays null until it is assigned or decoded.
            /// </summary>
            private UserMatch _user;
            public UserMatch user {
                get{ return _user; }
                // Marks the field present for any assigned value, a null reference included.
                set {
                    base.has_field.set_field((int)fields.user,true);
                    _user = value;
                }    
            }
            /// <summary>
            /// 判断 user 字段是否有效
            /// </summary>            
            public bool HasUser {
                get{
                    return base.has_field.has_field((int)fields.user);
                }    
            }
		
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.user:
					    // Builds a new UserMatch from the field's data and replaces any earlier
					    // reference.
					    this.user = this.deserialize.read_obj<UserMatch>();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.user)) {
                    // Passes the nested object to the serializer under tag 0, and only when it was
                    // marked present.
                    this.serialize.write_obj(this.user, (int)fields.user);
                }
                return this.serialize.close();
            }
        }

    }
}


namespace SprotoType
{
    /// <summary>
    /// Groups a request that carries a list of PRankInfo entries.
    /// </summary>
    public class sc_rank_result {
        public sc_rank_result() {
        }

        public class request :SprotoTypeBase{
            private static int max_field_count= 1;
            private enum fields {
                rankList = 0,
            }
	        public request() : base(max_field_count) {

	        }

	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            /// <summary>
            /// The setter stores the list reference it is given, so later changes to that list are
            /// seen by a following encode.
            /// </summary>
            private List<PRankInfo> _rankList;
            public List<PRankInfo> rankList {
                get{ return _rankList; }
                set {
                    // Assigning the list marks it present whether or not it has entries.
                    base.has_field.set_field((int)fields.rankList,true);
                    _rankList = value;
                }    
            }
            /// <summary>
            /// 判断 rankList 字段是否有效
            /// </summary>            
            public bool HasRankList {
                get{
                    return base.has_field.has_field((int)fields.rankList);
                }    
            }
		
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.rankList:
					    // Replaces the whole list with a newly read one instead of appending to an
					    // existing list.
					    this.rankList = this.deserialize.read_obj_list<PRankInfo>();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.rankList)) {
                    // Uses the write_obj overload that accepts the list, under tag 0.
                    this.serialize.write_obj(this.rankList, (int)fields.rankList);
                }
                return this.serialize.close();
            }
        }

    }
}


namespace SprotoType
{
    /// <summary>
    /// Same single-field layout as the cs_ready request: userindex under tag 0.
    /// </summary>
    public class sc_ready {
        public sc_ready() {
        }

        public class request :SprotoTypeBase{
            private static int max_field_count= 1;
            private enum fields {
                userindex = 0,
            }
	        public request() : base(max_field_count) {

	        }

	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            private long _userindex;
            public long userindex {
                get{ return _userindex; }
                set {
                    base.has_field.set_field((int)fields.userindex,true);
                    _userindex = value;
                }    
            }
            /// <summary>
            /// 判断 userindex 字段是否有效
            /// </summary>            
            public bool HasUserindex {
                get{
                    return base.has_field.has_field((int)fields.userindex);
                }    
            }
		
	        /// <summary>
	        /// Only tag 0 is kept; any other tag is consumed and ignored.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.userindex:
					    this.userindex = this.deserialize.read_integer();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// Writes userindex only when it is present.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.userindex)) {
                    this.serialize.write_integer(this.userindex, (int)fields.userindex);
                }
                return this.serialize.close();
            }
        }
    }
}


namespace SprotoType
{
    /// <summary>
    /// Groups a request that carries userindex, proto_id and skin_id.
    /// </summary>
    public class sc_user_pick_weapon {
        public sc_user_pick_weapon() {
        }

        public class request :SprotoTypeBase{
            private static int max_field_count= 3;
            /// <summary>
            /// Tag order here is userindex 0, proto_id 1, skin_id 2, which differs from
            /// cs_pick_weapon, so values cannot be copied between the two messages by tag.
            /// </summary>
            private enum fields {
                userindex = 0,
                proto_id = 1,
                skin_id = 2,
            }
	        public request() : base(max_field_count) {

	        }

	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            private long _userindex;
            public long userindex {
                get{ return _userindex; }
                set {
                    base.has_field.set_field((int)fields.userindex,true);
                    _userindex = value;
                }    
            }
            /// <summary>
            /// 判断 userindex 字段是否有效
            /// </summary>            
            public bool HasUserindex {
                get{
                    return base.has_field.has_field((int)fields.userindex);
                }    
            }
            private long _proto_id;
            public long proto_id {
                get{ return _proto_id; }
                set {
                    base.has_field.set_field((int)fields.proto_id,true);
                    _proto_id = value;
                }    
            }
            /// <summary>
            /// 判断 proto_id 字段是否有效
            /// </summary>            
            public bool HasProto_id {
                get{
                    return base.has_field.has_field((int)fields.proto_id);
                }    
            }
            private long _skin_id;
            public long skin_id {
                get{ return _skin_id; }
                set {
                    base.has_field.set_field((int)fields.skin_id,true);
                    _skin_id = value;
                }    
            }
            /// <summary>
            /// 判断 skin_id 字段是否有效
            /// </summary>            
            public bool HasSkin_id {
                get{
                    return base.has_field.has_field((int)fields.skin_id);
                }    
            }
		
	        /// <summary>
	        /// Dispatches on this class's own tag numbers; a buffer encoded as cs_pick_weapon would
	        /// put proto_id into userindex.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.userindex:
					    this.userindex = this.deserialize.read_integer();
					    break;
				    case (int)fields.proto_id:
					    this.proto_id = this.deserialize.read_integer();
					    break;
				    case (int)fields.skin_id:
					    this.skin_id = this.deserialize.read_integer();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// Writes present fields in tag order: userindex, then proto_id, then skin_id.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.userindex)) {
                    this.serialize.write_integer(this.userindex, (int)fields.userindex);
                }
                if (base.has_field.has_field((int)fields.proto_id)) {
                    this.serialize.write_integer(this.proto_id, (int)fields.proto_id);
                }
                if (base.has_field.has_field((int)fields.skin_id)) {
                    this.serialize.write_integer(this.skin_id, (int)fields.skin_id);
                }
                return this.serialize.close();
            }
        }
    }
}


namespace SprotoType
{
    /// <summary>
    /// Groups a request that carries userindex, roletype and skin.
    /// </summary>
    public class sc_user_role {
        public sc_user_role() {
        }

        public class request :SprotoTypeBase{
            private static int max_field_count= 3;
            /// <summary>
            /// Tags are userindex 0, roletype 1 and skin 2, a different order from cs_pick_role,
            /// where roletype is 0 and userindex is 2.
            /// </summary>
            private enum fields {
                userindex = 0,
                roletype = 1,
                skin = 2,
            }
	        public request() : base(max_field_count) {

	        }

	        public request(byte[] buffer) : base(max_field_count, buffer) {
		        this.decode ();
	        }
		    
            private long _userindex;
            public long userindex {
                get{ return _userindex; }
                set {
                    base.has_field.set_field((int)fields.userindex,true);
                    _userindex = value;
                }    
            }
            /// <summary>
            /// 判断 userindex 字段是否有效
            /// </summary>            
            public bool HasUserindex {
                get{
                    return base.has_field.has_field((int)fields.userindex);
                }    
            }
            private long _roletype;
            public long roletype {
                get{ return _roletype; }
                set {
                    base.has_field.set_field((int)fields.roletype,true);
                    _roletype = value;
                }    
            }
            /// <summary>
            /// 判断 roletype 字段是否有效
            /// </summary>            
            public bool HasRoletype {
                get{
                    return base.has_field.has_field((int)fields.roletype);
                }    
            }
            private long _skin;
            public long skin {
                get{ return _skin; }
                set {
                    base.has_field.set_field((int)fields.skin,true);
                    _skin = value;
                }    
            }
            /// <summary>
            /// 判断 skin 字段是否有效
            /// </summary>            
            public bool HasSkin {
                get{
                    return base.has_field.has_field((int)fields.skin);
                }    
            }
		
	        /// <summary>
	        /// Each known tag sets its property through the setter; any tag outside 0 to 2 is
	        /// skipped.
	        /// </summary>
	        protected override void decode () {
			    int tag = -1;
			    while (-1 != (tag = this.deserialize.read_tag ())) {
				    switch (tag) {
				    case (int)fields.userindex:
					    this.userindex = this.deserialize.read_integer();
					    break;
				    case (int)fields.roletype:
					    this.roletype = this.deserialize.read_integer();
					    break;
				    case (int)fields.skin:
					    this.skin = this.deserialize.read_integer();
					    break;
				    default:
						this.deserialize.read_unknow_data ();
						break;
                    }
			    }
            }
            /// <summary>
            /// Leaves out each unset field, so a message with only roletype set holds a single
            /// integer under tag 1.
            /// </summary>
            public override int encode(SprotoStream stream) {
                this.serialize.open(stream);
                if (base.has_field.has_field((int)fields.userindex)) {
                    this.serialize.write_integer(this.userindex, (int)fields.userindex);
                }
                if (base.has_field.has_field((int)fields.roletype)) {
                    this.serialize.write_integer(this.roletype, (int)fields.roletype);
                }
                if (base.has_field.has_field((int)fields.skin)) {
                    this.serialize.write_integer(this.skin, (int)fields.skin);
                }
                return this.serialize.close();
            }
        }
    }
}
