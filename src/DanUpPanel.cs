/*
 * Shows the dan-change popup, a singleton. It displays the new dan's icon, its star layout with
 * the latest star animated in, and two decorations rotating in opposite directions. startUp takes
 * the dan and star as a "dan,star" string and starts an auto-close timer. A click closes the panel
 * only after the star animation has finished, and the click path then shows a pending skill
 * notice.
 */
using UnityEngine;
using Engine;
using UnityEngine.UI;
using DG.Tweening;

public class DanUpPanel: BasePanel {
    private GameObject m_Mask;
	private GameObject m_Xin;
	private GameObject m_Xin2;
	private Image m_Icon;

	/// <summary>
	/// Id of the auto-close timer; whichever path closes the panel first clears it.
	/// </summary>
	public int m_Timer;



	private GameObject m_Zhuan1;
	private GameObject m_Zhuan2;

	/// <summary>
	/// Stays false until the scale-back tween finishes, and gates click-to-close. When starId is 0
	/// no tween runs, so only the timer closes the panel.
	/// </summary>
	private bool flag = false;

    private static DanUpPanel _instance;
   
    /// <summary>
    /// The constructor is private, so Instance is the only way to get this panel.
    /// </summary>
    private DanUpPanel(){
        base_name = PanelConst.DAN_UP;  
    }

    public static DanUpPanel Instance {
        get{
            if(_instance == null)
            {
                _instance = new DanUpPanel();
            }
            return _instance;
        }
    }
    
    public override void InitPanel(RectTransform uiSprite){
        
        base.InitPanel(uiSprite);
		m_Mask = uiSprite.transform.Find("btn").gameObject;
        m_Mask.transform.GetComponent<Button>().onClick.AddListener(delegate () {
			// Clicks before the animation ends are ignored. The timer is cleared before closing,
			// and a pending skill id is shown once and then reset to 0.
			if(flag){
				GlobalTimer.GetInstance().ClearTimer(m_Timer);
				ClosePanel();
				if(DataEntry.roleModel.needShowGetSkill > 0){
					DataEntry.roleModel.ShowGetSkill(DataEntry.roleModel.needShowGetSkill);
					DataEntry.roleModel.needShowGetSkill = 0;
				}
			}
        });

		m_Xin = uiSprite.transform.Find("xin").gameObject;
		m_Xin2 = uiSprite.transform.Find("xin2").gameObject;
		m_Icon = uiSprite.transform.Find("icon").GetComponent<Image>();
		m_Zhuan1 = uiSprite.transform.Find("zhuan1").gameObject;
		m_Zhuan2 = uiSprite.transform.Find("zhuan2").gameObject;
    }
    
	public override void startUp(object obj = null){
		flag = false;
        base.startUp(obj);
		// obj must be a string of the form "dan,star"; "3,2" gives danId 3 and starId 2. A null
		// obj or a missing comma throws.
		int danId = int.Parse(obj.ToString().Split(',')[0]);
		int starId = int.Parse(obj.ToString().Split(',')[1]);
		SpriteManager.GetInstance().SetCachedImage(m_Icon,DataEntry.danModel.getDanIcon(danId),false);

		//初始化星星
		int num = DataEntry.danModel.getDan(danId).starNum;
		GameObject tempParent = null;
		if(DataEntry.danModel.getDan(danId).starNum == 6){
			m_Xin.SetActiveExt(false);
			m_Xin2.SetActiveExt(true);
			tempParent = m_Xin2;
			for(int i = 1;i <= 6; i ++){
				// Each slot's "down" image is set to the star sprite before its visibility is
				// decided.
				SpriteManager.Instance.SetCachedImage(tempParent.transform.Find(i+"/down").GetComponent<Image>(),"star",false);
				// Slot indexes up to num go to table position GetDic()[num][i]; higher indexes
				// hide the slot named i.
				if(num >= i){
					int pos = DanUpManager.GetInstance().GetDic()[num][i];
					GameObject g = tempParent.transform.Find(pos+"").gameObject;
					g.SetActiveExt(true);
					if(i <= starId){
						g.transform.Find("normal").gameObject.SetActiveExt(false);
						g.transform.Find("down").gameObject.SetActiveExt(true);
					}else{
						g.transform.Find("normal").gameObject.SetActiveExt(true);
						g.transform.Find("down").gameObject.SetActiveExt(false);
					}
				}else{
					tempParent.transform.Find(i+"").gameObject.SetActiveExt(false);
				}
			}
		}else{
			m_Xin.SetActiveExt(true);
			m_Xin2.SetActiveExt(false);
			tempParent = m_Xin;
			for(int i = 1;i <= 7;i ++){
				SpriteManager.Instance.SetCachedImage(tempParent.transform.Find(i+"/down").GetComponent<Image>(),"star",false);
				if(num >= i){
					int pos = DanUpManager.GetInstance().GetDic()[num][i];
					GameObject g = tempParent.transform.Find(pos+"").gameObject;
					g.SetActiveExt(true);
					if(i <= starId){
						g.transform.Find("normal").gameObject.SetActiveExt(false);
						g.transform.Find("down").gameObject.SetActiveExt(true);
					}else{
						g.transform.Find("normal").gameObject.SetActiveExt(true);
						g.transform.Find("down").gameObject.SetActiveExt(false);
					}
				}else{
					tempParent.transform.Find(i+"").gameObject.SetActiveExt(false);
				}
			}
		}
		// The star at starId starts fully transparent and fades in over 1.2. Meanwhile it scales
		// to 2 over 0.7 and back to 1 over 0.5, so flag turns true when the scale-back ends.
		if(starId > 0){
			Transform starTrans = tempParent.transform.Find(DanUpManager.GetInstance().GetDic()[DataEntry.danModel.getDan(danId).starNum][starId]+"");
			Image image = starTrans.Find("down").GetComponent<Image>();
			image.color = new Color(1,1,1,0);
			DoTweenForLua.DoScaleNew(starTrans.GetComponent<RectTransform>(),new Vector3(2f,2f,2f),0.7f,delegate(){
				DoTweenForLua.DOScale(starTrans.GetComponent<RectTransform>(),new Vector3(1f,1f,1f),0.5f,delegate(){
					flag = true;
				});
			});
			DoTweenForLua.DOColor(image,new Color(1,1,1,1),1.2f,null);
		}
		
		// This timer closes the panel whether flag is set or not.
		m_Timer = GlobalTimer.GetInstance().AddTimer(5000,delegate(){
			GlobalTimer.GetInstance().ClearTimer(m_Timer);
			ClosePanel();
		});

		// MoveScript is added only the first time; later shows reuse it and overwrite its settings
		// below.
		if(m_Zhuan1.transform.GetComponent<MoveScript>() == null){
			m_Zhuan1.AddComponent<MoveScript>();
		}
		if(m_Zhuan2.transform.GetComponent<MoveScript>() == null){
			m_Zhuan2.AddComponent<MoveScript>();
		}
		MoveScript move = m_Zhuan1.transform.GetComponent<MoveScript>();
		MoveScript move1 = m_Zhuan2.transform.GetComponent<MoveScript>();
		// Both decorations loop at speed 20: this one rotates counter-clockwise and the other
		// clockwise.
		move.type = ENUM_ANIMATION_SCRIPT.ANIMATION_BOUNCE;
		move.direction = ENUM_DIRECTION.ROTATE;
		move.clockWise = false;
		move.speed = 20;
		move.loop = true;

		move1.type = ENUM_ANIMATION_SCRIPT.ANIMATION_BOUNCE;
		move1.direction = ENUM_DIRECTION.ROTATE;
		move1.clockWise = true;
		move1.speed = 20;
		move1.loop = true;
	}
}
