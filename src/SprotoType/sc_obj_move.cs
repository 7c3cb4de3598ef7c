//  auto gen, don't edit  
using Sproto;
namespace SprotoType
{
	///<summary>
	///scene protocol  
	///sc_obj_move  
	///</summary>
	public class sc_obj_move
	{
	
		///<summary>
		///object = 34  
		///object move  
		///long moveDircX object 目标点 x坐标  
		///long moveDircZ object 目标点 y坐标  
		///Position pos 	移动开始点的坐标  
		///long tick 移动开始的时间  
		///long index 开始移动的对象索引  
		///</summary>
		public class request : SprotoTypeBase
		{
			/// <summary>
			/// Carries a movement message of six tagged fields, five integers and one nested
			/// Position, and converts it to and from Sproto bytes. Each setter marks its tag in
			/// has_field, and encode writes only marked tags, in order 0 to 5. The buffer
			/// constructor calls decode, so the properties are filled on return. Coordinates, tick
			/// and rotation are all longs, passed through without scaling or conversion in this
			/// class.
			/// </summary>
			private static int max_field_count = 6;
			public request() : base(max_field_count)
			{}
			public request(byte[] buffer) : base(max_field_count, buffer)
			{
				decode ();
			}
			
			/// <summary>
			/// moveDircX and moveDircZ are tags 0 and 1. An absent one reads as 0, which only its
			/// Has property can tell apart from a real 0.
			/// </summary>
			private long _moveDircX;
			public long moveDircX
			{
				get { return _moveDircX; }
				set
				{
					has_field.set_field (0, true);
					_moveDircX = value;
				}
			}	
			public bool HasMoveDircX
			{
				get { return has_field.has_field(0); }
			}
			
			private long _moveDircZ;
			public long moveDircZ
			{
				get { return _moveDircZ; }
				set
				{
					has_field.set_field (1, true);
					_moveDircZ = value;
				}
			}	
			public bool HasMoveDircZ
			{
				get { return has_field.has_field(1); }
			}
			
			/// <summary>
			/// pos is a nested Position record, read with read_obj and written with write_obj. It
			/// stays null when tag 2 is not received.
			/// </summary>
			private Position _pos;
			public Position pos
			{
				get { return _pos; }
				set
				{
					has_field.set_field (2, true);
					_pos = value;
				}
			}	
			public bool HasPos
			{
				get { return has_field.has_field(2); }
			}
			
			private long _tick;
			public long tick
			{
				get { return _tick; }
				set
				{
					has_field.set_field (3, true);
					_tick = value;
				}
			}	
			public bool HasTick
			{
				get { return has_field.has_field(3); }
			}
			
			private long _index;
			public long index
			{
				get { return _index; }
				set
				{
					has_field.set_field (4, true);
					_index = value;
				}
			}	
			public bool HasIndex
			{
				get { return has_field.has_field(4); }
			}
			
			/// <summary>
			/// rotation is tag 5, the last tag, and max_field_count 6 covers tags 0 to 5.
			/// </summary>
			private long _rotation;
			public long rotation
			{
				get { return _rotation; }
				set
				{
					has_field.set_field (5, true);
					_rotation = value;
				}
			}	
			public bool HasRotation
			{
				get { return has_field.has_field(5); }
			}	
			#region Protocol interface
			protected override void decode ()
			{
				int tag = -1;
				// Loops until read_tag returns -1. Tags beyond 5 are consumed by read_unknow_data,
				// so a sender with extra tags still decodes.
				while (-1 != (tag = deserialize.read_tag ()))
				{
				switch (tag)
				{
					case 0:
						this.moveDircX = deserialize.read_integer();
						break;
					case 1:
						this.moveDircZ = deserialize.read_integer();
						break;
					case 2:
						this.pos = deserialize.read_obj<Position>();
						break;
					case 3:
						this.tick = deserialize.read_integer();
						break;
					case 4:
						this.index = deserialize.read_integer();
						break;
					case 5:
						this.rotation = deserialize.read_integer();
						break;
					default:
						deserialize.read_unknow_data ();
						break;
				}
				}
			}
			public override int encode (SprotoStream stream)
			{
				// Example: setting index, pos and tick writes tags 4, 2 and 3 in that tag order.
				// The direction and rotation tags are left out.
				this.serialize.open (stream);
				
				if (this.has_field.has_field (0)) {
					this.serialize.write_integer (this.moveDircX, 0);
				}
				
				if (this.has_field.has_field (1)) {
					this.serialize.write_integer (this.moveDircZ, 1);
				}
				
				if (this.has_field.has_field (2)) {
					this.serialize.write_obj (this.pos, 2);
				}
				
				if (this.has_field.has_field (3)) {
					this.serialize.write_integer (this.tick, 3);
				}
				
				if (this.has_field.has_field (4)) {
					this.serialize.write_integer (this.index, 4);
				}
				
				if (this.has_field.has_field (5)) {
					this.serialize.write_integer (this.rotation, 5);
				}
				
				return this.serialize.close ();
			}
			#endregion
		}
	}
}
