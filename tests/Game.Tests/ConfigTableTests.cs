/*
 * Reads game tables through DataEntry's models without calling Play.Start: JSON tables, text
 * tables, binary tables, a lookup into an empty map, and tables that are not shipped.
 */
using Xunit;

public class ConfigTableTests
{
    [Fact]
    public void AJsonTableIsReadThroughDataEntry()
    {
        Assert.Equal("名字不能为空", DataEntry.localizationModel.GetConfigByID(1053).desc);
        Assert.Equal(1401, DataEntry.buffModel.GetConfig(1001).buffEffectId);
    }

    [Fact]
    public void ATextTableIsReadThroughDataEntry()
    {
        Assert.Equal(7101, DataEntry.gunModel.GetGunVo(1).skillId);
        Assert.Equal(20202, DataEntry.weaponModel.GetWeaponSpreadSkill(202, 2));
    }

    [Fact]
    public void ASkillLevelEffectNoTableHoldsIsNotFound()
    {
        // No table ships the skill level effects: the model's map is there and empty, so the lookup finds nothing.
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => DataEntry.skillRoleModel.GetSkillLvEffectVo(6102, 1));
    }

    [Fact]
    public void TheBinaryTablesAreReadThroughDataEntry()
    {
        Assert.Equal(20201, DataEntry.skillsModel.GetSkillInfo(20201).id);
        // An unknown skill id returns null, whereas the skill level effect lookup above throws.
        Assert.Null(DataEntry.skillsModel.GetSkillInfo(99999));
        Assert.Equal(1010, DataEntry.avatarModel.GetPlayerDefaultAvatar(1));
    }

    [Fact]
    public void ATableThatIsNotShippedReadsAsNothing()
    {
        // A missing table returns null from both readers instead of throwing.
        Assert.Null(JSONReader.ReadConfigs<int, LocalizationVo>("no_such_table", "missing"));
        Assert.Null(Engine.DataManager.Instance.GetBytes("no_such_table"));
    }
}
