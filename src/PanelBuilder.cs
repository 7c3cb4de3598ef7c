/*
 * Builds a UI panel on Awake. It scales the Canvas to the screen, then parses the JSON held by the
 * first child's MiniJsonBridge and hands the child and the parsed data to the registered
 * "Container" builder.
 */
using UnityEngine;
using Game.UI.Builder;
using LitJson;

public class PanelBuilder : MonoBehaviour
{
	
	private const string MINI_JSON_PATH = "GUI/Json/";
	public const int PANEL_WIDTH = 1280;
	public const int PANEL_HEIGHT = 720;
	
	public PanelBuilder()
	{

	}
	
	protected void Awake()
	{
		//根据屏幕像素动态修正Canvas的比例
		GetComponent<Canvas>().scaleFactor = this.CalculateCanvasScaleFactor();
		
		int delimiterIndex = this.name.IndexOf("_");
		string fileName = this.name.Substring(delimiterIndex+1, this.name.Length - delimiterIndex -1);
		GameObject miniJsonGo = this.transform.GetChild(0).gameObject;
		JsonData jd = JsonMapper.ToObject(miniJsonGo.GetComponent<MiniJsonBridge>().json);
		
		ComponentBuilder containerBuilder = ComponentBuilder.typeBuilderDict["Container"];
		containerBuilder.Build(miniJsonGo, jd, true);
	}
	
	
	/// <summary>
	/// Uses the smaller of the two ratios so the whole panel fits: 1920×1200 gives min(1.5, 1.667)
	/// = 1.5.
	/// </summary>
	private float CalculateCanvasScaleFactor()
	{
		float hs = (float)Screen.width / PANEL_WIDTH;
		float vs = (float)Screen.height / PANEL_HEIGHT;
		return (hs > vs ? vs : hs);
	}

}
