/*
 * Defines the request of a load-progress message as a Sproto type with two integer fields:
 * userindex at tag 0 and progress at tag 1. It works like PRankInfo: setters flag presence, decode
 * fills the object from a buffer, and encode writes only the flagged fields.
 */
using Sproto;

namespace SprotoType
{
	public class cs_load_progress
	{
		public class request:SprotoTypeBase 
		{
			private static int max_field_count = 2 ;
			public request() :
				base(max_field_count)
			{}

			public request(byte[] buffer) : 
				base(max_field_count, buffer)
			{ decode (); }

			#region Property
			private long _userindex;
			public long userindex
			{ 
				set
				{
					has_field.set_field (0 , true);
					_userindex  = value;
				} 
				get
				{
					return _userindex;
				} 
			}

			public bool HasUserindex
			{ 
				get
				{ 
					return has_field.has_field (0);
				} 
			}

			private long _progress;
			public long progress
			{ 
				set
				{
					has_field.set_field (1 , true);
					_progress  = value;
				} 
				get
				{
					return _progress;
				} 
			}

			public bool HasProgress
			{ 
				get
				{ 
					return has_field.has_field (1);
				} 
			}

			#endregion


			//decode
			protected override void decode ()
			{
				int tagnumber ;
				// Reads until read_tag returns -1. Any tag other than 0 or 1 is skipped, and a
				// field missing from the buffer stays unflagged.
				while ((tagnumber = deserialize.read_tag ()) != -1) 
				{
					switch (tagnumber) 
					{
						case 0 : //userindex
							this.userindex = deserialize.read_integer ();
							break;
						case 1 : //progress
							this.progress = deserialize.read_integer ();
							break;
						default : deserialize.read_unknow_data ();
							break;
					}
				}
			}

			//encode
			public override int encode (SprotoStream stream)
			{
				serialize.open (stream);
				// Only fields assigned since construction are written, so a request with just
				// progress set leaves out userindex.
				if (has_field.has_field (0))
				{
					serialize.write_integer (this.userindex, 0); //userindex
				}
				if (has_field.has_field (1))
				{
					serialize.write_integer (this.progress, 1); //progress
				}
				return serialize.close ();
			}
		}

	}

}
