/// <summary>
/// The rank boards, as GetRankInfo asks for them and the reply's rankID names them
/// (RankModel: 1001 to 1004 fill m_list1 to m_list4).
/// </summary>
public enum RANK_SORT_TYPE
{
    RANK_SORT_DAY = 1001,
    RANK_SORT_HISTORY = 1002,
    RANK_SORT_CUP = 1003,
    RANK_SORT_FANS = 1004,
}
