/// <summary>
/// Kinds of text with their own colour (ColorManager.GetWordColorOutColor).
/// </summary>
public enum WordColorOutColor
{
    WORLD_CONTENT,
    TEAM_CONTENT,
    GUILD_CONTENT,
    MY_TEAM_CONTENT,
    SYSTEM_CONTENT,
    HYPER_LINK,
    CHAT_EDIT,
    COMMON_WORD,
    SYS_BROADCAST,
    INVITE_INFO,
    GUILD_NAME,
    NPC_NAME,
    ITEM_DESC,
    CHAT_PLAYER_NAME,
}
