/// <summary>
/// Entity type ids: an entity's entityType, the key of EntityManager's creators and pools (0 to
/// 67), and the otype of the server's and the scene config's object lists, e.g. 1 player, 3
/// collect, 4 monster, 11 flag tower, 32 robot, 53 base tower, 54 the local role. The other
/// names are the same ids as files from other versions name them.
/// </summary>
public struct EntityType
{
    public const int EntityType_Player = 1;
    public const int EntityType_DeadPlayer = 2;
    public const int EntityType_Collection = 3;
    public const int EntityType_Monster = 4;
    public const int EntityType_Pet = 5;
    public const int EntityType_Collection_Effect = 6;
    public const int EntityType_Flag = 11;
    public const int EntityType_Block = 12;
    public const int EntityType_Rock = 13;
    public const int EntityType_Trap = 14;
    public const int EntityType_FX_Bomb = 15;
    public const int EntityType_Emoji = 16;
    public const int EntityType_Carrier1 = 20;
    public const int EntityType_CarrierBase = 21;
    public const int EntityType_CarrierEnd = 22;
    public const int EntityType_Robot = 32;
    public const int EntityType_BirthPoint = 40;
    public const int EntityType_PatrolPoint = 41;
    public const int EntityType_GuardPoint = 42;
    public const int EntityType__5v5PlayerBirthPoint = 43;
    public const int Entity_NavPoint = 44;
    public const int EntityType_Summon = 50;
    public const int EntityType_BaseTower = 53;
    public const int EntityType_MainPlayer = 54;
    public const int EntityType_MainRole = EntityType_MainPlayer;
    public const int EntityType_Mines = 57;
    public const int EntityType_Grass = 65;
    public const int EntityType_Grass_AlphaTest = 66;
    public const int EntityType_Grass_Transparent = 67;

    public const int MAINROLE = EntityType_MainRole;
    public const int DUMMY = 55;
    public const int MONSTER = EntityType_Monster;
    public const int Player = EntityType_Player;
    public const int RealPlayer = EntityType_Player;
    public const int Monster = EntityType_Monster;
    /// <summary>
    /// Not an entity's type: AI target priority files bosses under it, apart from other monsters.
    /// </summary>
    public const int MonsterBoss = 7;
    public const int Collect = EntityType_Collection;
    public const int ENTITY_TYPE_PLAYER = EntityType_Player;
    public const int ENTITY_TYPE_WALL = 60;

    /// <summary>
    /// Melee weapon, the default weapon type of an entity.
    /// </summary>
    public const int WEAPON_TYPE_CLUB = 0;
}

public struct ENTITY_TYPE
{
    public const int TYPE_AVATAR = EntityType.EntityType_MainPlayer;   // the local role: the one whose pickups this client asks for
    public const int TYPE_COLLECT = EntityType.EntityType_Collection;
    public const int TYPE_MONSTER = EntityType.EntityType_Monster;
    public const int TYPE_FLAGTOWER = EntityType.EntityType_Flag;
    public const int TYPE_BLOCK = EntityType.EntityType_Block;
    public const int DynamicObject = EntityType.EntityType_Block;
    public const int TYPE_MONSTER_C = EntityType.EntityType_Robot;
    public const int ENTITY_TYPE_NPC = 56;
}

public struct EntityConst
{
    public const int ENTITY_TYPE_ROLE = EntityType.EntityType_Player;
    public const int ENTITY_TYPE_GRASS = EntityType.EntityType_Grass;
    public const int ENTITY_TYPE_PIPELINE = 19;
}

public struct EntityConfig
{
    public const int TYPE_PLAYER = EntityType.EntityType_Player;
    public const int TYPE_COPYPLAYER = EntityType.EntityType_Robot;
    public const int TYPE_MAIN_ROLE = EntityType.EntityType_MainRole;
}

public struct EntityInfo
{
    public const int EntityType_Rock = EntityType.EntityType_Rock;
}

public struct EntityCategory
{
    public const int Player = EntityType.EntityType_Player;
}

public struct SceneObjType
{
    public const int PLAYER = EntityType.EntityType_Player;
    public const int MONSTER = EntityType.EntityType_Monster;
    public const int MAINPLAYER = EntityType.EntityType_MainPlayer;
    public const int MANNEQUIN = EntityType.DUMMY;
}

/// <summary>
/// Object types of the server's object messages.
/// </summary>
public struct entity_type
{
    public const int ET_DROP = EntityType.EntityType_Collection;
}
