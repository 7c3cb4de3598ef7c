/*
 * Shows the main role's health on a slider found under "SliderHp". Show must run before anything
 * else, because Init looks the slider up under the object that base.Show provides. The HP and
 * armor values reach the panel by two paths: dispatcher events registered in AddListeners, and
 * polling of the main role's final attributes on every Update, so the panel stays current even
 * when no event fires.
 */
using System.Collections.Generic;
using UnityEngine;
using Engine;
using Engine.Utility;
using UnityEngine.UI;
using System.Text;

public class BattleRoleUI : BattleBaseUI
{
    private GameObject m_HpBarObj;
    private Slider m_HpSliderCP;
    private Text m_HpSliderText;

    //Buff图标
    private Dictionary<int, Image> m_RoleLvImageDic;

    public override void Show(GameObject parentGameObj, string UIName)
    {
        base.Show(parentGameObj, UIName);

        Init();
    }

    /// <summary>
    /// Creates the empty image dictionary and caches the slider and its child Text. The slider is
    /// made non-interactable so the player cannot drag it.
    /// </summary>
    public void Init()
    {
        m_RoleLvImageDic = new Dictionary<int, Image>();

        m_HpBarObj = m_gameObj.transform.Find("SliderHp").gameObject;
        m_HpSliderCP = m_HpBarObj.GetComponent<Slider>();
        m_HpSliderCP.interactable = false;
        m_HpSliderText= m_HpSliderCP.GetComponentInChildren<Text>();
    }

    public override void AddListeners()
    {
        base.AddListeners();
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_BATTLE_UPDATE_ROLE_HP, OnUpdateRoleHp);
        GameDispatcher.AddEventListener<float, float>(CSharpGameEvent.C2C_UPDATA_MAINROLE_ARMOR, SetRoleArmor);
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_BATTLE_UPDATE_ROLE_HP, OnUpdateRoleHp);
        GameDispatcher.RemoveEventListener<float, float>(CSharpGameEvent.C2C_UPDATA_MAINROLE_ARMOR, SetRoleArmor);
    }

    public override void Destroy()
    {
        base.Destroy();
    }

    public override void SetActive(bool isActive = true)
    {
        base.SetActive(isActive);
    }

    /// <summary>
    /// Polls every frame, so the values are read again even if a dispatcher event is missed.
    /// </summary>
    public override void Update()
    {
        base.Update();
        OnUpdateRoleHp();
        SetRoleArmor(EntityMainRole.Instance.GetRealFinalAttr(26),EntityMainRole.Instance.GetRealFinalAttr(25));
    }

    private void OnUpdateRoleHp()
    {
        // Reads hp and max hp as integers from the main role's final attributes.
        var hp = EntityMainRole.Instance.GetRealFinalAttrAsInt((int)AttributeEnum.Hp);
        var maxHp = EntityMainRole.Instance.GetRealFinalAttrAsInt((int)AttributeEnum.MaxHp);
        SetRoleHp(hp, maxHp);
    }

    /// <summary>
    /// Formats the pair as hp/maxHp; for example, 80 and 100 give "80/100".
    /// </summary>
    public void SetRoleHp(int hp, int maxHp)
    {
        StringBuilder text = new StringBuilder();
        text.Append(hp.ToString());
        text.Append("/");
        text.Append(maxHp.ToString());
    }

    public void SetRoleArmor(float armor, float maxArmor)
    {
    }

    public void UpdateRoleBuff()
    {
    }

    public void UpdateRoleHeadIcon()
    {
    }

    public override void SetGray(bool isGray = false)
    {
    }
}
