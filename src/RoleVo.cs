/*
 * Serializable role summary for the main screen: id, career, level, name and star.
 */
using System;
/// <summary>
/// 
/// roleVo对象,主界面要用
/// 
/// </summary>
[Serializable]
public class RoleVo
{
    public int RoleId;
    public int Career;
    public int Level;
    public string RoleName;
    public int Star;
    public RoleVo(){
    }
}
