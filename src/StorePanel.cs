/*
 * Runs the store panel as a singleton: InitPanel binds its widgets once, and startUp shows the
 * coin count and builds one row per entry of store list 1 by cloning a template under the grid.
 * Each row's duihuan, zhuangbei and xiexia buttons send ShopExchange or ItemEquip requests. The
 * replies come back as dispatcher events, and onShopExchange and onEquit then work out again which
 * button each row shows, from the current gun and the owned items. Every path that sets row
 * buttons leaves exactly one of duihuan, zhuangbei and xiexia active.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Engine;

public class StorePanel : BasePanel
{
    private Button m_Tab1;
    private Button m_Tab2;
    private Button m_Tab3;
    private Button m_BtnClose;


    /// <summary>
    /// Overlay dialogs that InitPanel hides. In this class only m_tip2 is opened, by onShopExchange
    /// when the reply is 0, and each overlay is closed by its mask or close buttons.
    /// </summary>
    private GameObject m_tip1;
    private GameObject m_tip2;
    private GameObject m_tip3;
    private GameObject m_tip4;

    private Button m_tip1Mask;
    private Button m_tip1Close;

    private Button m_tip2Mask;
    private Button m_tip2Quit;
    private Button m_tip2ToGame;

    private Button m_tip3Mask;

    private Button m_tip4Mask;
    private Button m_tip4Close;

    /// <summary>
    /// Shows DataEntry.roleModel.Coin. It is refreshed on startUp, on C2C_MONEY_UPDATE_STORE and
    /// after a nonzero exchange reply.
    /// </summary>
    private Text m_CoinNum;

    /// <summary>
    /// Parent of all store rows. Its child named item is the template that show1 clones, and each
    /// clone is named by its store id so later calls can find it again.
    /// </summary>
    private GameObject m_Grid;
    private GameObject m_Item;

    /// <summary>
    /// Created on the first read of Instance and returned on every later read.
    /// </summary>
    private static StorePanel instance = null;

    public StorePanel()
    {
        this.base_name = PanelConst.STORE_PANEL;
    }
    public static StorePanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new StorePanel();
            }
            return instance;
        }
    }
    /// <summary>
    /// Must run before startUp, any handler or changeBtn, because every widget field is assigned
    /// here. Each path must exist under uiSprite: if it does not, Find returns null and
    /// GetComponent throws.
    /// </summary>
    public override void InitPanel(RectTransform uiSprite)
    {
        base.InitPanel(uiSprite);

        m_Tab1 = uiSprite.transform.Find("panel/tab/1").GetComponent<Button>();
        m_Tab2 = uiSprite.transform.Find("panel/tab/2").GetComponent<Button>();
        m_Tab3 = uiSprite.transform.Find("panel/tab/3").GetComponent<Button>();
        m_BtnClose = uiSprite.transform.Find("panel/btnClose").GetComponent<Button>();

        m_tip1 = uiSprite.transform.Find("panel/tip1").gameObject;
        m_tip2 = uiSprite.transform.Find("panel/tip2").gameObject;
        m_tip3 = uiSprite.transform.Find("panel/tip3").gameObject;
        m_tip4 = uiSprite.transform.Find("panel/tip4").gameObject;
        // Overlays start hidden; only click and event handlers change them afterwards.
        m_tip1.SetActiveExt(false);
        m_tip2.SetActiveExt(false);
        m_tip3.SetActiveExt(false);
        m_tip4.SetActiveExt(false);
        m_tip1Mask = m_tip1.transform.Find("mask").GetComponent<Button>();
        m_tip1Close = m_tip1.transform.Find("tip1Close").GetComponent<Button>();
        m_tip2Mask = m_tip2.transform.Find("mask").GetComponent<Button>();
        m_tip2Quit = m_tip2.transform.Find("quit").GetComponent<Button>();
        m_tip2ToGame = m_tip2.transform.Find("toGame").GetComponent<Button>();
        m_tip3Mask = m_tip3.transform.Find("mask").GetComponent<Button>();
        m_tip4Mask = m_tip4.transform.Find("mask").GetComponent<Button>();
        m_tip4Close = m_tip4.transform.Find("tip4Close").GetComponent<Button>();

        // Loads the coin icon next to m_CoinNum from the sprite cache under the name jiaonang.
        SpriteManager.GetInstance().SetCachedImage(uiSprite.transform.Find("panel/righTop/label").GetComponent<Image>(), "jiaonang");
        m_CoinNum = uiSprite.transform.Find("panel/righTop/num").GetComponent<Text>();

        m_Grid = uiSprite.transform.Find("panel/list/grid").gameObject;
        m_Item = m_Grid.transform.Find("item").gameObject;

        // Marks tab 1 as selected, which matches show1 always building store list 1.
        changeBtn(1);
        // AddListener accumulates, so addClick must run only once per instance, or each handler
        // would fire once per call.
        addClick();
    }
    public void addClick()
    {
        // Tab 1 is already the list on screen, so its click does nothing. Tabs 2 and 3 only show
        // red tip message 1070 and never call changeBtn.
        m_Tab1.onClick.AddListener(() => { 
        
        });
        m_Tab2.onClick.AddListener(() => {
            string msg = StringFilterUtil.GetMsgByMessageID(1070);
            QuickTips.ShowRedQuickTips(msg);
        });
        m_Tab3.onClick.AddListener(() => {
            string msg = StringFilterUtil.GetMsgByMessageID(1070);
            QuickTips.ShowRedQuickTips(msg);
        });
        m_BtnClose.onClick.AddListener(() => {
            ClosePanel();
        });
        m_tip1Mask.onClick.AddListener(() => {
            m_tip1.SetActiveExt(false);
        });
        m_tip1Close.onClick.AddListener(() => { 
            m_tip1.SetActiveExt(false);
        });
        m_tip2Mask.onClick.AddListener(() => {
            m_tip2.SetActiveExt(false);
        });
        m_tip3Mask.onClick.AddListener(() =>
        {
            m_tip3.SetActiveExt(false);
        });
        m_tip4Mask.onClick.AddListener(() =>
        {
            m_tip4.SetActiveExt(false);
        });
        m_tip2Quit.onClick.AddListener(() => {
            m_tip2.SetActiveExt(false);
        });
        // Closes the dialog before closing the whole panel.
        m_tip2ToGame.onClick.AddListener(() => {
            m_tip2.SetActiveExt(false);
            ClosePanel();
        });

    }
    /// <summary>
    /// Every listener added here must be removed in RemoveListeners with the same handler and type
    /// argument, or a closed panel would keep receiving events.
    /// </summary>
    public override void StartListeners()
    {
        base.StartListeners();
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_SHOP_EXCHANGE, onShopExchange);
        GameDispatcher.AddEventListener<int>(CSharpGameEvent.C2C_ITEM_EQUIP, onEquit);
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_MONEY_UPDATE_STORE, onCoin);
    }
    public override void RemoveListeners()
    {
        base.RemoveListeners();
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_SHOP_EXCHANGE, onShopExchange);
        GameDispatcher.RemoveEventListener<int>(CSharpGameEvent.C2C_ITEM_EQUIP, onEquit);
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_MONEY_UPDATE_STORE, onCoin);

    }
    private void onCoin()
    {
        m_CoinNum.text = DataEntry.roleModel.Coin.ToString();
    }
    /// <summary>
    /// Reply to ShopExchange. A param of 0 opens tip2 and leaves the rows as they are. Any other
    /// value refreshes the coin text, shows green message 1030 and works out the row buttons again.
    /// </summary>
    private void onShopExchange(int param)
    {
        if (param == 0)
        {
            m_tip2.SetActiveExt(true);
        }
        else
        {
            m_CoinNum.text = DataEntry.roleModel.Coin.ToString();
            string msg = StringFilterUtil.GetMsgByMessageID(1030);
            QuickTips.ShowGreenQuickTips(msg);
            // Starts at child 1 because show1 puts list rows at sibling index index+1. Every child
            // from index 1 on must have a numeric name for int.Parse, as show1's clones do. Hidden
            // rows are updated as well.
            for (int i = 1; i < m_Grid.transform.childCount; i++)
            {
                Transform child = m_Grid.transform.GetChild(i);
                // Order of checks: the current gun shows xiexia and the equip mark. Otherwise an
                // owned item shows zhuangbei and an unowned one shows duihuan, and in both of
                // those cases the equip mark is hidden.
                if (DataEntry.storeModel.getItemIdById(int.Parse(child.name)) == DataEntry.roleModel.CurGun)
                {
                    child.Find("btn/duihuan").gameObject.SetActiveExt(false);
                    child.Find("btn/zhuangbei").gameObject.SetActiveExt(false);
                    child.Find("btn/xiexia").gameObject.SetActiveExt(true);
                    child.Find("equip").gameObject.SetActiveExt(true);
                }
                else
                {
                    if(DataEntry.storeModel.IsHave(DataEntry.storeModel.getItemIdById(int.Parse(child.name))))
                    {
                        child.Find("btn/duihuan").gameObject.SetActiveExt(false);
                        child.Find("btn/zhuangbei").gameObject.SetActiveExt(true);
                        child.Find("btn/xiexia").gameObject.SetActiveExt(false);
                    }
                    else
                    {
                        child.Find("btn/duihuan").gameObject.SetActiveExt(true);
                        child.Find("btn/zhuangbei").gameObject.SetActiveExt(false);
                        child.Find("btn/xiexia").gameObject.SetActiveExt(false);
                    }
                    child.Find("equip").gameObject.SetActiveExt(false);
                }
            }
        }
    }
    /// <summary>
    /// Reply to ItemEquip. A param of 0 picks message 1031 and any other value picks 1032. Either
    /// way the rows are refreshed with the same rule as onShopExchange, because the current gun
    /// decides where the equip mark and xiexia appear.
    /// </summary>
    private void onEquit(int param)
    {
        if (param == 0)
        {
            string msg = StringFilterUtil.GetMsgByMessageID(1031);
            QuickTips.ShowGreenQuickTips(msg);
        }
        else
        {
            string msg = StringFilterUtil.GetMsgByMessageID(1032);
            QuickTips.ShowGreenQuickTips(msg);
        }

        for (int i = 1; i < m_Grid.transform.childCount; i++)
        {
            Transform child = m_Grid.transform.GetChild(i);
            if (DataEntry.storeModel.getItemIdById(int.Parse(child.name)) == DataEntry.roleModel.CurGun)
            {
                child.Find("btn/duihuan").gameObject.SetActiveExt(false);
                child.Find("btn/zhuangbei").gameObject.SetActiveExt(false);
                child.Find("btn/xiexia").gameObject.SetActiveExt(true);
                child.Find("equip").gameObject.SetActiveExt(true);
            }
            else
            {
                if (DataEntry.storeModel.IsHave(DataEntry.storeModel.getItemIdById(int.Parse(child.name))))
                {
                    child.Find("btn/duihuan").gameObject.SetActiveExt(false);
                    child.Find("btn/zhuangbei").gameObject.SetActiveExt(true);
                    child.Find("btn/xiexia").gameObject.SetActiveExt(false);
                }
                else
                {
                    child.Find("btn/duihuan").gameObject.SetActiveExt(true);
                    child.Find("btn/zhuangbei").gameObject.SetActiveExt(false);
                    child.Find("btn/xiexia").gameObject.SetActiveExt(false);
                }
                child.Find("equip").gameObject.SetActiveExt(false);
            }
        }

    }
    /// <summary>
    /// The coin text and rows are rebuilt on each startUp, so values changed while the panel was
    /// closed are picked up.
    /// </summary>
    public override void startUp(object obj = null)
    {
        base.startUp(obj);
        m_CoinNum.text = DataEntry.roleModel.Coin.ToString();
        show1();
    }
    /// <summary>
    /// Hides every grid child, then shows and orders only the rows in store list 1. Rows are
    /// matched by name through Transform.Find, which also finds inactive children, so a row hidden
    /// earlier is reused rather than cloned again.
    /// </summary>
    public void show1()
    {
        int l = m_Grid.transform.childCount;
        for (int i = 0; i < l; i++)
        {
            m_Grid.transform.GetChild(i).gameObject.SetActiveExt(false);
        }
   
        List<StoreVo> list = DataEntry.storeModel.GetStoreList(1);
        for (int i = 0; i < list.Count; i++)
        {
            // Copy of i for the closures below. Capturing i itself would give every handler the
            // loop's final value.
            int index = i;
            GameObject item = null;

            if (m_Grid.transform.Find(list[i].id.ToString()) != null)
            {
                item = m_Grid.transform.Find(list[i].id.ToString()).gameObject;
            }

            // Only a new row is filled and wired. A reused row keeps the texts, icons, day text
            // and listeners set when it was created, including the list captured then. Each call
            // still refreshes its position, buttons and visibility.
            if (item == null)
            {
                item = m_Item.Instantiate() as GameObject;
                item.transform.SetParent(m_Grid.transform, false);
                item.name = list[i].id.ToString();
                Transform btnTran = item.transform.Find("btn");
                string msg = StringFilterUtil.GetMsgByMessageID(1088);
                // On confirm, the row's store id passed as the alert's last argument reaches the
                // callback, which casts it to int for ShopExchange.
                btnTran.Find("duihuan").GetComponent<Button>().onClick.AddListener(() => {
                    AlertManager.GetInstance().showAlert(msg, (id) => {
                        ProtoRequest.ShopExchange((int)id);
                    }, null, list[index].id);
                
        
                });
                btnTran.Find("zhuangbei").GetComponent<Button>().onClick.AddListener(() =>
                {
                    ProtoRequest.ItemEquip(list[index].itemId);
                });
                btnTran.Find("xiexia").GetComponent<Button>().onClick.AddListener(() =>
                {
                    // xiexia sends ItemEquip with 0 in place of an item id.
                    ProtoRequest.ItemEquip(0);
                });
                SpriteManager.GetInstance().SetCachedImage(item.transform.Find("icon").GetComponent<Image>(), list[index].icon);
                SpriteManager.GetInstance().SetCachedImage(item.transform.Find("coin").GetComponent<Image>(), "jiaonang");
                item.transform.Find("num").GetComponent<Text>().text = list[index].money.ToString();
                item.transform.Find("desc").GetComponent<Text>().text = list[index].itemIntro;
                item.transform.Find("name").GetComponent<Text>().text = list[index].itemName;
                string text = string.Empty;
                bool ishave = false;
                // Scans GunList for entries with this row's itemId. A match with endTime 0 appends
                // message 1089, a timed match overwrites text, and any match sets ishave so the
                // store's useDay text is skipped.
                for (int j = 0; j < DataEntry.roleModel.GunList.Count; j++)
                {
                    if (DataEntry.roleModel.GunList[j].itemId == list[index].itemId)
                    {
                        if (DataEntry.roleModel.GunList[j].endTime == 0)
                        {
                            string t = StringFilterUtil.GetMsgByMessageID(1089);
                            text += t;
                        }
                        else
                        {
                            // The 24*60*60 divisor treats the times as seconds, and integer
                            // division truncates. With 302400 s left the result is 3, which is
                            // shown as 4. With exactly 604800 s the result is 7 and stays 7. With
                            // 6 days 23 hours left the result is 6, which is shown as 7.
                            int day = DataEntry.roleModel.GunList[j].endTime - TimeManager.GetInstance().GetServerTime();
                            day = day / (24 * 60 * 60);
                            string stext = StringFilterUtil.GetMsgByMessageID(1090);
                            string utext = StringFilterUtil.GetMsgByMessageID(1091);
                            text = stext + "：" + (day == 7 ? day : (day + 1)) + utext;
                        }
                        ishave = true;
                    }
                }
                // For a gun the player does not have, shows message 1092 with the store's useDay
                // for this store id.
                if (!ishave)
                {
                    int day = DataEntry.storeModel.useDay(list[index].id);
                    string stext = StringFilterUtil.GetMsgByMessageID(1092);
                    string utext = StringFilterUtil.GetMsgByMessageID(1091);
                    text = stext + "："+day+utext;
                }
             
                item.transform.Find("day").GetComponent<Text>().text = text;
            }
            // Puts each row at index+1 so the grid order follows the list order and sibling 0
            // comes before every row. onShopExchange and onEquit rely on this when they start at
            // child 1.
            item.transform.SetSiblingIndex((index + 1));
            GameObject duihuan = item.transform.Find("btn/duihuan").gameObject;
            GameObject zhuangbei = item.transform.Find("btn/zhuangbei").gameObject;
            GameObject xiexia = item.transform.Find("btn/xiexia").gameObject;
            // Button state is worked out on every call, for reused rows too, from CurGun and
            // IsHave.
            if (list[index].itemId == DataEntry.roleModel.CurGun)
            {
                duihuan.SetActiveExt(false);
                zhuangbei.SetActiveExt(false);
                xiexia.SetActiveExt(true);
                item.transform.Find("equip").gameObject.SetActiveExt(true);
            }
            else
            {
                if(DataEntry.storeModel.IsHave(list[index].itemId))
                {
                    duihuan.SetActiveExt(false);
                    zhuangbei.SetActiveExt(true);
                    xiexia.SetActiveExt(false);
                }
                else
                {
                    duihuan.SetActiveExt(true);
                    zhuangbei.SetActiveExt(false);
                    xiexia.SetActiveExt(false);
                }
                item.transform.Find("equip").gameObject.SetActiveExt(false);
            }
            item.SetActiveExt(true);
        }
    }
    public void show2()
    {

    }
    public void show3()
    {

    }
    /// <summary>
    /// Each tab has a normal and a down child. A flag of 1 to 3 shows down on that tab only, and
    /// any other value shows down on all three. For example, changeBtn(2) leaves tabs 1 and 3
    /// normal.
    /// </summary>
    public void changeBtn(int flag)
    {
        switch (flag)
        {
            case 1:
                m_Tab1.transform.Find("normal").gameObject.SetActiveExt(false);
                m_Tab1.transform.Find("down").gameObject.SetActiveExt(true);

                m_Tab2.transform.Find("normal").gameObject.SetActiveExt(true);
                m_Tab2.transform.Find("down").gameObject.SetActiveExt(false);

                m_Tab3.transform.Find("normal").gameObject.SetActiveExt(true);
                m_Tab3.transform.Find("down").gameObject.SetActiveExt(false);
                break;
            case 2:
                m_Tab1.transform.Find("normal").gameObject.SetActiveExt(true);
                m_Tab1.transform.Find("down").gameObject.SetActiveExt(false);

                m_Tab2.transform.Find("normal").gameObject.SetActiveExt(false);
                m_Tab2.transform.Find("down").gameObject.SetActiveExt(true);

                m_Tab3.transform.Find("normal").gameObject.SetActiveExt(true);
                m_Tab3.transform.Find("down").gameObject.SetActiveExt(false);
                break;
            case 3:
                m_Tab1.transform.Find("normal").gameObject.SetActiveExt(true);
                m_Tab1.transform.Find("down").gameObject.SetActiveExt(false);

                m_Tab2.transform.Find("normal").gameObject.SetActiveExt(true);
                m_Tab2.transform.Find("down").gameObject.SetActiveExt(false);

                m_Tab3.transform.Find("normal").gameObject.SetActiveExt(false);
                m_Tab3.transform.Find("down").gameObject.SetActiveExt(true);
                break;
            default:
                m_Tab1.transform.Find("normal").gameObject.SetActiveExt(false);
                m_Tab1.transform.Find("down").gameObject.SetActiveExt(true);

                m_Tab2.transform.Find("normal").gameObject.SetActiveExt(false);
                m_Tab2.transform.Find("down").gameObject.SetActiveExt(true);

                m_Tab3.transform.Find("normal").gameObject.SetActiveExt(false);
                m_Tab3.transform.Find("down").gameObject.SetActiveExt(true);
                break;
        }
    }

}
