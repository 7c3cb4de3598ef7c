//  auto gen, don't edit  
using Sproto;
using System.Collections.Generic;
namespace SprotoType
{
	///<summary>
	///scene protocol  
	///
	///sc_make_robot  
	///</summary>
	public class sc_make_robot
	{
	
		///<summary>
		///object = 10  
		///  
		///请求结果  
		///</summary>
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// Carries one list of Robot records and converts it to and from Sproto bytes. The
			/// outer request has a single tag 0 holding the list, written with write_obj and read
			/// back with read_obj_list. Each Robot encodes its own string and two integers.
			/// Presence works per tag: a setter marks the tag in has_field and encode writes only
			/// marked tags, so a request whose robots was never set encodes no fields.
			/// </summary>
			private static int max_field_count = 1;
			public request() : base(max_field_count)
			{}
			public request(byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}
			
			/// <summary>
			/// Setting robots, even to an empty list, marks tag 0 present.
			/// </summary>
			private List<Robot> _robots;
			public List<Robot> robots
			{
				get { return _robots; }
				set
				{
					has_field.set_field (0, true);
					_robots = value;
				}
			}	
			public bool HasRobots
			{
				get { return has_field.has_field(0); }
			}	
			#region Protocol interface
			protected override void decode ()
			{
				int tag = -1;
				// Reads tags until read_tag returns -1 and skips unknown ones. robots stays null
				// if tag 0 never arrives.
				while (-1 != (tag = deserialize.read_tag ()))
				{
				switch (tag)
				{
					case 0:
						this.robots = deserialize.read_obj_list<Robot>();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
				}
				}
			}
			public override int encode (SprotoStream stream)
			{
				this.serialize.open (stream);
				
				if (this.has_field.has_field (0)) {
					this.serialize.write_obj<Robot>(this.robots, 0);
				}
				
				return this.serialize.close ();
			}
			#endregion
		
			/// <summary>
			/// One robot entry with tags 0 to 2, encoded and decoded as an element of the robots
			/// list.
			/// </summary>
			public class Robot : SprotoTypeBase
			{
				private static int max_field_count = 3;
				public Robot() : base(max_field_count)
				{}
				public Robot(byte[] buffer) : base(max_field_count, buffer)
				{
					decode ();
				}
				
				/// <summary>
				/// userid is the only string field here, so it goes through read_string and
				/// write_string rather than the integer calls.
				/// </summary>
				private string _userid;
				public string userid
				{
					get { return _userid; }
					set
					{
						has_field.set_field (0, true);
						_userid = value;
					}
				}	
				public bool HasUserid
				{
					get { return has_field.has_field(0); }
				}
				
				private long _proto;
				public long proto
				{
					get { return _proto; }
					set
					{
						has_field.set_field (1, true);
						_proto = value;
					}
				}	
				public bool HasProto
				{
					get { return has_field.has_field(1); }
				}
				
				private long _ai_degree;
				public long ai_degree
				{
					get { return _ai_degree; }
					set
					{
						has_field.set_field (2, true);
						_ai_degree = value;
					}
				}	
				public bool HasAi_degree
				{
					get { return has_field.has_field(2); }
				}	
				#region Protocol interface
				protected override void decode ()
				{
					int tag = -1;
					while (-1 != (tag = deserialize.read_tag ()))
					{
					switch (tag)
					{
						case 0:
							this.userid = deserialize.read_string();
							break;
						case 1:
							this.proto = deserialize.read_integer();
							break;
						case 2:
							this.ai_degree = deserialize.read_integer();
							break;
						default:
							deserialize.read_unknow_data ();
							break;
					}
					}
				}
				public override int encode (SprotoStream stream)
				{
					// Example: a Robot with userid and ai_degree set writes tags 0 and 2. The
					// receiver then sees HasProto false and proto 0.
					this.serialize.open (stream);
					
					if (this.has_field.has_field (0)) {
						this.serialize.write_string (this.userid, 0);
					}
					
					if (this.has_field.has_field (1)) {
						this.serialize.write_integer (this.proto, 1);
					}
					
					if (this.has_field.has_field (2)) {
						this.serialize.write_integer (this.ai_degree, 2);
					}
					
					return this.serialize.close ();
				}
				#endregion
			}
		}
	}
}
