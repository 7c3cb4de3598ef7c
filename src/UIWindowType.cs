/// <summary>
/// Ids of the Lua windows C# asks Lua to show (CSharpGameEvent.C2L_WINDOW_EVENT_SHOW_WINDOW).
/// </summary>
public enum UIWindowType
{
    MailList = 1,
}
