/*
 * Holds one chat message and builds its bubble from a template object. GetChatItem clones the
 * template, places it at posY and shows the "me" half when type is 0 and the "other" half
 * otherwise. It then fills the head icon, the display name and either a text bubble or a voice
 * button. For text it resizes the bubble to fit the message and grows the clone's root by the same
 * amount. Finally it stores the root height in Height, so a caller can stack the next item below.
 * The properties read and write the fields directly.
 */
using UnityEngine;

using UnityEngine.UI;
using Engine;
using DG.Tweening;

public class ChatItem
{
    GameObject gameObject;

    int roleId;
    int headId;//头像id
    float height;

    int id;
    int voiceId;
    string msg;
    int type;
    string name;
    /// <summary>
    /// voiceId defaults to 0, which GetChatItem treats as a plain text message; any other value
    /// gets a voice button.
    /// </summary>
    public ChatItem(int id, string msg, int type, string name, int roleId,int headId,int voiceId=0)
    {
        this.id = id;
        this.msg = msg;
        this.type = type;
        this.name = name;
        this.voiceId = voiceId;
        this.roleId = roleId;
        this.headId = headId;
    }

    public GameObject GetChatItem(GameObject gameObject,float posY)
    {
        
       // From here on gameObject names the returned instance, which is renamed to the message id.
       gameObject = GameObjectExt.Instantiate(gameObject, false);
       gameObject.name = id.ToString();
	   RectTransform rect=gameObject.transform.GetComponent<RectTransform>();
	   rect.anchoredPosition = new Vector2(0, posY);

       Transform contentTrans=null;
       if (type == 0)
       {
           //isMe
           UtilsExtends.SetActiveExt(gameObject.transform.Find("me").gameObject, true);
           UtilsExtends.SetActiveExt(gameObject.transform.Find("other").gameObject, false);
           contentTrans=gameObject.transform.Find("me");
       }
       else
       {
           //other
           UtilsExtends.SetActiveExt(gameObject.transform.Find("me").gameObject, false);
           UtilsExtends.SetActiveExt(gameObject.transform.Find("other").gameObject, true);
           contentTrans=gameObject.transform.Find("other");
       }

       //头像
       RawImage icon = contentTrans.Find("icon").GetComponent<RawImage>();
	   SpriteManager.GetInstance().SetHeadRawImage(icon, headId.ToString());
      
       string roleName=string.Empty;

       if (type != 0 )
       {
           if (string.IsNullOrEmpty(name))
           {
               // A nameless sender is shown as roleId XORed with PanelConst.DEFAUT_INT, formatted
               // as uppercase hex; roleId 0 gives "921016".
               roleName = ((PanelConst.DEFAUT_INT)^roleId ).ToString("X");
           }
           else
           {
               roleName = name;
           }
       }
       else
       {
           roleName = "我";
       }
       
       //昵称
       contentTrans.Find("name").GetComponent<Text>().text = roleName;
       //messgae or voice
       if (voiceId==0)
       {
           UtilsExtends.SetActiveExt(contentTrans.Find("laba").gameObject, false);
           UtilsExtends.SetActiveExt(contentTrans.Find("text").gameObject, true);
           RectTransform normalRect=  contentTrans.Find("normal").GetComponent<RectTransform>();
           Text textComp = contentTrans.Find("text").GetComponent<Text>();
           
           textComp.text = msg;
           float h = normalRect.rect.height;
           //宽 280
           Debug.Log("message:" + textComp.preferredHeight);
           // Bubble width is the text's preferred width plus 30, capped at 280, and its height is
           // the preferred height plus 30: text 100 wide gives 130, text 400 wide gives 280.
           normalRect.sizeDelta = new Vector2(textComp.preferredWidth + 30 < 280 ? textComp.preferredWidth + 30 : 280, textComp.preferredHeight + 30);
           if (type == 0)
           {
               // Only the local player's text switches to upper-left alignment, and only once its
               // preferred height is above 30.
               if (textComp.preferredHeight > 30)
               {
                   textComp.alignment = TextAnchor.UpperLeft;
               }
           }
           // h now holds the bubble's change in height, which is added to the root so a taller
           // message takes more room: 60 before and 90 after grows the root by 30.
           h = normalRect.rect.height - h;
           rect.sizeDelta = new Vector2(rect.rect.width, rect.rect.height + h);
       }
       else
       {
           UtilsExtends.SetActiveExt(contentTrans.Find("text").gameObject, false);
           var labaTrans=contentTrans.Find("laba");
           UtilsExtends.SetActiveExt(labaTrans.gameObject, true);
           SpriteManager.GetInstance().SetCachedImage(labaTrans.GetComponent<Image>(), "laba",false);
           // Tapping the speaker first sets the play-sound flag, then asks the plugin to play the
           // recording for voiceId passed as a string.
           labaTrans.GetComponent<Button>().onClick.AddListener(() => {
               SingletonMonoBehaviour<PluginCBTool>.Instance.SetPlaySoundFlag(true);
               Engine.PluginTool.Instance.PlayRecordVoice(voiceId.ToString());
           });
       }
        
       
           // Height keeps its default 0 until this line has run or the setter is used, so read it
           // only after GetChatItem.
           height=gameObject.transform.GetComponent<RectTransform>().rect.height;
           return gameObject;
    }

    public int HeadId
    {
        get
        {
            return headId;
        }

        set
        {
            headId = value;
        }
    }

    public float Height
    {
        get
        {
            return height;
        }

        set
        {
            height = value;
        }
    }

    public int RoleId
    {
        get
        {
            return roleId;
        }

        set
        {
            roleId = value;
        }
    }

    public int Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public int VoiceId
    {
        get
        {
            return voiceId;
        }

        set
        {
            voiceId = value;
        }
    }

    public string Msg
    {
        get
        {
            return msg;
        }

        set
        {
            msg = value;
        }
    }

    public int Type
    {
        get
        {
            return type;
        }

        set
        {
            type = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }

        set
        {
            name = value;
        }
    }
}
