/*
 * Static helpers called from Lua that wrap Unity work awkward to do from script. They resolve
 * components by type name, reparent and search the hierarchy, set layers and sorting orders, and
 * lay out digit images for numbers. Other helpers pack protocol ids, map numbers and weekday names
 * through fixed string tables, and forward pause, resume, shoot and effect requests to game
 * singletons. The only shared state is a static bit list. DailyTaskVatilyStatusList fills it and
 * SetDailyTaskVatilyStaus edits it, so they must be called in that order.
 */
using Engine;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Reflection;
using DG.Tweening;
using Engine.Utility;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using BehaviorDesigner.Runtime;
using System.Security;
using Game.UI.UIComponent;
using Game.UI;
using Logger = Engine.Utility.Logger;



//Lua专用工具类
public static class UtilsForLua
{
    #region .NET调用
    public static void InitUGUITools()
    {
    }
    #endregion


    #region UGUI 操作UI工具
    public static Component AddComponent(GameObject obj, string typeName)
    {
        // The name is looked up in GameTools.assembly first, then in the executing assembly, so a
        // name defined in both resolves to the first. Assembly.GetType needs the
        // namespace-qualified name. If neither assembly knows the name, null is returned and obj
        // is untouched.
        Assembly assembly = GameTools.assembly;
        if (assembly != null)
        {
            Type type = assembly.GetType(typeName);
            if (type != null)
            {
                return obj.AddComponent(type);
            }
        }

        assembly = Assembly.GetExecutingAssembly();
        Type targetType = assembly.GetType(typeName);
        if (targetType != null)
        {
            return obj.AddComponent(targetType);
        }

        return null;
    }

    public static Component GetComponent(GameObject obj, string typeName)
    {
        // A null obj returns null before any lookup. Names listed in the switch use the typed
        // generic lookup, and a name with no matching component on obj yields null.
        if(obj == null)
        {
            return null;
        }
        Component comp;
        switch(typeName)
        {
            case "RenderingAgent":
                comp = obj.GetComponent<RenderingAgent>();
                break;
            case "EventSystem":
                comp = obj.GetComponent<EventSystem>();
                break;
            case "StandaloneInputModule":
                comp = obj.GetComponent<StandaloneInputModule>();
                break;
            case "TouchInputModule":
                comp = obj.GetComponent<TouchInputModule>();
                break;
            case "Text":
                comp = obj.GetComponent<Text>();
                break;
            case "TextWrapper":
                comp = obj.GetComponent<Game.UI.TextWrapper>();
                break;
            case "InputField":
                comp = obj.GetComponent<InputField>();
                break;
            case "Button":
                comp = obj.GetComponent<Button>();
                break;
            case "Slider":
                comp = obj.GetComponent<Slider>();
                break;
            case "Canvas":
                comp = obj.GetComponent<Canvas>();
                break;
            case "Camera":
                comp = obj.GetComponent<Camera>();
                break;
            case "GraphicRaycaster":
                comp = obj.GetComponent<GraphicRaycaster>();
                break;
            case "RectTransform":
                comp = obj.GetComponent<RectTransform>();
                break;
            case "VerticalLayoutGroup":
                comp = obj.GetComponent<VerticalLayoutGroup>();
                break;
            case "HorizontalLayoutGroup":
                comp = obj.GetComponent<HorizontalLayoutGroup>();
                break;
            case "GridLayoutGroup":
                comp = obj.GetComponent<GridLayoutGroup>();
                break;
            case "ScrollRect":
                return obj.GetComponent<ScrollRect>();
            case "PropsProxy":
                comp = obj.GetComponent<PropsProxy>();
                break;
            case "Animator":
                comp = obj.GetComponent<Animator>();
                break;
            case "UGUITable":
                comp = obj.GetComponent<UGUITable>();
                break;
            case "Toggle":
                comp = obj.GetComponent<Toggle>();
                break;
            case "KToggle":
                comp = obj.GetComponent<KToggle>();
                break;
            case "UGUIClick":
                comp = obj.GetComponent<UGUIClick>();
                break;
            case "UGUIEventHandlerBase":
                comp = obj.GetComponent<UGUIEventHandlerBase>();
                break;
            case "Circle":
                comp = obj.GetComponent<Circle>();
                break;
            case "Arrow":
                comp = obj.GetComponent<Arrow>();
                break;
            case "ModAction" :
                comp = obj.GetComponent<ModAction>();
                break;
            case "RawImage":
                comp = obj.GetComponent<RawImage>();
                break;
            case "PolygonCollider2D":
                comp = obj.GetComponent<PolygonCollider2D>();
                break;
            case "ImageWrapper":
                comp = obj.GetComponent<ImageWrapper>();
                break;
            case "ParticleSystem":
                comp = obj.GetComponent<ParticleSystem>();
                break;  
            default:
                // Any name outside the switch goes through Unity's string-based GetComponent, so
                // other component types still work from Lua.
                comp = obj.GetComponent(typeName);
                break;
        }
        return comp;
    }
    public static void SetUICanvasCameraToRenderingAgent(GameObject go)
    {
        // Gives the object's RenderingAgent the root camera from the UGUI camera manager; an
        // object without a RenderingAgent is left as it is.
        RenderingAgent ra = go.GetComponent<RenderingAgent>();
        if (ra != null)
        {
            ra.UICamera = CameraManager.UGUICameraMgr.Instance.RootCamera; 
        }
    }

    public static Component GetComponent(Component compont,string typeName)
    {
        Component comp;
        // This narrow overload answers "Camera" with a Camera, and both "Toggle" and "KToggle"
        // with a KToggle. Every other name returns null without any lookup.
        switch (typeName)
        {
            case "Camera":
                comp = compont.GetComponent<Camera>();
                break;
            case "Toggle":
            case "KToggle":
                comp = (KToggle)compont.GetComponent<KToggle>();
                break;
            default:
                comp = null;
                break;                      
        }
        return comp;
    }
    public static void SetActive(GameObject obj, bool act)
    {
        obj.SetActiveExt(act);
    }

    public static void SetParent(GameObject parentObj, GameObject childObj)
    {
        bool ifKeepOriPosition = false;
        // A null parentObj makes this a no-op, but childObj must not be null because GetComponent
        // is called on it.
        if (parentObj == null)
        {
            return;
        }

        Transform childTransform = childObj.GetComponent<Transform>();
        RectTransform childRectTransform = childObj.GetComponent<RectTransform>();
        if (childTransform != null)
        {
            Transform parentTransform = parentObj.GetComponent<Transform>();
            childTransform.SetParentExt(parentTransform, ifKeepOriPosition);
        }
        else if(childRectTransform != null)
        {
            RectTransform parentRectTransform = parentObj.GetComponent<RectTransform>();
            childRectTransform.SetParentExt(parentRectTransform, ifKeepOriPosition);
        }
    }

    public static void SetParents(GameObject parentObj,GameObject childObj)
    {
        // The childObj test uses Unity's object truthiness, which is false for null or destroyed
        // objects. The local position, rotation and scale are then reset, so the child sits
        // exactly on the parent's origin whatever its earlier world placement.
        if (parentObj != null && childObj)
        {
            childObj.transform.parent = parentObj.transform;
            childObj.transform.localPosition = new Vector3(0, 0, 0);
            childObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            childObj.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public static void SetParent(Transform parentObj, Transform childObj)
    {
        bool ifKeepOriPosition = false;
        // Does nothing unless both transforms are non-null.
        if (parentObj != null && childObj != null)
        {
            childObj.SetParentExt(parentObj, ifKeepOriPosition);
        }
    }

    public static GameObject GetChildObject(GameObject parentObj, string childName)
    {
        if (parentObj == null)
        {
            return null;
        }

        // Transform.Find checks direct children and also accepts a slash-separated path. A null
        // parent or a missing child gives null.
        Transform targetChild = parentObj.transform.Find(childName);
        if (targetChild != null)
        {
            return targetChild.gameObject;
        }

        return null;
    }

    public static void Play(ParticleSystem partcle)
    {
        partcle.Play();
    }

    public static void Pause(ParticleSystem partcle)
    {
        partcle.Pause();
    }

    public static void SetParticleSortingOrder(ParticleSystem particle,int sortingOrder)
    {
        // Sets the order on each Renderer of the particle object and its descendants. The
        // argument-free GetComponentsInChildren skips inactive children.
        Renderer[] renderList = particle.gameObject.GetComponentsInChildren<Renderer>();
        for(int i = 0; i < renderList.Length; i++)
        {
            renderList[i].sortingOrder = sortingOrder; 
        }
    }

    public static void SetRectTransformSortingOrder(RectTransform rect, int sortingOrder)
    {
        // Only the Renderer on the same object is changed, and the object must have one because
        // the result is used without a null check.
        Renderer render = rect.GetComponent<Renderer>();
        render.sortingOrder = sortingOrder;
    }

    public static GameObject GetChildObjectByPath(GameObject pathRootObj,String path)
    {
        GameObject retObj = pathRootObj;
        // The path is walked one segment at a time through GetChildObject, so "A/B" finds child A
        // and then A's child B. The first missing segment stops the walk and returns null.
        String[] subPaths = path.Split('/');
        for(int i = 0; i < subPaths.Length;i++)
        {
            retObj = GetChildObject(retObj, subPaths[i]);
            if(retObj == null)
            {
                break;
            }
        }
        return retObj;
    }

    public static void SetAutoSize(RectTransform rectTrans, string targetType)
    {
        // Only "FullScreenWindow" changes anything: anchors spanning 0 to 1 with zero offsets make
        // the rect fill its parent exactly. "NormalWindow", "Component" and unknown names leave
        // the rect as it was.
        switch(targetType)
        {
            case "FullScreenWindow":
                rectTrans.anchorMax = Vector2.one;
                rectTrans.anchorMin = Vector2.zero;
                rectTrans.offsetMax = Vector2.zero;
                rectTrans.offsetMin = Vector2.zero;
                break;

            case "NormalWindow":
                break;

            case "Component":
                break;
        }
    }

    public static string Replace(string text)
    {
        // Every '*' becomes a newline, so "a*b" turns into two lines. Null and strings without '*'
        // come back unchanged.
        if (text != null && text.Contains("*"))
        {
            return text.Replace('*', '\n');
        }
        return text;
    }

    public static void CanvasCleanUp(GameObject canvas)
    {
    }

    public static void SetLayer(GameObject go,int layer)
    {
        // Recurses depth-first, so the object and all its descendants, active or not, end up on
        // the same layer.
        go.layer = layer;
        Transform t = go.transform;
        for(int i = 0, childCnt = t.childCount; i < childCnt; i++)
        {
            Transform child = t.GetChild(i);
            SetLayer(child.gameObject, layer);
        }
    }

    #endregion

    #region 网络协议，消息编号和消息机制
    public static int MakeProtoID(int modId, int msgId)
    {
        // Shift binds tighter than OR, so the module id sits above the low 8 bits and the message
        // id in them. Example: modId 3 and msgId 5 give 3*256 + 5 = 773. Distinct pairs give
        // distinct ids only while msgId stays within 0 to 255.
        return modId << 8 | msgId;
    }

    public static ByteArray CreateByteArray()
    {
        // Lets Lua obtain a new ByteArray through a plain static call.
        return new ByteArray();
    }

    
    #endregion 

    //战斗引导组建
    public static void SetArrow(Vector3 vect, bool type)
    {
        // Sets the static ArrowScript fields: flag is cleared, and the circle type and position
        // are stored.
        ArrowScript.flag = false;
        ArrowScript.circleType = type;
        ArrowScript.circleVect = vect;
    }

    //摇杆
    public static void MackScriptEnabled(GameObject gameObject, string component, bool flag)
    {
        (gameObject.GetComponent(component) as MonoBehaviour).enabled = flag;
    }

    #region 万能列表

    public static System.Text.StringBuilder numberToArray(int num)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Digits are appended least significant first, so 305 gives "503", and SetBattleValue
        // reads the builder backwards to restore display order. Zero gets an explicit "0" because
        // the loop would add nothing for it.
        if (num != 0)
        {
            while (num != 0)
            {
                int temp = num % 10;
                num = num / 10;
                sb.Append(temp.ToString());
            }
        }
        else
        {
            sb.Append("0");
        }
        return sb;
    }

    public static List<int> numberToList(int num)
    {
        // Same digit split as numberToArray but into ints, least significant first: 120 gives [0,
        // 2, 1] and 0 gives [0].
        List<int> numList = new List<int>();
        if (num != 0)
        {
            while (num != 0)
            {
                int temp = num % 10;
                num = num / 10;
                numList.Add(temp);
            }
            
        }
        else
        {
            numList.Add(0);
        }
        return numList;
    }
    
    public static void SetBattleValue(string png, System.Text.StringBuilder num, 
        GameObject template, Transform parent)
    {
        // Hiding every child first turns all of them into reuse candidates for IsHaved.
        ClearData(parent);
        // The walk runs from the last character to the first, so a reversed builder from
        // numberToArray is shown most significant digit first. Each character's child name is png
        // plus that character, and the same string is the sprite name.
        for (int i = num.Length - 1; i >= 0; i--)
        {
            string childName = png + num[i].ToString();
            // A hidden child with the same name is reused and then activated below. A repeated
            // digit, as in 11, therefore needs a second hidden copy, and without one a fresh copy
            // of template is instantiated.
            GameObject curGo = IsHaved(parent, childName);

            if (curGo == null)
            {
                curGo = GameObjectExt.Instantiate(template) as GameObject;
            }
            curGo.name = childName;

            SpriteManager.Instance.SetCachedImage(curGo.GetComponent<Image>(),
                childName, false);
            curGo.transform.SetParent(parent, false);
            // Moving each digit to the end keeps sibling order equal to display order, including
            // for reused children.
            curGo.transform.SetAsLastSibling();

            curGo.SetActiveExt(true);
        }
    }

    /// <summary>
    /// Returns the first hidden direct child whose name matches exactly, or null.
    /// </summary>
    static GameObject IsHaved(Transform parent, string childName)
    {
        // Only inactive matches count, so digits already placed in the current pass are never
        // picked a second time.
        for (int i = 0; i <= parent.childCount - 1; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == childName && !child.gameObject.activeSelf)
            {
                return child.gameObject;
            }
        }
        return null;
    }
    
     public static void SetArtNum(string png, int num, 
         GameObject template, GameObject parent)
     {
         // Splits num into reversed digits and hands them to SetBattleValue under parent's
         // transform.
         System.Text.StringBuilder array = numberToArray(num);
         SetBattleValue(png, array, template, parent.transform);
     }

    public static void ClearData(Transform parent)
    {
        // Children are hidden, not destroyed, so SetBattleValue can reuse them by name.
        for (int i = 0; i <= parent.childCount - 1; i++)
        {
            Transform child = parent.GetChild(i);
            child.gameObject.SetActiveExt(false);
        }
    }

    public static void CreateImageFontNum(GameObject parentObj, int targetNum, string nameStr, Dictionary<int, Image> ChildImageCPList)
    {
        // Shows targetNum as one image per digit under parentObj, comparing the child count with
        // the digit count to hide extras, create missing images or only update. ChildImageCPList
        // is keyed from 1, with key i holding the Image for child i-1. It must contain a key for
        // every existing child that receives a digit, or the indexer throws.
        int childCount = parentObj.transform.childCount;
        char[] targetNumChars = targetNum.ToString().ToCharArray();
        int targetNumLen = targetNumChars.Length;
        GameObject tempObj = null;
        if (childCount > targetNumLen)
        {
            // More children than digits: the first targetNumLen children are shown and updated,
            // and the rest are hidden. Example: 4 children and 57 leave children 0 and 1 showing 5
            // and 7, with children 2 and 3 hidden.
            for (int i = 1; i <= childCount; i++)
            {
                tempObj = parentObj.transform.GetChild(i - 1).gameObject;
                if (i <= targetNumLen)
                {
                    if (!tempObj.activeSelf)
                    {
                        tempObj.SetActive(true);
                    }
                    char charTemp = targetNumChars[i - 1];
                    Image temp = ChildImageCPList[i];
                    SpriteManager.GetInstance().SetCachedImage(temp, nameStr + charTemp);
                }
                else
                {
                    if (tempObj.activeSelf)
                    {
                        tempObj.SetActive(false);
                    }
                }
            }
        }
        else if (childCount < targetNumLen)
        {
            // Fewer children than digits: existing children take the leading digits, and new
            // ImageWrapper objects are created for the remainder. Example: 2 children and 345
            // update children 0 and 1 with 3 and 4, then create one object for 5 under key 3.
            for (int i = 1; i <= targetNumLen; i++)
            {
                if (i <= childCount)
                {
                    tempObj = parentObj.transform.GetChild(i - 1).gameObject;
                    if (!tempObj.activeSelf)
                    {
                        tempObj.SetActive(true);
                    }
                    SpriteManager.GetInstance().SetCachedImage(ChildImageCPList[i], nameStr + targetNumChars[i - 1]);
                }
                else
                {
                    GameObject newObj = new GameObject();
                    Image newImageWrapper = newObj.AddComponent<ImageWrapper>();
                    // Registering the new image under key i lets the next call update it through
                    // the dictionary instead of creating it again.
                    ChildImageCPList[i] = newImageWrapper;
                    SpriteManager.GetInstance().SetCachedImage(newImageWrapper, nameStr + targetNumChars[i - 1]);
                    SetParent(parentObj, newObj);
                }
            }
        }
        else
        {
            // Equal counts: every child is shown and updated, and nothing is created or hidden.
            for (int i = 1; i <= targetNumLen; i++)
            {
                tempObj = parentObj.transform.GetChild(i - 1).gameObject;
                if (!tempObj.activeSelf)
                {
                    tempObj.SetActive(true);
                }
                SpriteManager.GetInstance().SetCachedImage(ChildImageCPList[i], nameStr + targetNumChars[i - 1]);
            }
        }
    }

    #endregion

  /// <summary>
  /// Numeral words indexed by value, from zero through ten; NumToString reads from it.
  /// </summary>
  private  static string[] m_kNumbers = new string[]
        {
            "零",
            "一",
            "二",
            "三",
            "四",
            "五",
            "六",
            "七",
            "八",
            "九",
            "十"
        };

    public static string NumToString(uint num = 0)
    {
        // Values past the table are clamped to its last index, so 12 returns the same word as 10.
        // The default argument returns the word for zero.
        if (num >= m_kNumbers.Length)
        {
            num = (uint)m_kNumbers.Length -1;
        }
        return m_kNumbers[num];
    }

    static string[] m_kWeekDates = new string[]
        {
            "星期一",
            "星期二",
            "星期三",
            "星期四",
            "星期五",
            "星期六",
            "星期日"
        };
    
    public static int WeekToInt(string weekDate)
    {
        // Returns the 1-based position in m_kWeekDates, so the first entry gives 1 and the last
        // gives 7. Any string that matches nothing, null included, also returns 1.
        for (int i = 0; i < m_kWeekDates.Length; ++i)
        {
            if (weekDate == m_kWeekDates[i])
            {
                return i +1;
            }
        }
        return 1;
    }

    //暂停界面触发
    public static void PauseGame()
    {
        // Besides pausing global state, this stops the main role's movement. ReturnGame only
        // resumes global state.
        GlobalStateManager.Pause();
        EntityMainRole.Instance.MoveStop(true);
    }

    public static void LuaShoot()
    {
        // Forwards a shoot request to the main role singleton.
        EntityMainRole.Instance.RoleShoot();
    }

    //返回按钮触发
    public static void ReturnGame()
    {
        GlobalStateManager.Resume();
    }

    /// <summary>
    /// Null until DailyTaskVatilyStatusList builds it. SetDailyTaskVatilyStaus later edits and
    /// reverses it in place.
    /// </summary>
    static List<string> vatilyStatusList;

    //把status值转成2进制 返回二进制数据的数组
    public static List<string> DailyTaskVatilyStatusList(int num)
    {
        // The binary form is left-padded to at least five digits, split into one string per bit,
        // and reversed so index 0 is the lowest bit. Example: 6 is "110", padded to "00110",
        // giving ["0","1","1","0","0"]. Values needing more than five bits keep all their digits,
        // and a negative num yields its 32-bit two's-complement form.
        int taskNum = 5;
        string temp = Convert.ToString(num, 2);
        string charZero = string.Empty;
        if (temp.Length < taskNum)
        {
            for (int i = 0; i < taskNum - temp.Length; i++ )
            {
                charZero += "0";
            }
        }
        string newTemp = charZero + temp;
        vatilyStatusList = new List<string>();
        for (int i = 0; i < newTemp.Length; i++)
        {
            vatilyStatusList.Add(newTemp[i].ToString());
        }
        vatilyStatusList.Reverse();
        return vatilyStatusList;
    }

    //2进制重组 转成10进制数
    public static int SetDailyTaskVatilyStaus(int index ,string value)
    {
        // index is 1-based into the list built above. An index past the end, or a call before any
        // list exists, returns 0.
        if (vatilyStatusList == null || index - 1 >= vatilyStatusList.Count)
        {
            return 0;
        }
        vatilyStatusList[index - 1] = value;
        // Reversing restores most-significant-first order for parsing and leaves the shared list
        // in that order. A second call without rebuilding the list therefore counts index from the
        // other end. Example: after 6, setting index 1 to "1" gives "00111", which is 7.
        vatilyStatusList.Reverse();
        string temp = string.Empty;
        for (int i = 0; i < vatilyStatusList.Count; i++ )
        {
            temp += vatilyStatusList[i];
        }
        // Parsing into UInt16 throws OverflowException above 16 significant bits, and
        // FormatException if any entry is not "0" or "1".
        int tempStatus = Convert.ToUInt16(temp, 2);
        return tempStatus;
    }
    

    /// <summary>
    /// 动态加载完黑屏遮罩层完成后调用，让贴图移动
    /// </summary>
    public static void FingerFlag()
    {
        // Only sets the static flag on SceneFight.
        SceneFight.m_FingerFlag = true;
    }

	//创建特效播放特效
    public static void PlayEffect(uint effectId, float x, float y, float z, bool needRotate, Vector3 vrotate)
    {
        // The callback acts only when loading succeeds. It names the object storyeffect_ plus the
        // id, sets its local position, and applies a world rotation only when needRotate is true,
        // then plays the effect.
        IzCommonEffect.ON_LOAD_RES_FINISH func = (IzCommonEffect kEffect, bool bSucceed, object kArg) =>
            {
                if (bSucceed)
                {               
                     kEffect.m_kGO.name = "storyeffect_" + effectId;
                     kEffect.m_kGO.transform.localPosition = new Vector3(x, y, z);
                     if(needRotate)
                     {
                        kEffect.m_kGO.transform.rotation = Quaternion.Euler(new Vector3(vrotate.x,vrotate.y,vrotate.z));
                     }
                     kEffect.Play();
                     
                    
                }
            };
        // The effect is created from its id and its load is started with the callback above, which
        // captures all of this method's arguments.
        IzCommonEffectManager.ms_kSig.CreateEffect(effectId).LoadResByType(func);
    }

    public static void SendPhoto(string path)
    {
        byte[] bt = FileTools.ToBytes(path);
        List<sbyte> photoBuffer = new List<sbyte>();
        for (int i = 0; i < bt.Length; i++)
        {
            photoBuffer.Add((sbyte)bt[i]);
        }
    }

    /// <summary>
    /// 文件是否存在
    /// </summary>
    public static bool FileIsExit(string path)
    {
       return FileTools.IsExistFile(path);
    }

    public static void UpdateServerXML()
    {
        string content =
    "<root>\r\n<server>\r\n<index>1</index>\r\n<id>2</id>\r\n<name>外网服</name>\r\n<ip>192.168.1.61</ip>\r\n<port>10026</port>\r\n<ip2>192.168.1.61</ip2>\r\n<port2>30000</port2>\r\n<state>1</state>\r\n<!-- 1流畅2拥挤3爆满4维护 -->\r\n<new>0</new>\r\n<open>1427850000</open>\r\n<flag>1</flag>\r\n<debug>false</debug>\r\n<version>0.0.0.4</version>\r\n</server>\r\n\r\n<server>\r\n<index>2</index>\r\n<id>2</id>\r\n<name>外网服</name>\r\n<ip>192.168.1.61</ip>\r\n<port>10026</port>\r\n<ip2>192.168.1.61</ip2>\r\n<port2>30000</port2>\r\n<state>1</state>\r\n<!-- 1流畅2拥挤3爆满4维护 -->\r\n<new>0</new>\r\n<open>1427850000</open>\r\n<flag>1</flag>\r\n<debug>false</debug>\r\n<version>0.0.0.4</version>\r\n</server>\r\n</root>";
        // Parses the XML text above into an element, reads its server entries into
        // Game.Global.serverConfig keyed by uint, and then copies the root element's apkUrl
        // attribute into GameTools.apkUrl.
        SecurityElement element = GameTools.GetSecurityElement(content);
        Game.Global.serverConfig= XMLReader.ReadStrConfigs<uint, ServerConfig>(element, "server.xml服务器数据列表出错!");
        GameTools.apkUrl = element.Attribute("apkUrl");
    }
}
