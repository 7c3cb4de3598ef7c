/*
 * Lazy singleton that drives the end-of-game overlay under UGUIRootCanvas/UICount. showEnd shows
 * it and flags the role as ended, then a timer of 2000 clears the flags, opens the battle result
 * view and calls hideEnd, which clears the flag and hides the overlay.
 */
using UnityEngine.UI;
using LuaFramework;
using UnityEngine;

public class CountManager{
	private static CountManager m_CountManager;
	/// <summary>
	/// Root Node
	/// </summary>
	private GameObject root;	
	//end
	private GameObject m_End;
	private Image m_EndImg;

	private GameObject m_panel;
	
	public int m_Timer1;
	public int m_Timer2;

	/// <summary>
	/// Runs on the first GetInstance call, so the canvas and its UICount, panel and end children
	/// must already be in the scene by then.
	/// </summary>
	private CountManager()
	{
		root = GameObject.Find("UGUIRootCanvas");
		root = root.transform.Find("UICount").gameObject;
		
		m_panel = root.transform.Find("panel").gameObject;
		
		m_End = root.transform.Find("end").gameObject;
		m_EndImg = root.transform.Find("end/img").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_EndImg,"end",false);
	}
	public static CountManager GetInstance(){
		
		if(m_CountManager == null){
			
			m_CountManager = new CountManager();
		}
		return m_CountManager;
	}
	//hide end
	public void hideEnd()
	{
		DataEntry.roleModel.isGameEnd = false;
		GlobalTimer.GetInstance ().ClearTimer(m_Timer1);
		UtilsExtends.SetActiveExt(root,false);
		UtilsExtends.SetActiveExt(m_End,false);
	}
	//show end
	public void showEnd()
	{
		Singleton<MoveController>.Instance.ResetRightJoyPos ();
		Singleton<MoveController>.Instance.LeftTouchUpHandle ();

		UtilsExtends.SetActiveExt(root,true);
		UtilsExtends.SetActiveExt(m_End,true);
		UtilsExtends.SetActiveExt(m_panel,false);
		DataEntry.roleModel.isGameEnd = true;
		// Clearing any earlier timer first stops a repeated showEnd from leaving two callbacks
		// pending.
		GlobalTimer.GetInstance ().ClearTimer(m_Timer1);
		m_Timer1 = GlobalTimer.GetInstance().AddTimer(2000,delegate ()
		                                              {
			DataEntry.roleModel.isGameEnd = false;
			GlobalTimer.GetInstance().ClearTimer(m_Timer1);

			// The connection and scene flags are reset before the result panel opens.
			AppConst.isReConnectSuccess=false;
			AppConst.SCENELOADED=false;
			AppConst.ROLEISEXIST=false;

			Util.CallMethod ("Network", "OnOpenResultPanel");
			BattleResultPanel.Instance.LoadResultView();
			hideEnd();
		});
	}
}
