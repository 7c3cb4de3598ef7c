using System.Collections.Generic;
using Engine;
using UnityEngine;
using UnityEngine.UI;

public class BattleResultPanel
{
    private GameObject m_battleResultView;
    private GameObject selfRank;
    private GameObject rank;
    private Button oneMoreBtn;
    private Button mainMenuBtn;

    private static BattleResultPanel instance;
    /// <summary>
    /// Created lazily on first access and kept for the life of the app.
    /// </summary>
    public static BattleResultPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BattleResultPanel();
            }
            return instance;
        }
    }

    public void LoadResultView()
    {
        // The same UI key is used again in OnLoadComplete to fetch the loaded object, so both must
        // stay in step.
        string url = URLConst.GetUI("UGUIBattleResultPanel");
        ResourceManager.Instance.DownLoadBundle(url, OnLoadComplete, 100);
    }

    void OnLoadComplete(object userdata)
    {
        m_battleResultView = ResourceManager.GetGameObject(URLConst.GetUI("UGUIBattleResultPanel"), false);
        // GameObject.Find only sees active objects, so an active object named UGUIRootCanvas must
        // exist when the load finishes.
        GameObject canvas = GameObject.Find("UGUIRootCanvas");
        RectTransform rtm = m_battleResultView.GetComponent<RectTransform>();
        rtm.SetParentExt(canvas.transform, false);
    }

    public void UpdateScore()
    {
    }

    private void SetScore(GameObject item, Dictionary<int, int> score, int rank)
    {
    }
}
