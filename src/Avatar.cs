/*
 * Builds a character from table-driven pieces loaded out of asset bundles: body modules chosen to
 * cover the body parts left uncovered by clothing, one skin texture slot, 19 ornament slots
 * mounted on named bones, and 17 clothing slots. Every change path edits the working state
 * (equips, cloths, skins, dummys), adds the ids it expects to load to loadingList, clears
 * beAssembled and starts CoLoadAllAvatars. Each loaded or failed piece reports through
 * OnAvatarEquipt. When that set empties, OnAvatarEquipt destroys the replaced objects, measures
 * the height and starts CoCombine, which sets up the animator and raises OnAssembled. ChangeItem
 * requests that arrive mid-load are queued and replayed one per frame by Update. Combine bakes the
 * parts into one mesh and prunes bones, and Disintegration rebuilds a fresh spine afterwards.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Engine;
using DG.Tweening;
using LuaInterface;

public class Avatar : MonoBehaviour
{
    /// <summary>
    /// Parent for most clothing and body modules, and the fallback parent when a bone entry is
    /// null; Combine deactivates its children after baking and Disintegration reactivates them.
    /// </summary>
    public Transform transPart;
    /// <summary>
    /// Its local Y is set by InitShoes from the shoe table height in hundredths, e.g. a height of 5
    /// lifts the model by 0.05.
    /// </summary>
    public Transform transYPos;
    /// <summary>
    /// Wings attach here instead of to the rig and are not rebound to bones; Disintegration
    /// repoints it at the same-named node of the new spine.
    /// </summary>
    public Transform transWings;
    /// <summary>
    /// Root of the skeleton that InitBone walks to build the bone-name map used by every rebind.
    /// </summary>
    public Transform bonesRoot;

    /// <summary>
    /// False from the moment a load is requested until OnAvatarEquipt sees loadingList drained;
    /// most public change methods refuse to run or queue their request while it is false.
    /// </summary>
    [HideInInspector]
    public bool beAssembled = true;
    /// <summary>
    /// Raised at the end of CoCombine; starting from an empty delegate lets it be invoked when
    /// nothing has subscribed.
    /// </summary>
    public event Action<Avatar> OnAssembled = delegate {};

    /// <summary>
    /// Holds the original equips, skins, ornaments and sex; restore methods read back from it, and
    /// the working arrays are copies of it.
    /// </summary>
    private AvatarInfo player;
    /// <summary>
    /// Ids still expected to report through OnAvatarEquipt; being a set, one report clears an id
    /// however many times it was added.
    /// </summary>
    private HashSet<int> loadingList;
    /// <summary>
    /// ChangeItem requests received while loading; Update replays the head of the list once the
    /// avatar is assembled again.
    /// </summary>
    private List<DB_Item> changeList = new List<DB_Item>();
    /// <summary>
    /// Bone name to transform for the current skeleton; names under bonesRoot must be unique
    /// because InitBone fills it with Dictionary.Add, which throws on a repeated key.
    /// </summary>
    private Dictionary<string, Transform> bones;
    /// <summary>
    /// Instantiated body modules indexed by NudeModule.ModuleID; SetAvatar sizes it 20 for boys and
    /// 37 otherwise, so module ids must fit below that count.
    /// </summary>
    private GameObject[] nudeGo; // Current body modules
    /// <summary>
    /// Maps each instantiated piece to the Resource it came from; DestroyGo removes entries and
    /// OnDestroy clears it.
    /// </summary>
    private Dictionary<GameObject, Resource> assetTable = new Dictionary<GameObject, Resource>();
    /// <summary>
    /// Shoe-dependent suffix from the shoes table, appended as "name_suffix" to the OneLeg asset
    /// for girls and the Socks asset for boys.
    /// </summary>
    private string suffix = string.Empty;

    /// <summary>
    /// Seventeen clothing slots indexed by AvatarType value; an entry's go stays null until
    /// CoLoadAllAvatars instantiates it.
    /// </summary>
    private AvatarItem[] cloths;
    /// <summary>
    /// Skin slots indexed by type minus Skin_1; a null tex marks a texture that CoLoadAllAvatars
    /// still has to load.
    /// </summary>
    private SkinItem[] skins = new SkinItem[1];
    /// <summary>
    /// Material and original texture captured before the first fashion texture replaced it, so
    /// RestoreOriginalSkin and InitSkin can put it back without loading.
    /// </summary>
    private SkinItem[] oldSkin = new SkinItem[1];
    private int bodyModules;
    /// <summary>
    /// Nineteen ornament slots indexed by type minus Ornament1; InitBone creates the entries, so it
    /// must run before anything touches them.
    /// </summary>
    private DummyItem[] dummys = new DummyItem[19];
    /// <summary>
    /// Working copy of the clothing ids, 0 meaning an empty slot; it diverges from player.equips as
    /// items are changed or suits expanded.
    /// </summary>
    private int[] equips;
    /// <summary>
    /// Items whose objects must be destroyed because something replaced them; ExchangeAvatar
    /// destroys matching ones early and OnAvatarEquipt destroys the rest when loading ends.
    /// </summary>
    private List<AvatarItem> avOld;
    /// <summary>
    /// Module ids used by the current load; OnAvatarEquipt destroys body modules not in it and then
    /// clears it.
    /// </summary>
    List<int> nudeList;
    int layer;

    /// <summary>
    /// Bakes the children of transPart into one skinned mesh for Combine and owns the baked result.
    /// </summary>
    SkinnedMeshBaker baker;
    /// <summary>
    /// Per-slot ids supplied by the currently worn suit, or null when no suit is expanded;
    /// RemoveSuit and ConflictSuit rely on it.
    /// </summary>
    int[] suitList;

    /// <summary>
    /// Top of the combined local bounds of all skinned renderers, measured by GetHeight after each
    /// load; 1.8 until then.
    /// </summary>
    public float Height {get; private set;}
    /// <summary>
    /// Must be set true from outside before Combine or Disintegration do anything.
    /// </summary>
    public bool CanCombine { get; set; }

    /// <summary>
    /// Indices into the module list from InitNudes that CoLoadAllAvatars should instantiate or
    /// reactivate.
    /// </summary>
    List<int> visibleNudes = new List<int>();

    /// <summary>
    /// Material of the face body module, captured when a module whose asset name contains "_face"
    /// is loaded.
    /// </summary>
    public Material emote { get; private set; }
    public int win;
    /// <summary>
    /// Shoe type driving the foot module choice and the asset suffix; InitShoes resets it to
    /// WearingHighHeels when no shoes are worn.
    /// </summary>
    public int shoesType = (int)NudeFootModuleType.WearingHighHeels;

    /// <summary>
    /// True while the baked mesh replaces the separate parts; Combine and Disintegration each act
    /// only from the opposite state.
    /// </summary>
    private bool beCombine = false;

    /// <summary>
    /// True only during the first load: renderers created then stay disabled until every piece is
    /// in place, then are enabled together.
    /// </summary>
    private bool beCreate = true;

    /// <summary>
    /// Must run before SetData: it creates the slot arrays, the baker on transPart and the layer
    /// that every loaded piece is moved to.
    /// </summary>
    private void Awake()
    {
        Height = 1.8f;
        avOld = new List<AvatarItem>();
        bones = new Dictionary<string, Transform>();
        cloths = new AvatarItem[17];
        visibleNudes = new List<int>();
        loadingList = new HashSet<int>();
        nudeList = new List<int>();
        equips = new int[17];
        layer = LayerMask.NameToLayer("ModelLayer");
        baker = new SkinnedMeshBaker(transPart.gameObject);
        assetTable = new Dictionary<GameObject, Resource>();
        CanCombine = false;
        beCreate = true;
        UnGfx.SetLayerRecursively(gameObject, layer);
        Debug.Log("layer >>>>>>>>>>  "+layer);
    }

    /// <summary>
    /// Only drops the instance-to-resource map; the instances themselves go away with this object's
    /// hierarchy.
    /// </summary>
    private void OnDestroy()
    {
        if (assetTable == null)
            return;

        assetTable.Clear();
    }

    /// <summary>
    /// Stored for GetResultActionID to pick from.
    /// </summary>
    public void SetWin(int win)
    {
        this.win = win;
    }

    /// <summary>
    /// Integer Random.Range excludes its upper bound, hence the +1: win 0 gives 60, 61 or 62, win 1
    /// gives 66, 67 or 68, and any other value gives 0.
    /// </summary>
    public int GetResultActionID()
    {
        int resultActionID = 0;
        int firstIdle = 60;
        int lastIdle = 62;
        if(win == 0)
        {
            resultActionID = UnityEngine.Random.Range(firstIdle, lastIdle + 1);
        }
        else if(win == 1)
        {
            resultActionID = UnityEngine.Random.Range(66, 68 + 1);
        }
        return resultActionID;
    }

    /// <summary>
    /// Entry point for a new character; beAssembled is cleared first so the completion check in
    /// OnAvatarEquipt can run when the load drains.
    /// </summary>
    public void SetData(AvatarInfo p)
    {
        beAssembled = false;
        player = p;

        Debug.LogFormat("Begin create avatar {0}", Time.frameCount);
        SetAvatar();
    }

    /// <summary>
    /// Forwards to the baker, so it affects only the baked mesh.
    /// </summary>
    public void Show(bool flag)
    {
        if (baker != null)
        {
            baker.Show(flag);
        }
    }

    public AvatarInfo GetPlayer()
    {
        return player;
    }

    /// <summary>
    /// Order matters: InitBone creates the ornament entries that InitDummy fills, InitSuit expands
    /// a suit into equips before InitClothPart turns equips into cloths, and only then does the
    /// load start. Array.Copy takes the first 17 ids into the working copy so player.equips stays
    /// the original.
    /// </summary>
    void SetAvatar()
    {
        bodyModules = player.sex == (int)RoleSex.Boy ? 20 : 37;
        nudeGo = new GameObject[bodyModules];
        visibleNudes.Clear();

        Array.Copy(player.equips, equips, 17);

        InitBone();
        InitDummy();
        InitSkin();
        InitSuit(ref equips);

        InitClothPart();
        LoadAvatar();
    }

    /// <summary>
    /// Every change path ends here; each call starts a new pass of the loading coroutine, which
    /// skips pieces that already have instances.
    /// </summary>
    void LoadAvatar()
    {
        StartCoroutine(CoLoadAllAvatars());
    }

    /// <summary>
    /// Builds a fresh item from a table row with no instance; hides lists the body parts it covers
    /// and hideEquips the clothing slots it displaces.
    /// </summary>
    AvatarItem Item2AvItem(DB_Item item)
    {
        return new AvatarItem()
        {
            id = item.ID,
            bundleName = item.AssetBundleName,
            assetName = item.AssetName,
            type = item.Type,

            hides = Utility.str2IntList(item.HideBody),
            hideEquips = Utility.str2IntList(item.HideEquips),
        };
    }

    /// <summary>
    /// Rebuilds the bone map from the current skeleton, then points each ornament slot at its bone
    /// from dummy2Bone. The slot index is key minus Ornament1, e.g. key Ornament1 + 3 lands in slot
    /// 3. If the bone name is missing, the slot keeps its previous parent; existing ornament
    /// objects are moved onto the new parent with a reset pose.
    /// </summary>
    void InitBone()
    {
        bones.Clear();
        UnGfx.DepthFirstTraversal(bonesRoot, t =>
        {
            bones.Add(t.name, t);
        });

        Dictionary<int, string> dic = AvatarTable.Instance.dummy2Bone;
        foreach (KeyValuePair<int, string> kv in dic)
        {
            int type = kv.Key - (int)AvatarType.Ornament1;

            if (dummys[type] == null)
                dummys[type] = new DummyItem();

            dummys[type].type = kv.Key;
            if (!bones.ContainsKey(kv.Value))
            {
                Debug.LogErrorFormat("dummy2Bone >>骨骼列表中不存在名字为：{0}的骨骼", kv.Value);
                continue;
            }

            dummys[type].parent = bones[kv.Value];

            if (dummys[type].go != null)
            {
                Transform t = dummys[type].go.transform;
                t.parent = dummys[type].parent;
                // These two ornament types get an x offset of 0.036 on girls; every other type
                // sits at the bone origin.
                if (dummys[type].type == (int) AvatarType.Ornament17 || dummys[type].type == (int) AvatarType.Ornament1)
                {
                    t.transform.localPosition = (player.sex == (int)RoleSex.Girl) ? new Vector3(0.036f, 0f, 0f) : Vector3.zero;
                }
                else
                {
                    t.transform.localPosition = Vector3.zero;
                }
                t.localRotation = Quaternion.identity;
            }
        }
    }

    /// <summary>
    /// Copies the player's original ornament ids into all 19 slots and destroys current ornament
    /// objects so the next load instantiates them again; every slot must already hold an entry
    /// created by InitBone.
    /// </summary>
    void InitDummy()
    {
        for (int i = 0; i < 19; ++i)
        {
            dummys[i].id = player.dummys[i];

            if (dummys[i].go != null)
            {
                DestroyGo(dummys[i].go);
                dummys[i].go = null;
            }
        }
    }

    /// <summary>
    /// A 0 in player.skins means go back to the original: the fashion texture is unloaded, the slot
    /// falls back to oldSkin and its texture is reassigned to the material. A nonzero id that
    /// differs from the slot unloads the old texture and leaves tex null, so CoLoadAllAvatars
    /// fetches the new one; a missing slot is created with tex null for the same reason.
    /// </summary>
    void InitSkin()
    {
        for (int i = 0; i < player.skins.Length; ++i)
        {
            if (player.skins[i] == 0) // need restore
            {
                if (skins[i] != null && skins[i].id != 0 && skins[i].tex != null)
                {
                    Resources.UnloadAsset(skins[i].tex);
                    skins[i].tex = null;
                    skins[i] = oldSkin[i];
                }

                if (oldSkin[i] != null)
                    oldSkin[i].mat.mainTexture = oldSkin[i].tex;
            }
            else
            {
                if (skins[i] != null && skins[i].id != player.skins[i])
                {
                    Resources.UnloadAsset(skins[i].tex);
                    skins[i].tex = null;
                    skins[i].id = player.skins[i];
                }

                if (skins[i] == null)
                {
                    skins[i] = new SkinItem();
                    skins[i].id = player.skins[i];
                    skins[i].type = i + (int)SkinType.Skin_1;
                }
            }
        }
    }

    /// <summary>
    /// Expands a nonzero suit id into its parts, writing each part into both the passed array and
    /// suitList. Pants or socks clear the skirt and a skirt clears pants and socks, so when a suit
    /// lists both kinds, the one listed later wins. Every part id must be in the item table, since
    /// the result of GetAvatarItem is used directly.
    /// </summary>
    void InitSuit(ref int[] AvatarList)
    {
        if (AvatarList [ (int)AvatarType.Suit ] != 0)
        {
            List<int> suitEquips = AvatarTable.Instance.GetSuitEquips(AvatarList [ (int)AvatarType.Suit ]);
            suitList = new int[17];
            if (suitEquips == null)
                Debug.LogErrorFormat("Avatar {0} is a suit, but not have items", AvatarList[(int)AvatarType.Suit]);

            foreach (var equipmentID in suitEquips)
            {
                var avatarItem = GetAvatarItem(equipmentID); // 服装部位里面会有重复，可能会导致加载两个模型玩家数据错乱
                AvatarList[ avatarItem.type ] = avatarItem.id;
                suitList[ avatarItem.type] = avatarItem.id;

                if (avatarItem.type == (int)AvatarType.Pants || avatarItem.type == (int)AvatarType.Socks)
                    AvatarList[(int)AvatarType.Skirt] = 0;
                else if (avatarItem.type == (int)AvatarType.Skirt)
                {
                    AvatarList[(int)AvatarType.Pants] = 0;
                    AvatarList[(int)AvatarType.Socks] = 0;
                }
            }
        }
    }

    // 不能脱掉全部服装，如果脱掉下衣则穿原来的，若原来为null则添加默认服装
    void BanUndress()
    {
        // Acts only when no skirt is worn. With both pants and socks empty and an original skirt,
        // it puts the skirt back and stops; otherwise each empty lower slot takes the player's own
        // item, or the sex's default when the player had none.
        if (equips[(int)AvatarType.Skirt] == 0 )
        {
            if (equips[(int)AvatarType.Pants] == 0 && equips [(int)AvatarType.Socks] == 0 && player.equips[(int)AvatarType.Skirt] != 0)
            {
                equips[(int)AvatarType.Skirt] = player.equips[(int)AvatarType.Skirt];
                return;
            }

            int[] avList = player.sex == (int)RoleSex.Girl ? AvatarTable.Instance.girlAvList : AvatarTable.Instance.boyAvList;
            if (equips[(int)AvatarType.Pants] == 0)
            {
                int pantsId = player.equips[(int)AvatarType.Pants];
                equips[(int)AvatarType.Pants] = pantsId != 0 ? pantsId : avList[(int)AvatarType.Pants];
            }

            if (equips[(int)AvatarType.Socks] == 0)
            {
                int socksId = player.equips[(int)AvatarType.Socks];
                equips[(int)AvatarType.Socks] = socksId != 0 ? socksId : avList[(int)AvatarType.Socks];
            }
        }
    }

    /// <summary>
    /// For each slot the suit filled, restores the player's own item if it differs from the suit
    /// part, otherwise the sex's default, then forgets the suit; other slots are untouched.
    /// </summary>
    void RemoveSuit(ref int[] AvatarList)
    {
        if (suitList != null)
        {
            for (int i = 0; i < (int)AvatarType.EndOfCloth; ++i)
            {
                if (suitList [i] != 0)
                {
                    // An original id equal to the suit part means the slot only held it because of
                    // the suit, so the default is used instead.
                    if (player.equips[i] != 0 && player.equips[i] != suitList[i])
                    {
                        AvatarList[i] = player.equips[i];
                    }
                    else
                    {
                        int[] avList = player.sex == (int)RoleSex.Girl ? AvatarTable.Instance.girlAvList : AvatarTable.Instance.boyAvList;
                        AvatarList[i] = avList[i];
                    }
                }
            }
            suitList = null;
        }
    }

    /// <summary>
    /// A skirt takes precedence: with one set, pants and socks are cleared before the slots are
    /// built. Each nonzero id below Suit becomes a cloths entry and a pending load; ids missing
    /// from the table leave the slot null while equips keeps the id. The shoe suffix must be known
    /// before AdapterToShoes renames the leg assets.
    /// </summary>
    void InitClothPart()
    {
        if (equips [ (int)AvatarType.Skirt ] != 0)
        {
            equips [ (int)AvatarType.Pants ] = 0;
            equips [ (int)AvatarType.Socks ] = 0;
        }

        for (int i = 0; i < (int) AvatarType.Suit; ++i)
        {
            var item = equips[ i ];

            if (item == 0)
                continue;

            var itemInfo = GetAvatarItem(item);

            if (itemInfo != null)
            {
                // An item's table type must equal the slot it is worn in, because cloths is
                // indexed by type.
                UnGfx.Assert(itemInfo.type == i,
                    string.Format("Item table id {0} Type {1} not match {2}", item, itemInfo.type, i));

                loadingList.Add(item);
                cloths[ i ] = itemInfo;
            }
        }

        InitShoes();

        AdapterToShoes();
    }

    /// <summary>
    /// Returns null and logs when the id is not in the item table.
    /// </summary>
    AvatarItem GetAvatarItem(int itemId)
    {
        AvatarItem avatarItem = null;

        DB_Item item = AvatarTable.Instance.GetItem(itemId);
        if (item != null)
        {
            avatarItem = Item2AvItem(item);
        }
        else
        {
            Debug.LogErrorFormat("Item table does not contains ID: {0}", itemId);
        }

        return avatarItem;
    }

    /// <summary>
    /// The default type applies when no shoes are worn; otherwise the shoe item's ShoesType picks
    /// the table row by sex. If the row is missing, the method returns early and the previous
    /// height and suffix stay.
    /// </summary>
    void InitShoes()
    {
        shoesType = (int)NudeFootModuleType.WearingHighHeels;
        AvatarItem avItemShoes = cloths[(int)AvatarType.Shoes];
        if (avItemShoes != null)
        {
            DB_Item item = AvatarTable.Instance.GetItem(avItemShoes.id);
            shoesType = item.ShoesType;
        }

        DB_ShoesItem shoesItem = AvatarTable.Instance.GetShoesItem(player.sex, shoesType);
        if (shoesItem == null)
        {
            Debugger.LogError("Table ShoesItem does not have a shoes type {0}, player sex {1}", shoesType, player.sex);
            return;
        }

        if (transYPos)
        {
            transYPos.localPosition = new Vector3(0, shoesItem.Height / 100f, 0);
        }
            
        suffix = shoesItem.Suffix;
    }

    /// <summary>
    /// Appends to whatever name is already there, so it must only run on items freshly built from
    /// the table, as InitClothPart provides; e.g. "Leg01" with suffix "H" becomes "Leg01_H".
    /// </summary>
    void AdapterToShoes()
    {
        // 女装鞋子调整资源名字
        if (cloths[(int) AvatarType.OneLeg] != null && player.sex == (int) RoleSex.Girl)
        {
            cloths[(int)AvatarType.OneLeg].assetName = string.Format("{0}_{1}", cloths[(int)AvatarType.OneLeg].assetName, suffix);
        }

        // 男装鞋子调整资源名字
        if (cloths[(int)AvatarType.Socks] != null && player.sex == (int)RoleSex.Boy)
        {
            cloths[(int)AvatarType.Socks].assetName = string.Format("{0}_{1}", cloths[(int)AvatarType.Socks].assetName, suffix);
        }
    }

    /// <summary>
    /// Starts with body parts 1 through 16 and removes every part any worn item hides; e.g. an item
    /// hiding {3, 4} leaves 1, 2 and 5 to 16.
    /// </summary>
    List<int> GetVisibleParts()
    {
        int count = player.sex == (int)RoleSex.Boy ? 16 : 16;
        var visibleParts = new List<int>();
        for (int i = 1; i <= count; ++i)
            visibleParts.Add(i);

        for (int i = 0; i < 17; ++i)
        {
            var av = cloths[i];
            if (av != null)
            {
                foreach (var p in av.hides)
                    visibleParts.Remove(p);
            }
        }
        return visibleParts;
    }

    /// <summary>
    /// True when every element of rhs is in lhs; an empty rhs gives true.
    /// </summary>
    bool ListContains(List<int> lhs, List<int> rhs)
    {
        foreach (var hide in rhs)
        {
            if (!lhs.Contains(hide))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Greedy cover in table order: a module is taken when all its parts are still visible, its
    /// parts are then removed, and the walk stops once nothing is left. E.g. visible {1,2,3} with
    /// modules A{1,2}, B{2,3}, C{3} takes A, skips B because 2 is gone, takes C, giving
    /// visibleNudes [0, 2]. The returned list mirrors the table but carries foot substitutions at
    /// the chosen indices.
    /// </summary>
    List<NudeModule> InitNudes()
    {
        var visibleParts = GetVisibleParts();
        var nudeModules = AvatarTable.Instance.GetNudeModules(player.sex);
        // A copy, so substituting foot modules never alters the table's own list.
        var nudeList = new List<NudeModule>(nudeModules);        

        visibleNudes.Clear();

        for (int i = 0; i < nudeModules.Count; ++i)
        {
            NudeModule nude = nudeModules[i];
            
            bool setNude = ListContains(visibleParts, nude.Parts);
            if (setNude)
            {
                // For girls in non-beach shoes, a module covering the foot is swapped for the
                // module of the same Type made for the current shoe type, if one exists; its parts
                // are then the ones removed.
                if (player.sex == (int)RoleSex.Girl && shoesType != (int) NudeFootModuleType.CommonBeach
                    && nude.Parts.Contains((int)NudePartType.Foot))
                {
                    var replaceNude = nudeModules.Find(p => p.FootType == shoesType && p.Type == nude.Type);
                    if (replaceNude != null)
                    {
                        nude = replaceNude;
                    }
                }

                visibleNudes.Add(i);
                nudeList[i] = nude;

                foreach (var p in nude.Parts)
                    visibleParts.Remove(p);
            }

            if (visibleParts.Count == 0)
                break;
        }

        // Leftover parts mean the table has no module set that fits; the last module covering all
        // of them is added as a fallback, even if it overlaps chosen ones.
        if (visibleParts.Count > 0)
        {
            Debug.LogErrorFormat("AvatarBody does not containt body parts: {0}", Utility.IntList2str(visibleParts));

            int lastIndex = nudeModules.FindLastIndex(p => ListContains(p.Parts, visibleParts));

            if (lastIndex >= 0 && lastIndex < nudeModules.Count)
            {
                visibleNudes.Add(lastIndex);
                nudeList[lastIndex] = nudeModules[lastIndex];
            }
        }
        return nudeList;
    }

    /// <summary>
    /// Resolves the bone names listed in the table for this asset to transforms of the shared rig,
    /// falling back to a same-named child inside the instance; names found in neither place are
    /// logged and skipped, so the bones array can be shorter than the list. DynamicBone roots and
    /// child skinned renderers are then bound the same way, each child using its own name's bone
    /// list.
    /// </summary>
    void ReBindBone(GameObject go, string bundleName, string assetName)
    {
        SkinnedMeshRenderer smr = go.GetComponent<SkinnedMeshRenderer>();
        UnGfx.Assert(smr != null, string.Format("Resource {0} in bundle {1} does not have a skin", assetName, bundleName));
        if (smr == null)
            return;

        // Keeps enabled renderers updating while their original bounds are off screen, since the
        // rebound bones can move the mesh away from them.
        if (smr.enabled)
            smr.updateWhenOffscreen = true;

        var smrBones = AvatarTable.Instance.GetBones(assetName);
        UnGfx.Assert(smrBones != null, string.Format("Asset {0} from bundle {1} can't find bones in file SMRB.txt", assetName, bundleName));

        List<Transform> _bones = new List<Transform>();

        if (smrBones != null && smrBones.Count > 0)
        {
            foreach (string bone in smrBones)
            {
                Transform t = null;
                if (bones.TryGetValue(bone, out t) && t != null)
                {
                    _bones.Add(t);
                }

                if (t == null)
                {
                    t = Utility.FindChild(go.transform, bone);
                    if (t != null)
                        _bones.Add(t);
                    else
                        Debug.LogErrorFormat("{0}: Bone name {1} does not exists in dictionary allBones", assetName, bone);
                }
            }
            smr.bones = _bones.ToArray();
        }

        DynamicBone[] dboneGo = go.GetComponentsInChildren<DynamicBone>();
        for (int i = 0; i < dboneGo.Length; i++)
        {
            var dybone = dboneGo[i];
            if (dybone.m_Root == null && !string.IsNullOrEmpty(dybone.RootBone))
            {
                // Searches only the bones resolved for the top renderer; a root name not among
                // them leaves m_Root null.
                dybone.m_Root = _bones.Find(e => e.name == dybone.RootBone);
            }
        }

        SkinnedMeshRenderer[] childSmrs = go.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        if (childSmrs != null)
        {
            for (int i = 0; i < childSmrs.Length; ++i)
            {
                var childSmr = childSmrs[i];
                // GetComponentsInChildren includes the object's own renderer, which was bound
                // above.
                if (!childSmr || childSmr.gameObject == go)
                    continue;

                var childSmrBones = AvatarTable.Instance.GetBones(childSmr.name);
                if (childSmrBones == null)
                {
                    UnGfx.Assert(childSmrBones != null, string.Format("Asset {0} from bundle {1} can't find bones in file SMRB.txt", childSmr.name, bundleName));
                    continue;
                }

                List<Transform> chiBones = new List<Transform>();

                if (childSmr.enabled)
                    childSmr.updateWhenOffscreen = true;

                foreach (string bone in childSmrBones)
                {
                    Transform t = null;
                    if (bones.TryGetValue(bone, out t) && t != null)
                    {
                        chiBones.Add(t);
                    }

                    if (t == null)
                    {
                        t = Utility.FindChild(go.transform, bone);
                        if (t != null)
                            chiBones.Add(t);
                        else
                            Debug.LogErrorFormat("{0}: Bone name {1} does not exists in dictionary allBones", assetName,
                                bone);
                    }
                }
                childSmr.bones = chiBones.ToArray();
            }
        }
    }

    /// <summary>
    /// Every expected id reports here, including failed loads, and -1 when no clothing needed
    /// loading. ExchangeAvatar first destroys what this id replaces. The last report of a pending
    /// load destroys the rest of avOld and every body module whose id was not used this pass,
    /// measures the height, marks the avatar assembled and starts CoCombine.
    /// </summary>
    void OnAvatarEquipt(int itemID)
    {
        loadingList.Remove(itemID);
        ExchangeAvatar(itemID);

        if (loadingList.Count == 0 && beAssembled == false)
        {
            foreach (var av in avOld)
            {
                if (av.go != null)
                    DestroyGo(av.go);
            }

            // 销毁身体模块
            for (int i = 0; i < nudeGo.Length; ++i)
            {
                // 如果没有出现在当前列表中，则销毁
                if (!nudeList.Contains(i) && nudeGo[i] != null)
                {
                    DestroyGo(nudeGo[i]);
                    nudeGo[i] = null;
                }
            }

            avOld.Clear();
            nudeList.Clear();

            GetHeight();
            beAssembled = true;

            StartCoroutine(CoCombine());
        }
    }

    /// <summary>
    /// Waits a frame, makes sure ModAction exists, and with a weapon equipped loads the animator
    /// controller named by the weapon id divided by 100 and the sex, e.g. id 12345 and sex 1 give
    /// "123_controller_1". The controller is replaced only when none is set or its name differs
    /// from that path. Idle starts two frames later and OnAssembled fires one frame after that on
    /// every path.
    /// </summary>
    IEnumerator CoCombine()
    {
        yield return null;

        ModAction _ModAction = gameObject.GetComponent<ModAction>();
        if (_ModAction == null)
        {
            _ModAction = gameObject.AddComponent<ModAction>();
        }

        var av = cloths[(int)AvatarType.Weapon];
        if (av != null && av.id != 0)
        {
            var path = URLConst.GetAvatar(av.id / 100 + "_controller_" + player.sex);
            if ((GetComponent<Animator>().runtimeAnimatorController == null || GetComponent<Animator>().runtimeAnimatorController.name != path))
            {
                ResourceManager.Instance.DownLoadBundle(path, null, 500);
                Resource file = ResourceManager.Instance.GetResource(path, false);
                if (file != null)
                {
                    while (!file.IsDone)
                        yield return null;

                    GetComponent<Animator>().runtimeAnimatorController = file.MainAsset as RuntimeAnimatorController;
                }
                else
                {
                    Debug.LogErrorFormat("加载AnimatorController失败，请检查资源{0}是否存在！", path);
                }
                yield return null;
                yield return null;
                PlayIdle();
            }else
            {
                yield return null;
                yield return null;
                PlayIdle();
            }
        }else
        {
            yield return null;
            yield return null;
            PlayIdle();
        }
        yield return null;
        OnAssembled(this);
    }

    /// <summary>
    /// Returns quietly without an Animator; clears the up and down event parameters and sets the
    /// whole-body parameter to one of two values depending on whether a weapon is worn.
    /// </summary>
    public void PlayIdle()
    {
        Animator animator = gameObject.GetComponent<Animator>();
        if(animator == null) return;
        animator.SetInteger("EVENT_ID_UP", 0);
        animator.SetInteger("EVENT_ID_DOWN", 0);

        var av = cloths[(int)AvatarType.Weapon];
        if (av != null && av.id != 0)
        {
            animator.SetInteger("EVENT_ID_ALL", 330000);
        }else
        {
            animator.SetInteger("EVENT_ID_ALL", 331000);
        }
    }

    /// <summary>
    /// Starts the three fixed actions first, then the requested one unless it is 7 or -1, which the
    /// fixed set already covers.
    /// </summary>
    public void PlayAction(int acitonId)
    {
        ModAction _ModAction = gameObject.GetComponent<ModAction>();
        if (_ModAction == null)
        {
            _ModAction = gameObject.AddComponent<ModAction>();
        }
        _ModAction.enabled = true;
        _ModAction.ActionBegin_Const(7, true);
        _ModAction.ActionBegin_Const(3, true);
        _ModAction.ActionBegin_Const(2, true);

        if (acitonId != 7 && acitonId != -1)//7 == Stand_2 ModAction索引 -1, 站立时的动作
            _ModAction.ActionBegin_Const(acitonId, true);
    }

    /// <summary>
    /// Like PlayAction, then schedules nextActionID after the action's length at 30 frames per
    /// second, e.g. 45 frames wait 1.5 seconds; nothing is scheduled for 7 or -1.
    /// </summary>
    public void PlayResultAciton(int acitonId,int nextActionID)
    {
        ModAction _ModAction = gameObject.GetComponent<ModAction>();
        if (_ModAction == null)
        {
            _ModAction = gameObject.AddComponent<ModAction>();
        }
        _ModAction.enabled = true;
        _ModAction.ActionBegin_Const(7, true);
        _ModAction.ActionBegin_Const(3, true);
        _ModAction.ActionBegin_Const(2, true);

        if (acitonId != 7 && acitonId != -1)//7 == Stand_2 ModAction索引 -1, 站立时的动作
        {
            _ModAction.ActionBegin_Const(acitonId, true);
            int frameCount = DataEntry.actionFrameModel.GetFrameByActionID(acitonId);
            float time = ((float)(frameCount) / 30f);
            StartCoroutine(PlayNextAction(nextActionID, time));
        }
    }

    private IEnumerator PlayNextAction(int nextActionID, float time)
    {
        yield return new WaitForSeconds(time);
        PlayAction(nextActionID);
    }

    private EyeAnim aniEye;
    /// <summary>
    /// Adds the eye animation once and gives it the face material, which is set only after a face
    /// module has loaded.
    /// </summary>
    void AddEyeAnim()
    {
        if (aniEye == null)
        {
            aniEye = UnGfx.GetSafeComponent<EyeAnim>(gameObject);
            aniEye.mat = emote;
        }
    }

    /// <summary>
    /// Deactivates first because Destroy takes effect at the end of the frame, so the piece
    /// disappears immediately; the asset map entry is dropped too.
    /// </summary>
    void DestroyGo(GameObject go)
    {
        BindNodeList bnl = go.GetComponent<BindNodeList>();
        if (bnl != null)
            bnl.Destroy();

        go.SetActive(false);
        Destroy(go);
        assetTable.Remove(go);
    }

    /// <summary>
    /// Union of the local bounds of all skinned renderers below this object, starting from an empty
    /// box at the origin; the top is center plus extents, e.g. center 0.9 and extents 0.9 give 1.8.
    /// </summary>
    void GetHeight()
    {
        Bounds bounds = new Bounds();

        var smrList = GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (var smr in smrList)
        {
            bounds.Encapsulate(smr.localBounds);
        }
        Height = bounds.center.y + bounds.extents.y;
    }

    /// <summary>
    /// Bakes the parts once per combined state and hides the originals, then destroys every bone in
    /// the map that the bake does not use. Bones holding effect bind nodes, their parents and every
    /// ornament mount bone are kept. The map keeps entries for destroyed bones until InitBone
    /// rebuilds it.
    /// </summary>
    public void Combine()
    {
        if (!CanCombine || beCombine)
        return;

        beCombine = true;
        baker.CombineSkinnedMesh();

        foreach (Transform child in transPart)
            child.gameObject.SetActive(false);

        HashSet<Transform> usedBones = baker.GetUsedBones();

        //特效绑定的骨骼也需要保留，这部分骨骼不让BaseSkeleton管理
        var bindnodeLists = gameObject.GetComponentsInChildren<BindNodeList>();
        foreach (var bindlist in bindnodeLists)
        {
            foreach ( var bindGo in bindlist.list)
            {  
                usedBones.Add(bindGo.transform.parent);
                usedBones.Add(bindGo.transform);
            }
        }
        //避免DemmyItem被合并后隐藏
        var dummy2Bone = AvatarTable.Instance.dummy2Bone;

        foreach (var kv in dummy2Bone)
        {
            // Entries with an empty bone name have no mount to keep.
            if (kv.Value != string.Empty)
            {
                Transform needFind = UnGfx.FindNode(bonesRoot,kv.Value);

                usedBones.Add(needFind);
            }
            
        }
        

        int delCnt = 0;
        foreach(var kv in bones)
        {
            if (kv.Value != null && !usedBones.Contains(kv.Value))
            {
                Destroy(kv.Value.gameObject);
                ++delCnt;
            }
        }

        Debug.LogFormat("Player {0} total bone {1}, unused bone {2}", gameObject.name, bones.Count, delCnt);
    }

    /// <summary>
    /// Reverses Combine: the baked skin is destroyed and a fresh spine prefab for the sex is
    /// downloaded. In the callback its Bip001 is attached under bonesRoot, the old Bip001 is
    /// detached, and the bone map is rebuilt. Parts, bind nodes and hung models are then remapped
    /// by name onto the new bones before the old spine and the prefab shell are destroyed.
    /// </summary>
    public void Disintegration()
    {
        if (!CanCombine || !beCombine)
            return;

        if (baker != null)
        {
            baker.DestroySkin();
        }
        beCombine = false;

        string path = URLConst.GetAvatar(player.sex == (int)RoleSex.Girl ? "Girl_Spine" : "Boy_Spine");
        ResourceManager.Instance.DownLoadBundle(path, delegate (object e)
        {
            Resource file = ResourceManager.Instance.GetResource(path, false);
            GameObject go = Instantiate(file.MainAsset) as GameObject;

            Transform spine1 = go.transform.Find("Bip001");
            Transform headBone = bonesRoot.Find("Bip001");

            UnGfx.Attach(bonesRoot, spine1);

            //set root parent to null temporarily
            headBone.parent = null;

            InitBone();

            // Reactivates each part and maps its renderer's bones by name into the new map; names
            // not found are logged and dropped.
            foreach (Transform t in transPart)
            {
                GameObject child = t.gameObject;
                child.SetActive(true);

                SkinnedMeshRenderer smr = child.GetComponent<SkinnedMeshRenderer>();
                List<Transform> arrBones = new List<Transform>(smr.bones.Length);

                Transform _m_t = null;

                foreach (Transform tr in smr.bones)
                {
                    if (bones.TryGetValue(tr.name, out _m_t))
                    {
                        arrBones.Add(_m_t);
                    }
                    else
                    {
                        Debug.LogErrorFormat("Bone name {0} does not exists in dictionary", tr.name);
                    }
                }

                smr.bones = arrBones.ToArray();
            }

            // Bind nodes move to the same-named bone of the new spine while keeping their local
            // position.
            var bindNodeLists = gameObject.GetComponentsInChildren<BindNodeList>();
            foreach (var bindNodeList in bindNodeLists)
            {
                foreach (var bindNode in bindNodeList.list)
                {
                    Transform childBind = bindNode.transform;
                    Transform _m_t = null;
                    if (bones.TryGetValue(childBind.parent.name, out _m_t))
                    {
                        Vector3 localPosition = childBind.localPosition;
                        childBind.parent = _m_t;
                        childBind.localPosition = localPosition;
                    }
                    else
                    {
                        Debug.LogErrorFormat("Bone name {0} does not exists in dictionary", childBind.name);
                    }
                }
            }

            // Models hung on bones of the old spine move to the bones of the same name.
            foreach (var av in cloths)
            {
                if (av != null)
                    MoveToSpine(av.go, headBone, spine1, av.type != (int)AvatarType.Wings);
            }
            foreach (var ng in nudeGo)
                MoveToSpine(ng, headBone, spine1, true);

            // Wings were attached under the old spine, so the reference must follow to the new one
            // before the old spine is destroyed.
            transWings = UnGfx.FindNode(spine1, transWings.name);

            // 先把多余的Spine骨骼销毁
            Destroy(headBone.gameObject);
            Destroy(go);
        }, 100);
    }

    /// <summary>
    /// Acts only on objects hanging somewhere under the old spine: they move to the same-named node
    /// of the new spine with their local pose kept, and skinned ones are rebound when rebind is
    /// set. The empty bundle name is used only in messages.
    /// </summary>
    private void MoveToSpine(GameObject go, Transform oldSpine, Transform newSpine, bool rebind)
    {
        if (go == null || go.transform.parent == null || !go.transform.parent.IsChildOf(oldSpine))
            return;

        Transform t = go.transform;
        Transform bone = UnGfx.FindNode(newSpine, t.parent.name);
        if (bone == null)
            return;

        Vector3 localPosition = t.localPosition;
        Quaternion localRotation = t.localRotation;
        t.parent = bone;
        t.localPosition = localPosition;
        t.localRotation = localRotation;

        if (rebind && go.GetComponent<SkinnedMeshRenderer>() != null)
            ReBindBone(go, string.Empty, go.name);
    }

    /// <summary>
    /// Entries whose object is null are left in the list; only a live object is destroyed and its
    /// entry removed.
    /// </summary>
    void DestroyAvOld(int index)
    {
        var go = avOld[index].go;
        if (go != null)
        {
            BindNodeList bnl = go.GetComponent<BindNodeList>();
            if (bnl != null)
                bnl.Destroy();

            go.SetActive(false);
            DestroyGo(go);
            avOld.RemoveAt(index);
        }
    }

    /// <summary>
    /// Destroys the replaced item as soon as its successor reports, instead of waiting for the
    /// whole load. A skirt also destroys old items in the slots it hides, and pants or socks
    /// destroy an old skirt. Does nothing when nothing is waiting to be destroyed or the id is not
    /// a current clothing item.
    /// </summary>
    void ExchangeAvatar(int itemID)
    {
        // 处理裙子和裤子，鞋子间的关系
        if (avOld.Count == 0)
            return;

        AvatarItem av = Array.Find(cloths, (p) =>
        {
            if (p != null && p.id == itemID)
            {
                return true;
            }
            return false;
        });

        if (av == null)
        {
            return;
        }

        int index = avOld.FindIndex((p) => p.type == av.type);
        if (index != -1)
        {
            DestroyAvOld(index);
        }

        if (av.type == (int)AvatarType.Skirt && av.hideEquips.Count > 0)
        {
            // 裙子隐藏登装备部位，所以裙子得正在登装备
            for (int i = 0; i < av.hideEquips.Count; ++i)
            {
                int type = av.hideEquips[i];
                int _index = avOld.FindIndex(p =>
                {
                    return p.type == type ? true : false;
                });
                if (_index != -1)
                {
                    DestroyAvOld(_index);
                }
            }
        }
        else if (av.type == (int)AvatarType.Pants || av.type == (int)AvatarType.Socks)
        {
            int index_1 = avOld.FindIndex((p) => p.type == (int)AvatarType.Skirt);
            if (index_1 != -1)
            {
                DestroyAvOld(index_1);
            }
        }
    }

    /// <summary>
    /// Maps the skin type to a body part, takes the first module in the list covering that part and
    /// returns its instance, or null when no module covers it.
    /// </summary>
    GameObject GetNudeBySkin(List<NudeModule> list, int sType)
    {
        int nudeType = AvatarTable.Instance.skin2Nude[sType];
        int index = list.FindIndex((p) => p.Parts.Contains(nudeType));
        if (index >= 0)
        {
            NudeModule nm = list[index];
            return nudeGo[nm.ModuleID];
        }
        return null;
    }

    /// <summary>
    /// Loads in four phases: body modules, skin texture, ornaments, then clothing. Each phase waits
    /// for its bundle to finish before instantiating it. Pieces that already have instances are
    /// skipped, so a change only fetches what is new. Every skin, ornament and clothing attempt
    /// reports to OnAvatarEquipt, even on failure, so loadingList can drain.
    /// </summary>
    IEnumerator CoLoadAllAvatars()
    {
        var list = InitNudes();

        bool noCloths = true;

        var smList = new List<SkinnedMeshRenderer>();

        foreach (int nudeIndex in visibleNudes)
        {
            var nude = list[nudeIndex];

            // Recording the module id is what keeps OnAvatarEquipt from destroying this module at
            // the end of the load.
            nudeList.Add(nude.ModuleID);

            if (nudeGo[nude.ModuleID] == null)
            {
                string asset = URLConst.GetAvatar(nude.AssetName);
                ResourceManager.Instance.DownLoadBundle(asset, null, 100);
                Resource file = ResourceManager.Instance.GetResource(asset, false);
                if (file == null)
                {
                    Debug.LogErrorFormat("加载素体资源失败，请检查资源{0}是否存在！", asset);
                    continue;
                }
                else
                {
                    while (!file.IsDone)
                        yield return null;

                    UnityEngine.Object prefab = file.MainAsset;

                    GameObject go = Instantiate(prefab) as GameObject;
                    assetTable[go] = file;
                    go.name = nude.AssetName;
                    UnGfx.SetLayerRecursively(go, layer);

                    nudeGo[nude.ModuleID] = go;
                    if (nude.Type == (int) NudeModuleType.WeaponR)
                    {
                        // The fallback covers an entry whose bone was destroyed; the name itself
                        // must exist in the map or the indexer throws.
                        Transform t = bones["Weapon_R"];
                        if (t == null)
                            t = transPart;

                        UnGfx.Attach(t, go.transform);
                    }
                    else if (nude.Type == (int) NudeModuleType.Head)
                    {
                        Transform t = bones["Bip001 Head"];
                        UnGfx.Attach(t, go.transform);
                    }
                    else
                    {
                        UnGfx.Attach(transPart, go.transform);
                    }

                    // Resets the local pose so the module sits at its parent's origin.
                    UnGfx.Identity(go.transform);
                    ReBindBone(go, nude.BundleName, nude.AssetName);


                    
                    if (nude.AssetName.Contains("_face"))
                    {
                        var smRender = go.GetComponent<SkinnedMeshRenderer>();
                        emote = smRender.material;
                    }
                    // On the first load renderers stay hidden until every piece has been placed
                    // and bound.
                    if (beCreate)
                    {
                        var smRender = go.GetComponent<SkinnedMeshRenderer>();
                        smRender.enabled = false;
                        smList.Add(smRender);
                    }
                }
            }
            else
            {
                // An existing module is reused as is; only its active state is restored.
                nudeGo[nude.ModuleID].SetActive(true);
            }
        }

        // Runs only for a slot with no texture yet. The material is taken once from the body
        // module covering this skin type, and later loads reuse it.
        for (int i = 0; i < skins.Length; ++i)
        {
            var skin = skins[i];
            if (skin != null && skin.tex == null)
            {
                if (skin.mat == null)
                {
                    // 创建材质球时，要获取原先的材质球，因为克隆出来的材质球和source的材质USE相同共享同一个资源
                    GameObject nude = GetNudeBySkin(list, (int)SkinType.Skin_1 + i);
                    var smr = nude.GetComponent<SkinnedMeshRenderer>();
                    skin.mat = smr.material;
                }

                var item = AvatarTable.Instance.GetItem(skin.id);
                if (item != null)
                {
                    string asset = URLConst.GetAvatar(item.AssetName);
                    ResourceManager.Instance.DownLoadBundle(asset, null, 100);
                    Resource file = ResourceManager.Instance.GetResource(asset, false);
                    if (file == null)
                    {
                        Debug.LogErrorFormat("加载皮肤资源失败，请检查资源{0}是否存在！", asset);
                        OnAvatarEquipt(skins[i].id);
                        continue;
                    }
                    else
                    {
                        while (!file.IsDone)
                            yield return null;

                        Texture tex = file.MainAsset as Texture;
                        // Captured only the first time, so oldSkin keeps the texture the body had
                        // before any fashion skin.
                        if(oldSkin[i] == null)
                        {
                            oldSkin[i] = new SkinItem();
                            oldSkin[i].id = 0;
                            oldSkin[i].type = skin.type;
                            oldSkin[i].mat = skin.mat;
                            oldSkin[i].tex = skin.mat.mainTexture;
                        }
                        skin.mat.mainTexture = tex;
                        skin.tex = tex;
                    }
                }
                else
                {
                    Debug.LogWarningFormat("加载时装错误！不存在id为{0}的时装", skin.id);
                }
                OnAvatarEquipt(skins[i].id);
            }
        }

        // Ornaments load only for slots with an id and no instance; each is placed at its mount
        // bone found by InitBone.
        for (int i = 0; i < dummys.Length; ++i)
        {
            var dummy = dummys[i];
            if (dummy != null && dummy.id != 0 && dummy.go == null)
            {
                var item = AvatarTable.Instance.GetItem(dummy.id);
                if (item != null)
                {
                    string asset = URLConst.GetAvatar(item.AssetName);
                    ResourceManager.Instance.DownLoadBundle(asset, null, 100);
                    Resource file = ResourceManager.Instance.GetResource(asset, false);
                    if (file == null)
                    {
                        Debug.LogErrorFormat("加载饰品资源失败，请检查资源{0}是否存在！", asset);
                        OnAvatarEquipt(dummy.id);
                        continue;
                    }
                    else
                    {
                        while (!file.IsDone)
                            yield return null;

                        var prefab = file.MainAsset as GameObject;
                        if (prefab != null)
                        {
                            var go = Instantiate(prefab);
                            assetTable[go] = file;
                            go.name = item.AssetName;
                            UnGfx.SetLayerRecursively(go, layer);
                            dummy.go = go;

                            if (item.Type == 48 || item.Type == 32)
                            {
                                go.transform.localPosition = (player.sex == (int)RoleSex.Girl)
                                    ? new Vector3(0.036f, 0f, 0f)
                                    : Vector3.zero;
                            }
                            else
                            {
                                go.transform.localPosition = Vector3.zero;
                            }
                            go.transform.localRotation = Quaternion.identity;

                            UnGfx.Attach(dummy.parent, go.transform);
                        }
                    }
                }
                else
                {
                    Debug.LogWarningFormat("加载时装错误！不存在id为{0}的时装", dummy.id);
                }
                OnAvatarEquipt(dummy.id);
            }
        }
        
        // Items with an instance are skipped but still report below, so slots unchanged by this
        // pass do not hold up the completion check.
        foreach (AvatarItem av in cloths)
        {
            if (av != null && av.go == null)
            {
                noCloths = false;

                string asset = URLConst.GetAvatar(av.assetName);
                ResourceManager.Instance.DownLoadBundle(asset, null, 100);
                Resource file = ResourceManager.Instance.GetResource(asset, false);

                if (file == null)
                {
                    OnAvatarEquipt(av.id);
                    Debug.LogErrorFormat("加载时装{0}失败，请检查预制{0}是否存在！", asset);
                    continue;
                }
                else
                {
                    while (!file.IsDone)
                        yield return null;

                    if (file.MainAsset == null)
                    {
                        OnAvatarEquipt(av.id);
                        continue;
                    }

                    UnityEngine.Object prefab = file.MainAsset;

                    if (prefab != null)
                    {
                        GameObject go = Instantiate(prefab) as GameObject;
                        assetTable[go] = file;
                        go.name = av.assetName;
                        UnGfx.SetLayerRecursively(go, layer);
                        av.go = go;

                        if (beCreate)
                        {
                            var smRenders = go.GetComponentInChildren<SkinnedMeshRenderer>();
                            if (smRenders)
                            {
                                smRenders.enabled = false;
                                smList.Add(smRenders);
                            }
                        }
                        
                        // Wings hang on transWings without rebinding; other pieces go to the
                        // weapon or head bone or to transPart and are rebound to the rig.
                        if (av.type == (int)AvatarType.Wings)
                        {
                            UnGfx.Attach(transWings, go.transform);
                        }
                        else
                        {
                            if (av.type == (int)AvatarType.Weapon)
                            {
                                Transform t = bones["Weapon_R"];
                                if (t == null)
                                    t = transPart;

                                UnGfx.Attach(t, go.transform);
                            }
                            else if (av.type == (int)AvatarType.Hat)
                            {
                                Transform t = bones["Bip001 Head"];
                                if (t == null)
                                    t = transPart;

                                UnGfx.Attach(t, go.transform);
                            }
                            else
                            {
                                UnGfx.Attach(transPart, go.transform);
                            }

                            ReBindBone(go, av.bundleName, av.assetName);
                        }
                    }
                    else
                    {
                        Debug.LogErrorFormat("Create avatar error itemid is: {0}", av.id);
                    }
                }
            }

            if (av != null)
            {
                OnAvatarEquipt(av.id);

                // Once the assembly completes, the remaining slots are not visited.
                if (beAssembled)
                    break;
            }
        }

        // With no clothing to load, e.g. after a skin-only or ornament-only change, this report
        // lets the completion check run.
        if (noCloths)
        {
            OnAvatarEquipt(-1);
        }

        
        // Shows every renderer of the first load in the same frame and clears the flag so later
        // loads show pieces as they arrive.
        if (beCreate)
        {
            foreach (var smRenders in smList)
            {
                smRenders.enabled = true;
                smRenders.updateWhenOffscreen = true;
            }
            beCreate = false;
        }
    }

    /// <summary>
    /// Only itemID selects the item; itemType and roleSex appear only in the warning.
    /// </summary>
    public void ChangeItem(int itemType, int itemID, int roleSex)
    {
        var item = AvatarTable.Instance.GetItem(itemID);

        if (item == null)
        {
            Debug.LogWarningFormat("时装数据不能为null！, TYPE: {0}, ID: {1}", itemType, itemID);
        }

        if (item != null)
            ChangeItem(item);
    }

    public void RemoveAvatar(int itemType)
    {
        int index = itemType - (int) AvatarType.Body;
        if (index < 0 || index >= cloths.Length)
        {
            Debug.LogWarningFormat("非法的时装类型: " + itemType);
            return;
        }

        // Ignored while loading, and for an empty slot unless the suit is being removed.
        if (!beAssembled || (cloths [ itemType ] == null && itemType != (int)AvatarType.Suit))
            return;

        // Removing a suit restores the slots it filled and reloads the whole set through
        // BatchLoadAvatars.
        if (itemType == (int)AvatarType.Suit)
        {
            RemoveSuit(ref equips);
            equips[ (int)AvatarType.Suit ] = 0;
            BatchLoadAvatars(equips);
            return;
        }

        // The old item is queued for destruction and the slot emptied; the reload recomputes body
        // modules, so parts the item covered become visible.
        beAssembled = false;

        AvatarItem av = cloths[ itemType ];
        avOld.Add(av);

        equips[ itemType ] = 0;
        cloths[ itemType ] = null;

        LoadAvatar();
    }

    /// <summary>
    /// True when loading a suit, touching a slot the current suit filled, or putting on a skirt
    /// while the suit supplies pants or socks; these cases rebuild the whole set.
    /// </summary>
    bool ConflictSuit(int type)
    {
        if (type == (int)AvatarType.Suit // Load suit
            || (suitList != null && suitList[type] != 0) // Unload a item while a suit did
            || (type == (int)AvatarType.Skirt && suitList != null && (suitList[(int)AvatarType.Pants] != 0 || suitList[(int)AvatarType.Socks] != 0)) // Load a skirt while some underwear are with suit
            )
            return true;

        return false;
    }

    /// <summary>
    /// Replaces the texture in one skin slot while keeping its material. If the slot held the
    /// player's own skin it becomes oldSkin, unloading an earlier oldSkin texture with a different
    /// id; otherwise the current fashion texture is unloaded unless it is the original. The new
    /// entry has no texture, so the load fetches it.
    /// </summary>
    public void ChangeSkin(DB_Item item)
    {
        if (!beAssembled)
        {
            Debug.Log("Avatar is desperately loading skin, before call this, please wait beAssembled is false");
            return;
        }

        if (item == null)
        {
            Debug.LogWarningFormat("时装数据不能为null！");
            return;
        }

        int index = item.Type - (int)SkinType.Skin_1;
        if (index < 0 || index >= skins.Length)
        {
            Debug.LogWarningFormat("非法的时装id = " + item.ID);
            return;
        }

        if (skins[index] != null && item.ID == skins[index].id)
            return;

        beAssembled = false;

        Material m = null;
        if (skins[index] != null)
        {
            if (skins[index].id == player.skins[index])
            {
                if (oldSkin[index] != null && oldSkin[index].id != player.skins[index])
                    Resources.UnloadAsset(oldSkin[index].tex);

                oldSkin[index] = skins[index];
            }
            else
            {
                Texture t = skins[index].tex;
                if (t != null && t != oldSkin[index].tex)
                {
                    Resources.UnloadAsset(skins[index].tex);
                }
            }
            
            m = skins[index].mat;
        }

        skins[index] = new SkinItem();
        skins[index].id = item.ID;
        skins[index].type = item.Type;
        skins[index].mat = m;

        loadingList.Add(item.ID);
        LoadAvatar();
    }

    // 处理时装所属部件，穿装备切换饰品， 目前来说，饰品不会技换装备
    public void AttachItem(DB_Item item)
    {
        // Swaps one ornament: the current instance is destroyed right away and the new id is
        // loaded onto the slot's existing mount bone.
        if (!beAssembled)
        {
            Debug.Log("Avatar is desperately loading attach, before call this, please wait beAssembled is false");
            return;
        }

        if (item == null)
        {
            Debug.LogWarningFormat("时装数据不能为null！");
            return;
        }

        int index = item.Type - (int)AvatarType.Ornament1;
        if (index < 0 || index >= dummys.Length)
        {
            Debug.LogWarningFormat("非法的时装id = " + item.ID);
            return;
        }

        DummyItem dummy = dummys[index];
        if (item.ID == dummy.id)
            return;

        beAssembled = false;

        if (dummy.go != null)
        {
            DestroyGo(dummy.go);
            dummy.go = null;
        }

        dummy.id = item.ID;
        loadingList.Add(item.ID);
        LoadAvatar();
    }

    /// <summary>
    /// Does nothing when the slot already holds the original. Otherwise the current instance is
    /// destroyed, and the original is reloaded unless the player had none, in which case the slot
    /// stays empty.
    /// </summary>
    public void RestoreAttachItem(int type)
    {
        if (!beAssembled)
        {
            Debug.Log("Avatar is desperately attach, before call this, please wait beAssembled is false");
            return;
        }

        int index = type - (int)AvatarType.Ornament1;
        if (index < 0 || index >= dummys.Length)
        {
            Debug.LogWarningFormat("非法的时装类型: " + type);
            return;
        }

        DummyItem dummy = dummys[index];
        if (player.dummys[index] == dummy.id)
            return;

        if (dummy.go)
        {
            DestroyGo(dummy.go);
            dummy.go = null;
            dummys[index].id = 0;
        }

        // 要让还原原先的装备，则不继续还原
        if (player.dummys[index] == 0)
            return;

        dummys[index].id = player.dummys[index];

        beAssembled = false;

        loadingList.Add(dummys[index].id);
        LoadAvatar();
    }

    /// <summary>
    /// Works even while loading, and zeroes the id only when an instance existed.
    /// </summary>
    public void RemoveAttachItem(int type)
    {
        int index = type - (int)AvatarType.Ornament1;
        if (index < 0 || index >= dummys.Length)
        {
            Debug.LogWarningFormat("非法的时装类型: " + type);
            return;
        }

        DummyItem dummy = dummys[index];
        if (dummy.go)
        {
            DestroyGo(dummy.go);
            dummy.go = null;
            dummys[index].id = 0;
        }
    }

    /// <summary>
    /// Restores at once without loading: the fashion texture is unloaded and the original texture
    /// from oldSkin is put back on the material. If no original was captured, the slot is left
    /// empty.
    /// </summary>
    public void RestoreOriginalSkin(int sType)
    {
        int index = sType - (int)SkinType.Skin_1;
        if (index < 0 || index >= skins.Length)
        {
            Debug.LogWarningFormat("非法的时装类型: " + sType);
            return;
        }

        if (skins[index] != null &&  player.skins[index] == skins[index].id)
            return;

        if (skins[index] != null)
        {
            Resources.UnloadAsset(skins[index].tex);
            skins[index] = null;
        }

        if (oldSkin[index] == null)
            return;

        Texture texture = oldSkin[index].tex;
        oldSkin[index].mat.mainTexture = texture;
        skins[index] = oldSkin[index];
    }

    /// <summary>
    /// Requests made while loading are queued for Update. Suit conflicts and lower garments
    /// replacing a skirt rebuild the whole set through BatchLoadAvatars. Otherwise one slot
    /// changes: re-wearing the same id is a no-op, a loaded previous item is queued for
    /// destruction, and ProcessSkirt and ProcessShoes adjust dependent slots before the load
    /// starts.
    /// </summary>
    public void ChangeItem(DB_Item item)
    {
        if (item == null)
        {
            Debug.LogWarningFormat("时装数据不能为null！");
            return;
        }

        if (!beAssembled)
        {
            changeList.Add(item);
            return;
        }

        if (ConflictSuit(item.Type))
        {
            equips[ (int)AvatarType.Suit ] = 0;
            RemoveSuit(ref equips);

            equips[ item.Type ] = item.ID; //Just the items that user wearing but will not in current table;
            InitSuit(ref equips);
            BanUndress();
            BatchLoadAvatars(equips);
            return;
        }

        if (item.Type == (int) AvatarType.Socks || item.Type == (int)AvatarType.Pants)
        {
            if (equips[ (int)AvatarType.Skirt ] != 0)
            {
                equips[ (int)AvatarType.Skirt ] = 0;
                equips[ item.Type ] = item.ID; // 穿上下装的时候，可能会需要 穿上上装
                BanUndress();
                BatchLoadAvatars(equips);
                return;
            }
        }

        beAssembled = false;

        AvatarItem av = cloths [ item.Type ];

        loadingList.Add(item.ID);

        // 打断当前正穿上的服装
        if (av != null)
        {
            // Wearing the same item again undoes the bookkeeping above and leaves the avatar
            // assembled.
            if (av.id == item.ID)
            {
                loadingList.Remove(av.id);
                beAssembled = true;
                return;
            }
            // Only an instantiated item needs destroying; one still loading is simply overwritten
            // in its slot.
            if (av.go != null)
            {
                loadingList.Remove(av.id);
                avOld.Add(av);
            }
        }

        // 如果穿的是下装， 移除上装
        av = Item2AvItem(item);
        if (av != null)
        {
            cloths[ item.Type ] = av;
            equips[ item.Type ] = av.id;
            ProcessSkirt(av);
            ProcessShoes(av);
        }

        LoadAvatar();
    }

    /// <summary>
    /// Rebuilds the sex's leg item from the table with the current suffix, so its asset name
    /// changes and the next load fetches the matching model. The previous entry is queued for
    /// destruction and the id is expected again.
    /// </summary>
    void OnShoesChange()
    {
        AvatarItem curShoes = null;
        if (cloths[(int)AvatarType.OneLeg] != null && player.sex == (int)RoleSex.Girl)
        {
            curShoes = cloths[(int)AvatarType.OneLeg];
            cloths[(int)AvatarType.OneLeg] = GetAvatarItem(curShoes.id);
            cloths[(int)AvatarType.OneLeg].assetName = string.Format("{0}_{1}", cloths[(int)AvatarType.OneLeg].assetName,
                suffix);
        }

        if (cloths[(int)AvatarType.Socks] != null && player.sex == (int)RoleSex.Boy)
        {
            curShoes = cloths[(int)AvatarType.Socks];
            cloths[(int)AvatarType.Socks] = GetAvatarItem(curShoes.id);
            cloths[(int)AvatarType.Socks].assetName = string.Format("{0}_{1}", cloths[(int)AvatarType.Socks].assetName,
                suffix);
        }

        if (curShoes != null)
        {
            avOld.Add(curShoes);
            loadingList.Add(curShoes.id);
        }
    }

    void ProcessShoes(AvatarItem av)
    {
        // 穿上鞋子，尝试改变身体模块
        if (av.type == (int) AvatarType.Shoes)
        {
            // Leg items are reloaded only when the new shoes change the shoe type, since the
            // suffix depends on it.
            int oldShoesType = shoesType;
            InitShoes();
            if (oldShoesType != shoesType)
                OnShoesChange();
        }
        // 旧的鞋子不会重新加载，仅需要重新加载新的鞋子，处理，
        // 1 一脚
        // 2 短袜
        // 3 下装
        else if(av.type == (int)AvatarType.OneLeg || av.type == (int)AvatarType.Socks || av.type == (int)AvatarType.Pants)
        {
            // A fresh leg item built from the table has no suffix yet, so it is always renamed
            // here.
            OnShoesChange();
        }
    }

    void ProcessSkirt(AvatarItem av)
    {
        if (av.type == (int)AvatarType.Skirt) // 裙子
        {
            // Each slot the skirt hides is emptied; loaded items there are queued for destruction.
            for (int i = 0; i < av.hideEquips.Count; ++i)
            {
                int type = av.hideEquips[ i ];
                // 穿上装备后隐藏，要销毁
                /*
                NOTE this logic is simpling, but may destroy
                the Objects which on wait load, just destroy the active
                gameObjects, user wait time interval not much
                */
                if (cloths[type] != null && cloths[type].go != null)
                {
                    avOld.Add(cloths[type]);
                    loadingList.Remove(cloths[type].id);
                }

                equips[ type ] = 0;
                cloths[ type ] = null;
            }
       }
        else if (av.type == (int)AvatarType.Pants || av.type == (int)AvatarType.Socks)
        {
            // 上装要销毁
            // 及时用户修改的是裙子，也不变化，只有当当前穿着裙子的状态下才改变
            if (cloths[(int) AvatarType.Skirt] != null && cloths[(int) AvatarType.Skirt].go != null)
            {
                // Taking off a loaded skirt would bare the legs, so the other lower slot is filled
                // from the working set or, failing that, the player's original; e.g. putting on
                // pants fills socks from the player's own socks when the working set has none.
                avOld.Add(cloths[(int) AvatarType.Skirt]);
                loadingList.Remove(cloths[(int) AvatarType.Skirt].id);

                int itemID = 0;
                int itemType = 0;

                if (av.type == (int)AvatarType.Pants)
                {
                    itemType = (int)AvatarType.Socks;
                    itemID = equips[ (int)AvatarType.Socks ];
                    if (itemID == 0)
                        itemID = player.equips[ (int)AvatarType.Socks ];
                }
                else
                {
                    itemType = (int)AvatarType.Pants;
                    itemID = equips[ (int)AvatarType.Pants ];
                    if (itemID == 0)
                        itemID = player.equips[ (int)AvatarType.Pants ];
                }

                if (itemID != 0)
                {
                    equips[ itemType ] = itemID;
                    cloths[ itemType ] = GetAvatarItem(itemID);
                    loadingList.Add(itemID);
                }
            }

            // The skirt slot is cleared even when no loaded skirt was found.
            equips[ (int) AvatarType.Skirt ] = 0;
            cloths[ (int) AvatarType.Skirt ] = null;
        }
    }

    /// <summary>
    /// Skin types map into skins, ornament types into dummys, and anything else indexes equips
    /// directly, so the type must fall within one of these ranges.
    /// </summary>
    public int GetEquipedItemID(int itemType)
    {
        // 第一部分皮肤
        if (itemType >= (int)AvatarType.Skin1 && itemType < (int)AvatarType.Skin2)
        {
            int index = itemType - (int)AvatarType.Skin1;
            return skins[index] == null ? 0 : skins[index].id;
        }
        // 第二部分装饰品
        else if (itemType >= (int)AvatarType.Ornament1 && itemType < (int)AvatarType.EndOfAttach)
        {
            int index = itemType - (int)AvatarType.Ornament1;
            return dummys[index].id;
        }
        // 服装部分
        else
        {
            return equips[(int)itemType];
        }
    }

    /// <summary>
    /// One entry per type from 0 up to EndOfList; types outside the skin, clothing and ornament
    /// ranges, including 0 unless it falls in the skin range, add 0.
    /// </summary>
    public List<int> GetAllEquipedItems()
    {
        List<int> list = new List<int>();
        for (var itemType = 0; itemType < (int)AvatarType.EndOfList; ++itemType)
        {
            // 第一部分皮肤
            if (itemType >= (int)AvatarType.Skin1 && itemType < (int)AvatarType.Skin2)
            {
                int index = itemType - (int)AvatarType.Skin1;
                list.Add(skins[index] == null ? 0 : skins[index].id);
            }
            // 第二部分服装
            else if (itemType > 0 && itemType < (int)AvatarType.EndOfCloth)
            {
                list.Add(equips[(int)itemType]);
            }
            // 第三部分装饰
            else if (itemType >= (int)AvatarType.Ornament1 && itemType < (int)AvatarType.EndOfAttach)
            {
                int index = itemType - (int)AvatarType.Ornament1;
                list.Add(dummys[index].id);
            }
            else
            {
                list.Add(0);
            }
        }
        return list;
    }

    /// <summary>
    /// Checks clothing slots, all 19 ornaments and the single skin; an id of 0 matches any empty
    /// clothing or ornament slot.
    /// </summary>
    public bool IsItemEquiped(int item_id)
    {
        for (int i = 0; i < (int)AvatarType.EndOfCloth; ++i)
        {
            if (equips[i] == item_id) 
            {
                return true;
            }
        }

        for (int i = 0; i < 19; ++i)
        {
            if (dummys[i].id == item_id)
            {
                return true;
            }
        }
        
        for (int i = 0; i < 1; ++i)
        {
            SkinItem skin = skins[i];
            if (skin != null && skin.id == item_id)
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// A slot filled by the worn suit restores the whole original outfit. Restoring the suit slot
    /// re-expands the player's suit. An original lower garment replacing a skirt goes through
    /// BanUndress and a batch reload, and other originals go through ChangeItem. When there is no
    /// original, the sex's default is worn or, without one, the slot is removed.
    /// </summary>
    public void RestoreOriginalItem(int itemType)
    {
        int itemID = player.equips[itemType];

        if (suitList != null && suitList[itemType] != 0)
        {
            RestoreSuit();
        }
        else if (itemType == (int)AvatarType.Suit)
        {
            equips[ (int)AvatarType.Suit ] = 0;
            RemoveSuit(ref equips);
            equips[ (int)AvatarType.Suit ] = itemID; //Just itemid will be useful, and will get new item's info from table;
            InitSuit(ref equips);
            BanUndress();
            BatchLoadAvatars(equips);
        }
        else if (itemID != 0)
        {
            DB_Item item = AvatarTable.Instance.GetItem(itemID);

            if (item == null)
            {
                Debug.LogFormat("Item table does not contains ID: {0}", itemID);
                return;
            }

            // 尝试穿上衣的时候还原原先衣服
            if (itemType == (int)AvatarType.Socks || itemType == (int)AvatarType.Pants)
            {
                if (equips[ (int)AvatarType.Skirt ] != 0)
                {
                    equips[ (int)AvatarType.Skirt ] = 0;
                    BanUndress();
                    BatchLoadAvatars(equips);
                    return;
                }
            }

            ChangeItem(item);
        }
        else
        {
            // 不能脱光衣服，如果下装为0则必须穿一件默认服装
            int[] avList = player.sex == (int)RoleSex.Girl ? AvatarTable.Instance.girlAvList : AvatarTable.Instance.boyAvList;
            itemID = avList[itemType];
            if (itemID != 0)
            {
                equips[ itemType ] = itemID;
                BanUndress();
                BatchLoadAvatars(equips);
            }
            else
            {
                RemoveAvatar(itemType);
            }
        }
    }

    /// <summary>
    /// Refused while loading. Rebuilds every clothing slot from the given ids, then compares with
    /// the previous slots: a changed id, or the same id with a new asset name such as a different
    /// shoe suffix, queues the old object for destruction, while an identical item keeps its
    /// instance and is not reloaded.
    /// </summary>
    public void BatchLoadAvatars(int[] items)
    {
        if (!beAssembled)
        {
            Debug.Log("Avatar is desperately loading, before call this, please wait beAssembled is false");
            return;
        }

        beAssembled = false;

        Array.Copy(items, equips, 17);

        AvatarItem[] oldCloths = cloths;
        cloths = new AvatarItem[17];
        InitClothPart();

        for (int i = 0; i < 17; ++i)
        {
            if (oldCloths[ i ] != null)
            {
                if (cloths[ i ] == null || cloths[ i ].id != oldCloths[ i ].id)
                {
                    loadingList.Remove(oldCloths[ i ].id);
                    avOld.Add(oldCloths[ i ]);
                }
                else if (cloths[ i ].assetName != oldCloths[ i ].assetName) // 服装版本出现更改后只保留新版本
                {
                    avOld.Add(oldCloths[ i ]);
                }
                else
                {
                    cloths[ i ].go = oldCloths[ i ].go;
                }
            }
        }

        LoadAvatar();
    }

    /// <summary>
    /// RemoveSuit must run while suitList still describes the worn suit; the originals are then
    /// copied back and their suit, if any, re-expanded.
    /// </summary>
    void RestoreSuit()
    {
        RemoveSuit(ref equips);
        Array.Copy(player.equips, equips, 17);
        InitSuit(ref equips);
        BatchLoadAvatars(equips);
    }

    public void RestoreOriginalItems()
    {
        // 恢复原先的Skin
        InitSkin();
        // 恢复饰品
        InitDummy();
        // 恢复装备
        RestoreSuit();
    }

    /// <summary>
    /// Replays one queued change per frame once assembled; a change that starts a load clears
    /// beAssembled, so the next waits for it.
    /// </summary>
    void Update()
    {
        // Avatar Item only can load one by one, don't reload all avatar when load new
        // single avatar, but it still need a optimized login. cause duplicate loading
        // cost 50% performance

        if (changeList.Count != 0 && beAssembled)
        {
            ChangeItem(changeList[0]);
            changeList.RemoveAt(0);
        }
    }

    /// <summary>
    /// One worn clothing item; go stays null until its model has been instantiated.
    /// </summary>
    private class AvatarItem
    {
        public int id;
        public int type;
        public string bundleName;
        public string assetName;
        public List<int> hides;
        public List<int> hideEquips;

        public GameObject go;

        /// <summary>
        /// Copies field by field; the two lists and the object are shared, not duplicated.
        /// </summary>
        public void CopyFrom(AvatarItem av)
        {
            this.id = av.id;
            this.type = av.type;
            this.bundleName = av.bundleName;
            this.assetName = av.assetName;
            this.hides = av.hides;
            this.hideEquips = av.hideEquips;
            this.go = av.go;
        }
    }

    /// <summary>
    /// tex is the fashion texture loaded for this slot and mat the body material it is applied to.
    /// </summary>
    private class SkinItem
    {
        public int id;
        public int type;
        public Texture tex;
        public Material mat;
    }

    /// <summary>
    /// type is the AvatarType value of the slot and parent the bone its object is mounted on.
    /// </summary>
    private class DummyItem
    {
        public int id;
        public int type;
        public GameObject go;
        public Transform parent;
    }
}
