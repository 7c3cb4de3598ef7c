/*
 * Runs the in-battle panel that switches between a score area and a rank area. The score area
 * shows the player's own kill, assist and death counts. Show runs the base setup, then Init binds
 * the child objects, then the panel is switched on. AddListeners and RemoveListeners register and
 * drop UpdateRank for the kill-info change event as a matched pair.
 */
using Engine;
using UnityEngine;
using UnityEngine.UI;

public class BattleRankPanel : BattleBaseUI
{

    private GameObject scoreArea;
    private GameObject rankArea;
    private Text txtKill;
    private Text txtAssist;
    private Text txtDead;

    private Button scoreBtn;
    private Button rankBtn;
    private GameObject rankGrid;
    private GameObject rankItem;

    public override void Show(GameObject parentGameObj, string UIName)
    {
        base.Show(parentGameObj, UIName);
        // Init looks up children under m_gameObj, so it has to run after base.Show and before the
        // panel is made active.
        Init();
        SetActive(true);
    }

    public void Init()
    {
        // Child names must match exactly; Transform.Find returns null for a missing child, and
        // reading .gameObject on it throws.
        scoreArea = m_gameObj.transform.Find("scoreArea").gameObject;
        rankArea = m_gameObj.transform.Find("rankArea").gameObject;
        txtKill = scoreArea.transform.Find("txtKill").GetComponent<Text>();
        txtAssist = scoreArea.transform.Find("txtAssist").GetComponent<Text>();
        txtDead = scoreArea.transform.Find("txtDead").GetComponent<Text>();
    }

    public override void AddListeners()
    {
        base.AddListeners();
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_KILLINFO_CHANGE, UpdateRank);
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        // Same event and same handler as in AddListeners, so the pair must be edited together or
        // the handler stays subscribed.
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_KILLINFO_CHANGE, UpdateRank);
    }

    void OnScoreBtnClick()
    {
        // The two areas are kept mutually exclusive: this hides the score area and shows the rank
        // area.
        scoreArea.SetActive(false);
        rankArea.SetActive(true);
    }

    void OnRankBtnClick()
    {
        scoreArea.SetActive(true);
        rankArea.SetActive(false);
    }

    /// <summary>
    /// Needs Init to have run so the Text fields are set; the counts are written as plain integers,
    /// for example kill 3, assist 1, dead 2 gives "3", "1", "2".
    /// </summary>
    public void UpdateSelfScore(int kill, int assist, int dead)
    {
        txtKill.text = kill.ToString();
        txtAssist.text = assist.ToString();
        txtDead.text = dead.ToString();
    }

    public void UpdateRank()
    {

    }
}
