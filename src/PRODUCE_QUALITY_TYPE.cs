/// <summary>
/// Item quality steps, white to yellow, with the part-way steps between two colours (ColorManager).
/// </summary>
public enum PRODUCE_QUALITY_TYPE
{
    PQT_WHITE = 0,
    PQT_WHITE_AND_GREEN_1,
    PQT_GREEN,
    PQT_GREEN_AND_BLUE_1,
    PQT_GREEN_AND_BLUE_2,
    PQT_GREEN_AND_BLUE_3,
    PQT_BLUE,
    PQT_BLUE_AND_PURPLE_1,
    PQT_BLUE_AND_PURPLE_2,
    PQT_BLUE_AND_PURPLE_3,
    PQT_PURPLE,
    PQT_PURPLE_AND_YELLOW_1,
    PQT_PURPLE_AND_YELLOW_2,
    PQT_PURPLE_AND_YELLOW_3,
    PQT_YELLOW,
}
