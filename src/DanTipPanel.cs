/*
 * Shows the dan tip panel, a lazily created singleton. It lists eight dans, ids 1 to 8, each with
 * a name, an icon, an award count and a star grid, plus a header for the player's current dan.
 * InitPanel binds every child by a fixed path and gives the coin and cup images one cached sprite.
 * It then fills the eight rows once through showRight and makes the background close the panel.
 * Each startUp refreshes the header from roleModel and calls showStar, which places the star slots
 * using DanUpManager's position table.
 */
using UnityEngine;
using Engine;
using UnityEngine.UI;
using DG.Tweening;

public class DanTipPanel: BasePanel {
    /// <summary>
    /// The full-screen background is used as a Button, and a click on it closes the panel.
    /// </summary>
    private Button m_Bg;
    private Text m_Name1;
    private Image m_Icon1;
    /// <summary>
    /// Holds children xing1 to xing7, one per possible star of the dan in this row.
    /// </summary>
    private Transform m_danGrid1;
    private Image m_Coin1;
    private Text m_Num1;

    private Text m_Name2;
    private Image m_Icon2;
    private Transform m_danGrid2;
    private Image m_Coin2;
    private Text m_Num2;

	private Text m_Name3;
    private Image m_Icon3;
    private Transform m_danGrid3;
    private Image m_Coin3;
    private Text m_Num3;

	private Text m_Name4;
    private Image m_Icon4;
    private Transform m_danGrid4;
    private Image m_Coin4;
    private Text m_Num4;

	private Text m_Name5;
    private Image m_Icon5;
    private Transform m_danGrid5;
    private Image m_Coin5;
    private Text m_Num5;

	private Text m_Name6;
    private Image m_Icon6;
    private Transform m_danGrid6;
    private Image m_Coin6;
    private Text m_Num6;

	private Text m_Name7;
    private Image m_Icon7;
    private Transform m_danGrid7;
    private Image m_Coin7;
    private Text m_Num7;

	private Text m_Name8;
    private Image m_Icon8;
    private Transform m_danGrid8;
    private Image m_Coin8;
    private Text m_Num8;

    /// <summary>
    /// Star layout used when the current dan has any star count other than 6; its slots are
    /// children named "1" to "7".
    /// </summary>
    private GameObject m_Xin;
	/// <summary>
	/// Star layout used only when the current dan has exactly 6 stars; its slots are children named
	/// "1" to "6".
	/// </summary>
	private GameObject m_Xin2;
	private Image m_Cup;
	private Image m_DanIcon;
	private Text m_CupNum;
	private Text m_Dan;
	private Text m_Info;

	public DanTipPanel(){
		// base_name is used again in startUp to find the panel id for the info text.
		base_name = PanelConst.DANTIP_PANEL;
	}

    private static DanTipPanel _instance;
   
    
    public static DanTipPanel Instance {
        get{
            if(_instance == null)
            {
                _instance = new DanTipPanel();
            }
            return _instance;
        }
    }
    
    /// <summary>
    /// The paths are fixed, and a missing child throws. The rows are filled here rather than in
    /// startUp, so they show danModel as it was at init time.
    /// </summary>
    public override void InitPanel(RectTransform uiSprite){
        
		m_Bg = uiSprite.transform.Find("bg").GetComponent<Button>();
        m_Name1 =  uiSprite.transform.Find("panel/list/dan1/name").GetComponent<Text>();
		m_Icon1 = uiSprite.transform.Find("panel/list/dan1/icon").GetComponent<Image>();
		m_danGrid1 = uiSprite.transform.Find("panel/list/dan1/danGrid");
		m_Coin1 = uiSprite.transform.Find("panel/list/dan1/coin").GetComponent<Image>();
		// Each coin image and the cup get the same cached sprite name.
		SpriteManager.GetInstance().SetCachedImage(m_Coin1,"jiaonang",false);
		m_Num1 = uiSprite.transform.Find("panel/list/dan1/num").GetComponent<Text>();

		m_Name2 =  uiSprite.transform.Find("panel/list/dan2/name").GetComponent<Text>();
		m_Icon2 = uiSprite.transform.Find("panel/list/dan2/icon").GetComponent<Image>();
		m_danGrid2 = uiSprite.transform.Find("panel/list/dan2/danGrid");
		m_Coin2 = uiSprite.transform.Find("panel/list/dan2/coin").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_Coin2,"jiaonang",false);
		m_Num2 = uiSprite.transform.Find("panel/list/dan2/num").GetComponent<Text>();

		m_Name3 =  uiSprite.transform.Find("panel/list/dan3/name").GetComponent<Text>();
		m_Icon3 = uiSprite.transform.Find("panel/list/dan3/icon").GetComponent<Image>();
		m_danGrid3 = uiSprite.transform.Find("panel/list/dan3/danGrid");
		m_Coin3 = uiSprite.transform.Find("panel/list/dan3/coin").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_Coin3,"jiaonang",false);
		m_Num3 = uiSprite.transform.Find("panel/list/dan3/num").GetComponent<Text>();

		m_Name4 =  uiSprite.transform.Find("panel/list/dan4/name").GetComponent<Text>();
		m_Icon4 = uiSprite.transform.Find("panel/list/dan4/icon").GetComponent<Image>();
		m_danGrid4 = uiSprite.transform.Find("panel/list/dan4/danGrid");
		m_Coin4 = uiSprite.transform.Find("panel/list/dan4/coin").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_Coin4,"jiaonang",false);
		m_Num4 = uiSprite.transform.Find("panel/list/dan4/num").GetComponent<Text>();

		m_Name5 =  uiSprite.transform.Find("panel/list/dan5/name").GetComponent<Text>();
		m_Icon5 = uiSprite.transform.Find("panel/list/dan5/icon").GetComponent<Image>();
		m_danGrid5 = uiSprite.transform.Find("panel/list/dan5/danGrid");
		m_Coin5 = uiSprite.transform.Find("panel/list/dan5/coin").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_Coin5,"jiaonang",false);
		m_Num5 = uiSprite.transform.Find("panel/list/dan5/num").GetComponent<Text>();

		m_Name6 =  uiSprite.transform.Find("panel/list/dan6/name").GetComponent<Text>();
		m_Icon6 = uiSprite.transform.Find("panel/list/dan6/icon").GetComponent<Image>();
		m_danGrid6 = uiSprite.transform.Find("panel/list/dan6/danGrid");
		m_Coin6 = uiSprite.transform.Find("panel/list/dan6/coin").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_Coin6,"jiaonang",false);
		m_Num6 = uiSprite.transform.Find("panel/list/dan6/num").GetComponent<Text>();

		m_Name7 =  uiSprite.transform.Find("panel/list/dan7/name").GetComponent<Text>();
		m_Icon7 = uiSprite.transform.Find("panel/list/dan7/icon").GetComponent<Image>();
		m_danGrid7 = uiSprite.transform.Find("panel/list/dan7/danGrid");
		m_Coin7 = uiSprite.transform.Find("panel/list/dan7/coin").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_Coin7,"jiaonang",false);
		m_Num7 = uiSprite.transform.Find("panel/list/dan7/num").GetComponent<Text>();

		m_Name8 =  uiSprite.transform.Find("panel/list/dan8/name").GetComponent<Text>();
		m_Icon8 = uiSprite.transform.Find("panel/list/dan8/icon").GetComponent<Image>();
		m_danGrid8 = uiSprite.transform.Find("panel/list/dan8/danGrid");
		m_Coin8 = uiSprite.transform.Find("panel/list/dan8/coin").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_Coin8,"jiaonang",false);
		m_Num8 = uiSprite.transform.Find("panel/list/dan8/num").GetComponent<Text>();

		m_Xin = uiSprite.transform.Find("panel/xin").gameObject;
		m_Xin2 = uiSprite.transform.Find("panel/xin2").gameObject;
		m_Cup = uiSprite.transform.Find("panel/cup").GetComponent<Image>();
		SpriteManager.GetInstance().SetCachedImage(m_Cup,"jiaonang",false);
		m_CupNum = uiSprite.transform.Find("panel/cupNum").GetComponent<Text>();
		m_Info = uiSprite.transform.Find("panel/info").GetComponent<Text>();
		m_Dan = uiSprite.transform.Find("panel/dan").GetComponent<Text>();

		m_DanIcon = uiSprite.transform.Find("panel/danIcon").GetComponent<Image>();
		// showRight reads every row field assigned above, so it must stay after the lookups.
		showRight();
        addClick();
    }
	/// <summary>
	/// Row n shows dan id n for n from 1 to 8, with its name, award, icon and star grid.
	/// </summary>
	private void showRight(){
		m_Name1.text = DataEntry.danModel.getDan(1).san;
		m_Name2.text = DataEntry.danModel.getDan(2).san;
		m_Name3.text = DataEntry.danModel.getDan(3).san;
		m_Name4.text = DataEntry.danModel.getDan(4).san;
		m_Name5.text = DataEntry.danModel.getDan(5).san;
		m_Name6.text = DataEntry.danModel.getDan(6).san;
		m_Name7.text = DataEntry.danModel.getDan(7).san;
		m_Name8.text = DataEntry.danModel.getDan(8).san;
		// The award is prefixed with "x"; a sanAward of 5 shows "x5".
		m_Num1.text = "x"+DataEntry.danModel.getDan(1).sanAward;
		m_Num2.text = "x"+DataEntry.danModel.getDan(2).sanAward;
		m_Num3.text = "x"+DataEntry.danModel.getDan(3).sanAward;
		m_Num4.text = "x"+DataEntry.danModel.getDan(4).sanAward;
		m_Num5.text = "x"+DataEntry.danModel.getDan(5).sanAward;
		m_Num6.text = "x"+DataEntry.danModel.getDan(6).sanAward;
		m_Num7.text = "x"+DataEntry.danModel.getDan(7).sanAward;
		m_Num8.text = "x"+DataEntry.danModel.getDan(8).sanAward;

		SpriteManager.GetInstance().SetCachedImage(m_Icon1,DataEntry.danModel.getDanIcon(1),false);
		SpriteManager.GetInstance().SetCachedImage(m_Icon2,DataEntry.danModel.getDanIcon(2),false);
		SpriteManager.GetInstance().SetCachedImage(m_Icon3,DataEntry.danModel.getDanIcon(3),false);
		SpriteManager.GetInstance().SetCachedImage(m_Icon4,DataEntry.danModel.getDanIcon(4),false);
		SpriteManager.GetInstance().SetCachedImage(m_Icon5,DataEntry.danModel.getDanIcon(5),false);
		SpriteManager.GetInstance().SetCachedImage(m_Icon6,DataEntry.danModel.getDanIcon(6),false);
		SpriteManager.GetInstance().SetCachedImage(m_Icon7,DataEntry.danModel.getDanIcon(7),false);
		SpriteManager.GetInstance().SetCachedImage(m_Icon8,DataEntry.danModel.getDanIcon(8),false);

		// The loop covers xing1 to xing7, since 8 is excluded, and star i is on when i is at most
		// starNum. For starNum 3, xing1 to xing3 are on and xing4 to xing7 are off; a starNum of 7
		// or more turns all seven on.
		for(int i = 1;i < 8;i ++){
			if(i <= DataEntry.danModel.getDan(1).starNum){
				m_danGrid1.Find("xing"+i).gameObject.SetActiveExt(true);
			}else{
				m_danGrid1.Find("xing"+i).gameObject.SetActiveExt(false);
			}
		}

		for(int i = 1;i < 8;i ++){
			if(i <= DataEntry.danModel.getDan(2).starNum){
				m_danGrid2.Find("xing"+i).gameObject.SetActiveExt(true);
			}else{
				m_danGrid2.Find("xing"+i).gameObject.SetActiveExt(false);
			}
		}

		for(int i = 1;i < 8;i ++){
			if(i <= DataEntry.danModel.getDan(3).starNum){
				m_danGrid3.Find("xing"+i).gameObject.SetActiveExt(true);
			}else{
				m_danGrid3.Find("xing"+i).gameObject.SetActiveExt(false);
			}
		}

		for(int i = 1;i < 8;i ++){
			if(i <= DataEntry.danModel.getDan(4).starNum){
				m_danGrid4.Find("xing"+i).gameObject.SetActiveExt(true);
			}else{
				m_danGrid4.Find("xing"+i).gameObject.SetActiveExt(false);
			}
		}

		for(int i = 1;i < 8;i ++){
			if(i <= DataEntry.danModel.getDan(5).starNum){
				m_danGrid5.Find("xing"+i).gameObject.SetActiveExt(true);
			}else{
				m_danGrid5.Find("xing"+i).gameObject.SetActiveExt(false);
			}
		}

		for(int i = 1;i < 8;i ++){
			if(i <= DataEntry.danModel.getDan(6).starNum){
				m_danGrid6.Find("xing"+i).gameObject.SetActiveExt(true);
			}else{
				m_danGrid6.Find("xing"+i).gameObject.SetActiveExt(false);
			}
		}

		for(int i = 1;i < 8;i ++){
			if(i <= DataEntry.danModel.getDan(7).starNum){
				m_danGrid7.Find("xing"+i).gameObject.SetActiveExt(true);
			}else{
				m_danGrid7.Find("xing"+i).gameObject.SetActiveExt(false);
			}
		}

		for(int i = 1;i < 8;i ++){
			if(i <= DataEntry.danModel.getDan(8).starNum){
				m_danGrid8.Find("xing"+i).gameObject.SetActiveExt(true);
			}else{
				m_danGrid8.Find("xing"+i).gameObject.SetActiveExt(false);
			}
		}
	}
    private void addClick()
    {

        // addClick is called from InitPanel, so the close listener is added there.
        m_Bg.onClick.AddListener(delegate () {
            ClosePanel();
        });
        
    }
	
	/// <summary>
	/// Runs on each show and rebuilds the header from roleModel.Dan and roleModel.Star.
	/// </summary>
	public override void startUp(object obj = null){
		showStar(DataEntry.roleModel.Dan,DataEntry.roleModel.Star);
		// Joins the fixed label, the dan's san name, the star count and the star suffix; with Star
		// 2 the number 2 comes just before the suffix.
		m_Dan.text = "当前段位  "+ DataEntry.danModel.getDan(DataEntry.roleModel.Dan).san + DataEntry.roleModel.Star+"星";
		// Shows the current dan's award next to the cup image.
		m_CupNum.text = DataEntry.danModel.getDan(DataEntry.roleModel.Dan).sanAward.ToString();
		// The info text is looked up by the panel id derived from base_name.
		m_Info.text = DataEntry.systemDes.GetSysInfo(PanelConst.GetPanelId(base_name));
		SpriteManager.GetInstance().SetCachedImage(m_DanIcon,DataEntry.danModel.getDanIcon(DataEntry.roleModel.Dan),false);
	}

	/// <summary>
	/// First hides every slot of the chosen layout, then shows num slots, where num is the dan's
	/// starNum. Slot i sits at position GetDic()[starNum][i], so the layout comes from the table
	/// and not from the index. Slots up to star show their "down" child and the rest show "normal".
	/// For starNum 5 and star 2, five slots appear and the first two show "down".
	/// </summary>
	private void showStar(int id,int star){
		int num = DataEntry.danModel.getDan(id).starNum;
		GameObject tempParent = null;
		// Exactly 6 stars pick m_Xin2 with six slots; any other count picks m_Xin with seven
		// slots.
		if(DataEntry.danModel.getDan(id).starNum == 6){
			m_Xin.SetActiveExt(false);
			m_Xin2.SetActiveExt(true);
			tempParent = m_Xin2;
			for(int i = 1;i <= 6; i ++){
				tempParent.transform.Find(i+"").gameObject.SetActiveExt(false);
			}
		}else{
			m_Xin.SetActiveExt(true);
			m_Xin2.SetActiveExt(false);
			tempParent = m_Xin;
			for(int i = 1;i <= 7;i ++){
				tempParent.transform.Find(i+"").gameObject.SetActiveExt(false);
			}
		}
		// A star value above num just means every shown slot is "down"; a star of 0 leaves them
		// all "normal".
		for(int i = 1;i <= num;i++){
			GameObject g = tempParent.transform.Find(DanUpManager.GetInstance().GetDic()[DataEntry.danModel.getDan(id).starNum][i]+"").gameObject;
			g.SetActiveExt(true);
			if(i <= star){
				g.transform.Find("normal").gameObject.SetActiveExt(false);
				g.transform.Find("down").gameObject.SetActiveExt(true);
			}else{
				g.transform.Find("normal").gameObject.SetActiveExt(true);
				g.transform.Find("down").gameObject.SetActiveExt(false);
			}

		}
	}
}
