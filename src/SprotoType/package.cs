using Sproto;

namespace SprotoType
{
	/// <summary>
	/// The header in front of every battle message: type is the protocol tag of a request (absent in a
	/// reply), session pairs a request with its reply (absent when no reply is wanted).
	/// </summary>
	public class package:SprotoTypeBase
	{
		static int max_field_count = 2;

		public package():base(max_field_count)
		{}

		public package(byte[] buffer):base(max_field_count, buffer) 
		{
			decode ();
		}

		private long _type;
		public long type {
			set {
				base.has_field.set_field (0, true);
				_type = value;
			}
			get {
				return _type;
			}
		}
		public bool HasType {
			get {
				return base.has_field.has_field (0);
			}
		}
		private long _session;
		public long session {
			set {
				base.has_field.set_field (1, true);
				_session = value;
			}
			get {
				return _session;
			}
		}
		public bool HasSession {
			get {
				return base.has_field.has_field (1);
			}
		}
		
		override protected void decode ()
		{
			int tag = -1;
			while (-1 != (tag = deserialize.read_tag ())) {
				switch (tag) {
				case 0:
					this.type = this.deserialize.read_integer ();
					break;
				case 1:
					this.session = this.deserialize.read_integer ();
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
				this.serialize.write_integer (this.type, 0);
			}
			if (base.has_field.has_field (1)) {
				this.serialize.write_integer (this.session, 1);
			}
			return this.serialize.close ();
		}
	}
}
