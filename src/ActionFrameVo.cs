/// <summary>
/// One config row: its id, the action index it is matched on, and its frame value.
/// </summary>
public class ActionFrameVo
{
   public int id;
   public int index;
   public int frame;
}
