/*
 * Loads the end-of-match result view from a bundle, attaches it under the root canvas and fills
 * its rows from the melee rank list. LoadResultView starts the download, and OnLoadComplete runs
 * when it finishes: it binds the rows, wires the main-menu button and calls UpdateScore.
 * UpdateScore builds a userindex-to-score map, finds the local player's rank and hands each row to
 * SetScore.
 */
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

    /// <summary>
    /// Created lazily on the first Instance access and kept after that.
    /// </summary>
    private static BattleResultPanel instance;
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
        string url = URLConst.GetUI("UGUIBattleResultPanel");
        // The view fields stay null until OnLoadComplete runs, so nothing else here may be called
        // before the download completes.
        ResourceManager.Instance.DownLoadBundle(url, OnLoadComplete, 100);
    }

    void OnLoadComplete(object userdata)
    {
        // Uses the same URL key that was downloaded, so the bundle is already loaded when the
        // object is taken from it.
        m_battleResultView = ResourceManager.GetGameObject(URLConst.GetUI("UGUIBattleResultPanel"), false);
        GameObject canvas = GameObject.Find("UGUIRootCanvas");
        RectTransform rtm = m_battleResultView.GetComponent<RectTransform>();
        rtm.SetParentExt(canvas.transform, false);
        selfRank = rtm.Find("Self").gameObject;
        rank = rtm.Find("Rank").gameObject;
        mainMenuBtn = rtm.Find("Btn_MainMenu").GetComponent<Button>();
        // Back to the lobby: the room is left and the result view goes.
        mainMenuBtn.onClick.AddListener(delegate ()
        {
            LuaFramework.LuaHelper.GetNetManager().RoomLoginOut();
            Object.Destroy(m_battleResultView);
        });
        UpdateScore();
    }

    /// <summary>
    /// The final ranking the server sent with the end of the match (sc_rank_list): rows 1 to 5 by
    /// rank, then the own row.
    /// </summary>
    public void UpdateScore()
    {
        // A null list becomes empty, so every row is hidden and myRank stays 0. If a userindex
        // repeats, the later score overwrites the earlier one.
        List<SprotoType.sc_rank_list.request.Rank> list = DataEntry.sceneModel.getMeleeRankList() ?? new List<SprotoType.sc_rank_list.request.Rank>();
        Dictionary<int, int> score = new Dictionary<int, int>();
        int myRank = 0;
        for (int i = 0; i < list.Count; i++)
        {
            score[(int)list[i].userindex] = (int)list[i].score;
            if (list[i].userindex == LuaFramework.AppConst.USERINDEX)
            {
                myRank = (int)list[i].rank;
            }
        }
        // Every child of the Rank object must be named with an integer, or int.Parse throws; a
        // child named "3" shows the entry holding rank 3.
        foreach (Transform item in rank.transform)
        {
            SetScore(item.gameObject, score, int.Parse(item.name));
        }
        // If the local player is not in the list, myRank is 0, so the own row appears only if some
        // entry has rank 0.
        SetScore(selfRank, score, myRank);
    }

    /// <summary>
    /// Shows the player of the given rank with his score; a rank nobody holds hides the row.
    /// </summary>
    private void SetScore(GameObject item, Dictionary<int, int> score, int rank)
    {
        SprotoType.sc_rank_list.request.Rank entry = null;
        // The list is read again rather than passed in; a null list skips the loop and hides the
        // row. If two entries share a rank, the last one wins.
        List<SprotoType.sc_rank_list.request.Rank> list = DataEntry.sceneModel.getMeleeRankList();
        for (int i = 0; list != null && i < list.Count; i++)
        {
            if (list[i].rank == rank)
            {
                entry = list[i];
            }
        }
        item.SetActiveExt(entry != null);
        if (entry == null)
        {
            return;
        }
        EntityPlayer player = EntityManager.Instance.GetEntity((int)entry.userindex) as EntityPlayer;
        // Falls back to the numeric userindex when no player entity exists for it.
        item.transform.Find("Text_Name").GetComponent<Text>().text = player != null ? player.Name : entry.userindex.ToString();
        item.transform.Find("Text_Rank").GetComponent<Text>().text = rank.ToString();
        // The score map was built from the same list, so the entry's userindex is a key there.
        item.transform.Find("Text_Score").GetComponent<Text>().text = score[(int)entry.userindex].ToString();
    }
}
