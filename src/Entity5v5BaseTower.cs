/// <summary>
/// A team's base tower in the 5v5 resource war. Its model is the prefab of its monster proto; a
/// tower whose proto has no config keeps its placeholder model.
/// </summary>
public class Entity5v5BaseTower : EntityBase
{
    public Entity5v5BaseTower(int gid)
    {
        m_gid = gid;
        m_entityType = EntityType.EntityType_BaseTower;
    }

    public static EntityBase Creator(int gid)
    {
        return new Entity5v5BaseTower(gid);
    }

    /// <summary>
    /// Needs BornPos set first: the placeholder model is made there.
    /// </summary>
    public void UpdateDataModel(int protoId)
    {
        m_protoId = protoId;
        MonsterProtoVo vo = DataEntry.monsterModel.GetMonsterProtoVo(protoId);
        m_prefabId = vo != null ? vo.prefabid : 0;
        CreateDefaultModel();
        if (m_prefabId > 0)
        {
            LoadRes();
        }
    }
}
