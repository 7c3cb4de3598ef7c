/// <summary>
/// Which lobby red dots are up (MessageTip).
/// </summary>
public class MessageTipModel : BaseModel
{
    public bool PrivateMessageState;
    /// <summary>
    /// Set while the private chat is open, so its red dot stays down.
    /// </summary>
    public bool TmpPrivateStage;
    public bool FriendMessageState;
    public bool MailMessageState;
}
