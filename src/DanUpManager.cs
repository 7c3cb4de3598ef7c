/*
 * Shows a rank-up popup under UGUIRootCanvas/UIDanUp. showCupUp is the entry point: it lays out
 * the panel, can draw the previous dan's icon and star row, animates the cup progress slider, and
 * on a rank change hands off to showDanUp. showDanUp picks lightTwo or lightOne to animate the
 * stars. Every star lookup goes through m_DicStar, which turns a dan's star count and a star index
 * into the name of a child object in the star row. The shared flag stays false while tweens run,
 * is set true by the last tween callback, and only then does a click on the mask close the popup
 * and cancel the m_Timer auto-hide.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Engine;
using DG.Tweening;

/// <summary>
/// Singleton with a private constructor: the only way to get an instance is GetInstance, which
/// builds it on first use and caches all UI references at that moment.
/// </summary>
public class DanUpManager {

	/// <summary>
	/// Created on the first GetInstance call and reused by every later call.
	/// </summary>
	private static DanUpManager m_DanUpManager;

    /// <summary>
    /// The UIDanUp object; the whole popup is shown and hidden through this one object.
    /// </summary>
    GameObject root;

    private GameObject m_Mask;
    /// <summary>
    /// Star row used for dans whose star count is not 6; its children are named "1" to "7", each
    /// with "normal" and "down" sub-objects.
    /// </summary>
    private GameObject m_Xin;
    /// <summary>
    /// Star row used only for 6-star dans, with children "1" to "6"; each layout pass activates
    /// exactly one of m_Xin and m_Xin2.
    /// </summary>
    private GameObject m_Xin2;
    private Image m_Icon;
    /// <summary>
    /// Outer key is a dan's star count (3, 5, 6 or 7); inner key is the star index from 1; value is
    /// the name of the child to light. For example, with 5 stars, star 1 is child "4" and star 3 is
    /// child "1". A missing key throws KeyNotFoundException, so every lookup needs a star count and
    /// index listed in InitDic.
    /// </summary>
    Dictionary<int,Dictionary<int,int>> m_DicStar = new Dictionary<int, Dictionary<int, int>>();
    public Stack<List<int>> stack = new Stack<List<int>>();
    public Stack<List<int>> CupStack = new Stack<List<int>>();
    private GameObject m_Zhuan1;
    private GameObject m_Zhuan2;
    /// <summary>
    /// Id of the auto-hide timer. It is overwritten by each showCupUp call and cleared either by
    /// the mask click or by its own callback.
    /// </summary>
    public int m_Timer;
    /// <summary>
    /// Id of a one-shot timer that delays the sound_45 cue by 200 after the slider tween starts.
    /// </summary>
    public int m_UpTimer;
    /// <summary>
    /// Gate for the close click. showCupUp sets it false, and the last callback of whichever
    /// animation chain runs sets it true.
    /// </summary>
    private bool flag = false;
    private GameObject m_Some;
    private GameObject m_Panel;
    private Slider m_Slider;
    private int cupTimer;
    /// <summary>
    /// Needs the scene to contain UGUIRootCanvas with a UIDanUp child when GetInstance first runs.
    /// GameObject.Find returns null otherwise, and the root.transform access then throws.
    /// </summary>
    private DanUpManager() {
        root = GameObject.Find("UGUIRootCanvas");
        root = root.transform.Find("UIDanUp").gameObject;
        // The table is filled before any layout code can run, since every star lookup depends on
        // it.
        InitDic();
        m_Mask = root.transform.Find("btn").gameObject;
        m_Panel = root.transform.Find("panel").gameObject;
        m_Some = root.transform.Find("some").gameObject;
        m_Slider = m_Some.transform.Find("Slider").GetComponent<Slider>();
        m_Xin = root.transform.Find("panel/xin").gameObject;
        m_Xin2 = root.transform.Find("panel/xin2").gameObject;
        m_Icon = root.transform.Find("panel/icon").GetComponent<Image>();
        m_Zhuan1 = root.transform.Find("panel/zhuan1").gameObject;
        m_Zhuan2 = root.transform.Find("panel/zhuan2").gameObject;

        // Close handler for the full-screen mask button. It is registered once, because the
        // constructor runs once.
        m_Mask.transform.GetComponent<Button>().onClick.AddListener(() => { 

            // Clicks that arrive while an animation is still running are ignored, so the popup
            // cannot be closed halfway through a chain.
            if(flag){
            // The pending auto-hide is cancelled so it cannot fire later against a popup that a
            // newer showCupUp call has reopened.
            SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_Timer);
            root.SetActiveExt(false);

                // A pending skill notice waits until the popup closes. It is then zeroed so it is
                // shown only once.
                if(DataEntry.roleModel.needShowGetSkill > 0){
                    DataEntry.roleModel.ShowGetSkill(DataEntry.roleModel.needShowGetSkill);
                    DataEntry.roleModel.needShowGetSkill = 0;
                }

                flag = false;
            }


        });
    }

    /// <summary>
    /// Builds m_DicStar. The 3-, 5- and 7-star orders light from the middle outward (the 3-star
    /// order lights children 2, 1, 3), while the 6-star order is one-to-one. Clear comes first, so
    /// a second call would not hit duplicate-key exceptions.
    /// </summary>
    private void InitDic(){
        m_DicStar.Clear();
        Dictionary<int,int> tmp1 = new Dictionary<int, int>();
        tmp1.Clear();
        tmp1.Add(1,2);
        tmp1.Add(2,1);
        tmp1.Add(3,3);
        m_DicStar.Add(3,tmp1);
        Dictionary<int,int> tmp2 = new Dictionary<int, int>();
        tmp2.Clear();
        tmp2.Add(1,4);
        tmp2.Add(2,2);
        tmp2.Add(3,1);
        tmp2.Add(4,3);
        tmp2.Add(5,5);
        m_DicStar.Add(5,tmp2);
        Dictionary<int,int> tmp3 = new Dictionary<int, int>();
        tmp3.Clear();
        tmp3.Add(1,6);
        tmp3.Add(2,4);
        tmp3.Add(3,2);
        tmp3.Add(4,1);
        tmp3.Add(5,3);
        tmp3.Add(6,5);
        tmp3.Add(7,7);
        m_DicStar.Add(7,tmp3);
        Dictionary<int,int> tmp4 = new Dictionary<int, int>();
        tmp4.Clear();
        tmp4.Add(1,1);
        tmp4.Add(2,2);
        tmp4.Add(3,3);
        tmp4.Add(4,4);
        tmp4.Add(5,5);
        tmp4.Add(6,6);

        m_DicStar.Add(6,tmp4);
    }
    /// <summary>
    /// Returns the live table, not a copy, so any change a caller makes alters every later star
    /// lookup here.
    /// </summary>
    public Dictionary<int,Dictionary<int,int>> GetDic(){
        return m_DicStar;
    }

	/// <summary>
	/// Lazy creation; the first call runs the constructor and its scene lookups.
	/// </summary>
	public static DanUpManager GetInstance(){
		if (m_DanUpManager == null) {
			m_DanUpManager = new DanUpManager ();
		}	
		return m_DanUpManager;
	}

    /// <summary>
    /// Star animation for a two-step change (up == 2). xin is the row that showCupUp drew for the
    /// old dan; id and star describe the new rank, and beforeDan and beforeStar the old one.
    /// </summary>
    public void lightTwo(GameObject xin,int id,int star,int beforeDan,int beforeStar){
        // When beforeStar > star the rank moved into a different dan, so the row layout may
        // change. Otherwise both stars belong to dan id, and the code lights two stars on the row
        // already shown.
        if(beforeStar > star){
            // The old dan was full: switch to the new dan's icon, rebuild its stars with those
            // before star lit, then light the star at index star.
            if(beforeStar == DataEntry.danModel.getDan(beforeDan).starNum){
                SpriteManager.GetInstance().SetCachedImage(m_Icon, DataEntry.danModel.getDanIcon(id)+"100", false);
                // The new dan's star count picks the layout: 6 uses m_Xin2, anything else uses
                // m_Xin.
                int num = DataEntry.danModel.getDan(id).starNum;
                GameObject starRoot = null;
                if(num == 6){
                    m_Xin.SetActiveExt(false);
                    m_Xin2.SetActiveExt(true);
                    starRoot = m_Xin2;
                    for(int i = 1;i <= 6;i ++){

                        // Each "down" image is reset to the "star" sprite, including on slots that
                        // get hidden, so no sprite left from an earlier showing remains.
                        SpriteManager.Instance.SetCachedImage(starRoot.transform.Find(i + "/down").GetComponent<Image>(), "star", false);
                        if(num >= i){
                            int starNum = m_DicStar[num][i];
                            GameObject star2 = starRoot.transform.Find(starNum.ToString()).gameObject;
                            star2.SetActiveExt(true);
                            // Strict comparison: star sits at index star and is left unlit here,
                            // so the tween below can fill it in.
                            if(i < star){
                                star2.transform.Find("normal").gameObject.SetActiveExt(false);
                                star2.transform.Find("down").gameObject.SetActiveExt(true);
                            }else{
                                star2.transform.Find("normal").gameObject.SetActiveExt(true);
                                star2.transform.Find("down").gameObject.SetActiveExt(false);
                            }
                        }else{
                            // Slots past the dan's star count are hidden by their plain index
                            // name. For example, a 5-star dan on m_Xin hides children "6" and "7".
                            starRoot.transform.Find(i.ToString()).gameObject.SetActiveExt(false);
                        }
                    }

                }else{
                    m_Xin.SetActiveExt(true);
                    m_Xin2.SetActiveExt(false);
                    starRoot = m_Xin;
                    for(int i = 1;i <= 7;i ++){
                        SpriteManager.Instance.SetCachedImage(starRoot.transform.Find(i + "/down").GetComponent<Image>(), "star", false);
                        if(num >= i){
                            int starNum = m_DicStar[num][i];
                            GameObject star2 = starRoot.transform.Find(starNum.ToString()).gameObject;
                            star2.SetActiveExt(true);
                            if(i < star){
                                star2.transform.Find("normal").gameObject.SetActiveExt(false);
                                star2.transform.Find("down").gameObject.SetActiveExt(true);
                            }else{
                                star2.transform.Find("normal").gameObject.SetActiveExt(true);
                                star2.transform.Find("down").gameObject.SetActiveExt(false);
                            }
                        }else{
                            starRoot.transform.Find(i.ToString()).gameObject.SetActiveExt(false);
                        }
                    }
                }
                
                // Finds the newly earned star by its mapped child name, on whichever row was just
                // activated.
                Transform starTrans = starRoot.transform.Find(m_DicStar[DataEntry.danModel.getDan(id).starNum][star].ToString());
                Image down = starTrans.Find("down").GetComponent<Image>();
                // The down image starts fully transparent and fades to opaque over 1.2. At the
                // same time the star scales to 2x over 0.7 and back over 0.5, so flag turns true
                // as the fade ends.
                down.color = new Color(1,1,1,0);
                down.gameObject.SetActiveExt(true);
                DoTweenForLua.DoScaleNew(starTrans.GetComponent<RectTransform>(),new Vector3(2f,2f,2f),0.7f,delegate {
					DoTweenForLua.DOScale(starTrans.GetComponent<RectTransform>(),new Vector3(1f,1f,1f),0.5f,delegate{
						flag = true;
					});
				});
				DoTweenForLua.DOColor(down,new Color(1,1,1,1),1.2f,null);
            }else{
                // The next star of the old dan (beforeStar + 1) is lit on the current layout. Once
                // it has settled, the icon and stars switch to the new dan, stars 1..star lit.
                Transform starTrans = xin.transform.Find(m_DicStar[DataEntry.danModel.getDan(beforeDan).starNum][beforeStar + 1].ToString());
                Image down = starTrans.Find("down").GetComponent<Image>();
                down.color = new Color(1,1,1,0);
                down.gameObject.SetActiveExt(true);
                DoTweenForLua.DoScaleNew(starTrans.GetComponent<RectTransform>(),new Vector3(2f,2f,2f),0.7f,delegate {
					DoTweenForLua.DOScale(starTrans.GetComponent<RectTransform>(),new Vector3(1f,1f,1f),0.5f,delegate{
                        // The icon and row switch happens inside the final scale callback, so the
                        // old dan's last star stays visible until its pop finishes.
                        SpriteManager.GetInstance().SetCachedImage(m_Icon, DataEntry.danModel.getDanIcon(id)+"100", false);
                        int num = DataEntry.danModel.getDan(id).starNum;
                        GameObject starRoot = null;
                        if(num == 6){
                            m_Xin.SetActiveExt(false);
                            m_Xin2.SetActiveExt(true);
                            starRoot = m_Xin2;
                            for(int i = 1;i <= 6;i ++){

                                SpriteManager.Instance.SetCachedImage(starRoot.transform.Find(i + "/down").GetComponent<Image>(), "star", false);
                                if(num >= i){
                                    int starNum = m_DicStar[num][i];
                                    GameObject star2 = starRoot.transform.Find(starNum.ToString()).gameObject;
                                    star2.SetActiveExt(true);
                                    // Inclusive comparison: no further animation follows, so stars
                                    // 1 to star all show lit at once.
                                    if(i <= star){
                                        star2.transform.Find("normal").gameObject.SetActiveExt(false);
                                        star2.transform.Find("down").gameObject.SetActiveExt(true);
                                    }else{
                                        star2.transform.Find("normal").gameObject.SetActiveExt(true);
                                        star2.transform.Find("down").gameObject.SetActiveExt(false);
                                    }
                                }else{
                                    starRoot.transform.Find(i.ToString()).gameObject.SetActiveExt(false);
                                }
                            }

                        }else{
                            m_Xin.SetActiveExt(true);
                            m_Xin2.SetActiveExt(false);
                            starRoot = m_Xin;
                            for(int i = 1;i <= 7;i ++){
                                SpriteManager.Instance.SetCachedImage(starRoot.transform.Find(i + "/down").GetComponent<Image>(), "star", false);
                                if(num >= i){
                                    int starNum = m_DicStar[num][i];
                                    GameObject star2 = starRoot.transform.Find(starNum.ToString()).gameObject;
                                    star2.SetActiveExt(true);
                                    if(i <= star){
                                        star2.transform.Find("normal").gameObject.SetActiveExt(false);
                                        star2.transform.Find("down").gameObject.SetActiveExt(true);
                                    }else{
                                        star2.transform.Find("normal").gameObject.SetActiveExt(true);
                                        star2.transform.Find("down").gameObject.SetActiveExt(false);
                                    }
                                }else{
                                    starRoot.transform.Find(i.ToString()).gameObject.SetActiveExt(false);
                                }
                            }
                        }
						flag = true;
					});
				});
				DoTweenForLua.DOColor(down,new Color(1,1,1,1),1.2f,null);
            }
            
        }else{
            // Same-dan case: star-1 and then star are popped in sequence. star - 1 must be a key
            // of the inner map, so star is at least 2 here.
            Transform starTrans = xin.transform.Find(m_DicStar[DataEntry.danModel.getDan(id).starNum][star - 1].ToString());
            Image down = starTrans.Find("down").GetComponent<Image>();
            down.color = new Color(1,1,1,0);
            down.gameObject.SetActiveExt(true);
            DoTweenForLua.DoScaleNew(starTrans.GetComponent<RectTransform>(),new Vector3(2f,2f,2f),0.5f,
                delegate {
                    DoTweenForLua.DOScale(starTrans.GetComponent<RectTransform>(),new Vector3(1f,1f,1f),0.3f,delegate{
                        // The second star starts only after the first has scaled up for 0.5 and
                        // back for 0.3. flag waits for the second star's own scale-down.
                        Transform starTrans2 = xin.transform.Find(m_DicStar[DataEntry.danModel.getDan(id).starNum][star].ToString());
                        Image down2 = starTrans2.Find("down").GetComponent<Image>();
                        down2.color = new Color(1,1,1,0);
                        down2.gameObject.SetActiveExt(true);
                        DoTweenForLua.DoScaleNew(starTrans2.GetComponent<RectTransform>(),new Vector3(2f,2f,2f),0.5f,delegate {
                                DoTweenForLua.DOScale(starTrans2.GetComponent<RectTransform>(),new Vector3(1f,1f,1f),0.3f,delegate {
                                    flag = true;
                                });
                        });
                        DoTweenForLua.DOColor(down2,new Color(1,1,1,1),0.8f,null);
                    });
				});
                DoTweenForLua.DOColor(down,new Color(1,1,1,1),0.8f,null);
        }
    }

    /// <summary>
    /// Star animation for a one-step change. It always rebuilds the row for dan id with stars 1 to
    /// star lit, then pops star star. The xin argument is not read here.
    /// </summary>
    public void lightOne(GameObject xin,int id,int star,int beforeDan,int beforeStar){
        int num = DataEntry.danModel.getDan(id).starNum;
        GameObject starRoot = null;
        if(num == 6){
            m_Xin.SetActiveExt(false);
            m_Xin2.SetActiveExt(true);
            starRoot = m_Xin2;
            for(int i = 1;i <= 6;i ++){
                SpriteManager.Instance.SetCachedImage(starRoot.transform.Find(i + "/down").GetComponent<Image>(), "star", false);
                if(num >= i){
                    int starNum = m_DicStar[num][i];
                    GameObject star2 = starRoot.transform.Find(starNum.ToString()).gameObject;
                    star2.SetActiveExt(true);
                    // The target star is included here, so its down image is already active. The
                    // alpha reset further down makes it fade in again.
                    if(i <= star){
                        star2.transform.Find("normal").gameObject.SetActiveExt(false);
                        star2.transform.Find("down").gameObject.SetActiveExt(true);
                    }else{
                        star2.transform.Find("normal").gameObject.SetActiveExt(true);
                        star2.transform.Find("down").gameObject.SetActiveExt(false);
                    }
                }else{
                    starRoot.transform.Find(i.ToString()).gameObject.SetActiveExt(false);
                }
            }
        }else{
            m_Xin.SetActiveExt(true);
            m_Xin2.SetActiveExt(false);
            starRoot = m_Xin;
            for(int i = 1;i <= 7;i ++){
                SpriteManager.Instance.SetCachedImage(starRoot.transform.Find(i + "/down").GetComponent<Image>(), "star", false);
                if(num >= i){
                    int starNum = m_DicStar[num][i];
                    GameObject star2 = starRoot.transform.Find(starNum.ToString()).gameObject;
                    star2.SetActiveExt(true);
                    if(i <= star){
                        star2.transform.Find("normal").gameObject.SetActiveExt(false);
                        star2.transform.Find("down").gameObject.SetActiveExt(true);
                    }else{
                        star2.transform.Find("normal").gameObject.SetActiveExt(true);
                        star2.transform.Find("down").gameObject.SetActiveExt(false);
                    }
                }else{
                    starRoot.transform.Find(i.ToString()).gameObject.SetActiveExt(false);
                }
            }
        }
        // With star 0 there is no star to pop, so only the icon switches to dan id and flag is
        // released at once.
        if(star > 0){
            Transform starTrans = starRoot.transform.Find(m_DicStar[DataEntry.danModel.getDan(id).starNum][star].ToString());
            Image down = starTrans.Find("down").GetComponent<Image>();
            down.color = new Color(1,1,1,0);
            // 0.7 up and 0.5 back, which matches the 1.2 fade on the down image.
            DoTweenForLua.DoScaleNew(starTrans.GetComponent<RectTransform>(),new Vector3(2f,2f,2f),0.7f,delegate {
				DoTweenForLua.DOScale(starTrans.GetComponent<RectTransform>(),new Vector3(1f,1f,1f),0.5f,
					delegate {flag = true;});
			});
			DoTweenForLua.DOColor(down,new Color(1,1,1,1),1.2f,null);
        }else{
            SpriteManager.GetInstance().SetCachedImage(m_Icon, DataEntry.danModel.getDanIcon(id)+"100", false);
            flag = true;
        }
    }

    /// <summary>
    /// up == 2 chooses the two-step animation and any other value the one-step one. The sound
    /// starts right away, because both light methods return before their tweens finish.
    /// </summary>
    public void showDanUp(GameObject xin,int id,int star,int up,int beforeDan,int beforeStar){
        if(up == 2){
            lightTwo(xin,id,star,beforeDan,beforeStar);
        }else{
            lightOne(xin,id,star,beforeDan,beforeStar);
        }
        Engine.SoundManager.Instance.PlaySoundId("sound_44");
    }
    /// <summary>
    /// id and star give the current rank and cup the current cup count. addCup is the change: above
    /// 0 is a gain, 0 or less is a loss. isUp selects the promotion layout. type and up choose how
    /// many score bands the slider crosses. beforeCup, beforeDan and beforeStar give the previous
    /// state.
    /// </summary>
    public void showCupUp(int id,int star,int cup,int addCup,int type = 0,int beforeCup = 0,bool isUp = false,int up = 0,int beforeDan = 0,int beforeStar = 0){
        // Blocks the close click until the chain started below reaches its last callback.
        flag = false;
        // Stays null unless isUp is true. lightTwo reads xin in two branches, so the up == 2 path
        // relies on isUp.
        GameObject xin = null;
        if(isUp){
            m_Panel.SetActiveExt(true);
            // In the promotion layout the progress group sits below the star panel.
            m_Some.transform.localPosition = new Vector3(0,-275,0);

            SpriteManager.GetInstance().SetCachedImage(m_Icon, DataEntry.danModel.getDanIcon(beforeDan)+"100", false);
            int num = DataEntry.danModel.getDan(beforeDan).starNum;
            if(num == 6){
                m_Xin.SetActiveExt(false);
                m_Xin2.SetActiveExt(true);
                xin = m_Xin2;
                for(int i = 1;i <= 6;i ++){
                    SpriteManager.Instance.SetCachedImage(xin.transform.Find(i + "/down").GetComponent<Image>(), "star", false);
                    if(num >= i){
                        int starNum = m_DicStar[num][i];
                        GameObject star2 = xin.transform.Find(starNum.ToString()).gameObject;
                        star2.SetActiveExt(true);
                        // The old rank's stars 1 to beforeStar are shown lit, as the starting
                        // point for lightOne and lightTwo.
                        if(i <= beforeStar){
                            star2.transform.Find("normal").gameObject.SetActiveExt(false);
                            star2.transform.Find("down").gameObject.SetActiveExt(true);
                        }else{
                            star2.transform.Find("normal").gameObject.SetActiveExt(true);
                            star2.transform.Find("down").gameObject.SetActiveExt(false);
                        }
                    }else{
                        xin.transform.Find(i.ToString()).gameObject.SetActiveExt(false);
                    }
                }

            }else{
                m_Xin.SetActiveExt(true);
                m_Xin2.SetActiveExt(false);
                xin = m_Xin;
                for(int i = 1;i <= 7;i ++){
                    SpriteManager.Instance.SetCachedImage(xin.transform.Find(i + "/down").GetComponent<Image>(), "star", false);
                    if(num >= i){
                        int starNum = m_DicStar[num][i];
                        GameObject star2 = xin.transform.Find(starNum.ToString()).gameObject;
                        star2.SetActiveExt(true);
                        if(i <= beforeStar){
                            star2.transform.Find("normal").gameObject.SetActiveExt(false);
                            star2.transform.Find("down").gameObject.SetActiveExt(true);
                        }else{
                            star2.transform.Find("normal").gameObject.SetActiveExt(true);
                            star2.transform.Find("down").gameObject.SetActiveExt(false);
                        }
                    }else{
                        xin.transform.Find(i.ToString()).gameObject.SetActiveExt(false);
                    }
                }
            }

            // Auto-hide for the promotion layout. Its callback hides root but leaves flag and
            // needShowGetSkill as they are.
            m_Timer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(10000, delegate
	        {

	            SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_Timer);
	            root.SetActiveExt(false);
	        });

            // The rotators are added only once, so repeated calls do not stack duplicate
            // MoveScript components.
            if(m_Zhuan1.transform.GetComponent<MoveScript>() == null){
                m_Zhuan1.AddComponent<MoveScript>();
            }

            if(m_Zhuan2.transform.GetComponent<MoveScript>() == null){
                m_Zhuan2.AddComponent<MoveScript>();
            }

            MoveScript moveA = m_Zhuan1.transform.GetComponent<MoveScript>();
            MoveScript moveB = m_Zhuan2.transform.GetComponent<MoveScript>();
            // The two decorative layers spin forever in opposite directions at the same speed.
            moveA.type = ENUM_ANIMATION_SCRIPT.ROTATION;
            moveA.direction = ENUM_DIRECTION.FOREVER;
            moveA.clockWise = false;
            moveA.speed = 20;
            moveA.loop = true;

            moveB.type = ENUM_ANIMATION_SCRIPT.ROTATION;
            moveB.direction = ENUM_DIRECTION.FOREVER;
            moveB.clockWise = true;
            moveB.speed = 20;
            moveB.loop = true;

        }else{

            // The non-promotion layout uses a longer auto-hide than the 10000 used when isUp is
            // true.
            m_Timer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(20000, delegate
	        {

	            SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_Timer);
	            root.SetActiveExt(false);
	        });
            m_Panel.SetActiveExt(false);
            // With the star panel hidden, the progress group moves up into its place.
            m_Some.transform.localPosition = new Vector3(0,30,0);
        }
        m_Some.SetActiveExt(true);
        root.SetActiveExt(true);
        // A next-score of 0 marks the top of the scale. The bar is pinned full with "max", and no
        // tween runs, so flag stays false until the timer hides the popup.
        if(DataEntry.danModel.GetNextScore(id, star) == 0){
            m_Slider.value = 1;
            m_Slider.transform.Find("Text").GetComponent<Text>().text = cup + "/" + "max";
        }else if(addCup > 0){
            if(up == 2){
                
                float time = 2;

                // Each fraction places a cup count inside its band from GetScore to GetNextScore.
                // For example, a band of 100 to 200 with 150 cups gives 0.5.
                float before = (beforeCup - DataEntry.danModel.GetScore(beforeDan,beforeStar)) *1.0f / (DataEntry.danModel.GetNextScore(beforeDan,beforeStar) - DataEntry.danModel.GetScore(beforeDan,beforeStar));
                float after = (cup - DataEntry.danModel.GetScore(id,star)) *1.0f / (DataEntry.danModel.GetNextScore(id,star) - DataEntry.danModel.GetScore(id,star));
                // Total distance the bar travels: the rest of the old band, one full band, then
                // the new fill. Each leg's duration is its distance times time/sum, so the speed
                // stays constant. For example, before 0.5 and after 0.25 give sum 1.75 and legs of
                // about 0.571, 1.143 and 0.286, which add up to 2.
                float sum = 1.0f - before + 1 + after;
                m_Slider.value = before;
                m_Slider.transform.Find("Text").GetComponent<Text>().text = beforeCup + "/" + DataEntry.danModel.GetNextScore(beforeDan,beforeStar);
                DoTweenForLua.DOValue(m_Slider,1,(1.0f - before) * (time / sum),delegate {
                    m_Slider.value = 0;
                    DoTweenForLua.DOValue(m_Slider,1,time / sum,delegate {
                        m_Slider.value = 0;
                        DoTweenForLua.DOValue(m_Slider,after,after *(time / sum),delegate {
                            // The star animation starts only once the bar has settled in the new
                            // band.
                            showDanUp(xin,id,star,2,beforeDan,beforeStar);
                            m_Slider.transform.Find("Text").GetComponent<Text>().text = cup + "/" + DataEntry.danModel.GetNextScore(id,star);
                        });
                    });
                });
                // The gain sound plays 200 after the bar starts moving. The timer clears itself so
                // it fires once.
                m_UpTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(200, delegate
                {
                    SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_UpTimer);
                    SoundManager.Instance.PlaySoundId("sound_45");
                });
            }else if(type == 0){
                // Same-band gain. For example, with a band of 100 to 200, cup 180 and addCup 30,
                // before is (180-100-30)/100 = 0.5 and after is 0.8. The bar moves over 1.
                float before = (cup - DataEntry.danModel.GetScore(id,star) - addCup) *1.0f / (DataEntry.danModel.GetNextScore(id,star) - DataEntry.danModel.GetScore(id,star));
                float after = (cup - DataEntry.danModel.GetScore(id,star)) *1.0f / (DataEntry.danModel.GetNextScore(id,star) - DataEntry.danModel.GetScore(id,star));
                m_Slider.value = before;
                m_Slider.transform.Find("Text").GetComponent<Text>().text = (cup - addCup) + "/" + DataEntry.danModel.GetNextScore(id,star);
                int beforeNum = (cup - addCup);
                DoTweenForLua.DOValue(m_Slider,after,1,delegate {
                    m_Slider.transform.Find("Text").GetComponent<Text>().text = cup + "/" + DataEntry.danModel.GetNextScore(id,star);
                    flag = true;
                });
                m_UpTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(200, delegate
                {
                    SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_UpTimer);
                    SoundManager.Instance.PlaySoundId("sound_45");
                });
            }else{
                // One band crossed: the bar fills to 1, resets to 0, then fills to after. The 1.6
                // total is split by distance, as in the up == 2 case.
                float before = (beforeCup - DataEntry.danModel.GetScore(beforeDan,beforeStar)) *1.0f / (DataEntry.danModel.GetNextScore(beforeDan,beforeStar) - DataEntry.danModel.GetScore(beforeDan,beforeStar));
                float after = (cup - DataEntry.danModel.GetScore(id,star)) *1.0f / (DataEntry.danModel.GetNextScore(id,star) - DataEntry.danModel.GetScore(id,star));

                float time = 1.6f;
                float sum = 1.0f - before + after;
                m_Slider.value = before;
                // During the first leg the label's denominator is GetScore(id,star), the start of
                // the new band.
                m_Slider.transform.Find("Text").GetComponent<Text>().text = beforeCup + "/" + DataEntry.danModel.GetScore(id,star);
                DoTweenForLua.DOValue(m_Slider,1,(1.0f - before) * (time / sum),delegate {
                    m_Slider.value = 0;
                    DoTweenForLua.DOValue(m_Slider,after,after * (time / sum),delegate {
                        m_Slider.transform.Find("Text").GetComponent<Text>().text = cup + "/" + DataEntry.danModel.GetNextScore(id,star);
                        // up is passed as 1, so lightOne rebuilds the new rank's row and pops its
                        // current star.
                        showDanUp(xin,id,star,1,beforeDan,beforeStar);
                    });
                });
                m_UpTimer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(200, delegate
                {
                    SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_UpTimer);
                    SoundManager.Instance.PlaySoundId("sound_45");
                });
            }

        }else{
            // No gain: the bar shows a loss within the band, or a drop into the band below. No
            // sound is scheduled and showDanUp is not called.
            if(type == 0){
                // Same formula as the gain case. With addCup negative, before is above after and
                // the bar moves down.
                float before = (cup - DataEntry.danModel.GetScore(id,star) - addCup) *1.0f / (DataEntry.danModel.GetNextScore(id,star) - DataEntry.danModel.GetScore(id,star));
                float after = (cup - DataEntry.danModel.GetScore(id,star)) *1.0f / (DataEntry.danModel.GetNextScore(id,star) - DataEntry.danModel.GetScore(id,star));
                m_Slider.value = before;
                m_Slider.transform.Find("Text").GetComponent<Text>().text = (cup - addCup) + "/" + DataEntry.danModel.GetNextScore(id,star);
                int beforeNum = (cup - addCup);
                DoTweenForLua.DOValue(m_Slider,after,1,delegate {
                    m_Slider.transform.Find("Text").GetComponent<Text>().text = cup + "/" + DataEntry.danModel.GetNextScore(id,star);
                    flag = true;
                });
            }else{
                // The previous cup count is placed inside the band above, GetNextScore to
                // GetNextNextScore, because the drop left that band.
                float before = (beforeCup - DataEntry.danModel.GetNextScore(id,star)) *1.0f / (DataEntry.danModel.GetNextNextScore(id,star) - DataEntry.danModel.GetNextScore(id,star));
                float after = (cup - DataEntry.danModel.GetScore(id,star)) *1.0f / (DataEntry.danModel.GetNextScore(id,star) - DataEntry.danModel.GetScore(id,star));
                float time = 1.6f;
                // Distance drained: before in the upper band, plus the top part (1 - after) of the
                // current band. For example, before 0.3 and after 0.6 give sum 0.7 and legs of
                // about 0.686 and 0.914.
                float sum = before + (1.0f - after);

                m_Slider.value = before;
                m_Slider.transform.Find("Text").GetComponent<Text>().text = beforeCup + "/" + DataEntry.danModel.GetNextNextScore(id,star);
                // The bar drains to 0, jumps to full, and drains to after. flag is released at the
                // end.
                DoTweenForLua.DOValue(m_Slider,0,before * (time / sum),delegate {
                    m_Slider.value = 1;
                    DoTweenForLua.DOValue(m_Slider,after,(1.0f - after) * (time / sum),delegate {
                        m_Slider.transform.Find("Text").GetComponent<Text>().text = cup + "/" + DataEntry.danModel.GetNextScore(id,star);
                        flag = true;
                    });
                }); 
            }
            
        }
    }
}
