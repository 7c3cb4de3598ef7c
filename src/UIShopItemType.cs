/*
 * A category tab label whose toggle and title type ID are set by code.
 */
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;

public class UIShopItemType : MonoBehaviour {

    public Text m_TypeName;
    public Toggle m_Toggle;

    public int titleType;

	public void SetTypeName(string text)
	{
		m_TypeName.text = text;
	}

	public void SetToggleActive(bool active)
	{
		m_Toggle.isOn = active;
	}

	public void SetSpriteDepth(int depth)
	{
	}
}
