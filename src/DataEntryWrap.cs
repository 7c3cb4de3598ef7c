/// <summary>
/// Exposes the static model members of DataEntry to Lua scripts through ToLua, along with a
/// zero-argument constructor and the static OnInitConfig call. Register must run against a LuaState
/// before any script touches DataEntry: it opens the class table, binds each callback under a
/// Lua-visible name, and closes the table again. Lua invokes each callback with the native state
/// pointer, and the callback reads or writes a DataEntry static member directly, then reports how
/// many values it left on the Lua stack. The only state the two sides share is those static
/// members, so a value assigned from Lua is what C# code reads next, and the reverse. Every
/// callback traps exceptions and turns them into Lua errors.
/// </summary>
public class DataEntryWrap
 {
    /// <summary>
    /// Builds the Lua-side DataEntry table on luaState. The calls must stay between BeginClass and
    /// EndClass, because each RegFunction and RegVar here attaches to the class that BeginClass
    /// opened. Adding a new exposed member means adding a getter and a setter below and one RegVar
    /// line here, inside that bracket.
    /// </summary>
    public static void Register(LuaInterface.LuaState luaState)
    {
        // Opens DataEntry for registration with System.Object as its base type; the third argument
        // is passed as null.
        luaState.BeginClass(typeof(DataEntry), typeof(System.Object), null);
        // OnInitConfig is bound as a plain function on the class table, so Lua calls it as
        // DataEntry.OnInitConfig(). Calling it with a colon would pass the table as an argument
        // and fail the zero-argument check in the wrapper.
        luaState.RegFunction("OnInitConfig", new LuaInterface.LuaCSFunction(DataEntryWrap.OnInitConfig));
        // Lua constructs instances through DataEntry.New(), which maps to _CreateDataEntry rather
        // than to any C# method named New.
        luaState.RegFunction("New", new LuaInterface.LuaCSFunction(DataEntryWrap._CreateDataEntry));
        // The __tostring metamethod reuses ToLua's shared op_ToString, so tostring() on a
        // DataEntry object goes through the library's generic converter instead of a wrapper in
        // this class.
        luaState.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
        // Each RegVar pairs a getter and a setter under one Lua name: reading
        // DataEntry.kLocalizationModel in Lua runs the first callback, and assigning to it runs
        // the second. The Lua name, both callbacks and the DataEntry member they touch must all
        // match, or Lua would read one member and write another.
        luaState.RegVar("kLocalizationModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_kLocalizationModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_kLocalizationModel));
        luaState.RegVar("kCodeMessageModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_kCodeMessageModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_kCodeMessageModel));
        // kNewChatModel and the later newChatmodel are both typed NewChatModel by their setters.
        // Their names differ only by the leading k and the case of the m, so Lua scripts must
        // spell whichever one they mean exactly.
        luaState.RegVar("kNewChatModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_kNewChatModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_kNewChatModel));
        luaState.RegVar("kRankModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_kRankModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_kRankModel));
        luaState.RegVar("kStoreModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_kStoreModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_kStoreModel));
        luaState.RegVar("kGunModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_kGunModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_kGunModel));
        luaState.RegVar("kTeamModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_kTeamModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_kTeamModel));
        luaState.RegVar("kMatchModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_kMatchModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_kMatchModel));
        // localizationModel is a second LocalizationModel member beside kLocalizationModel. The
        // two are registered with separate callbacks and accessed independently.
        luaState.RegVar("localizationModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_localizationModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_localizationModel));
        luaState.RegVar("codeMessageModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_codeMessageModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_codeMessageModel));
        luaState.RegVar("battleAchieveTipModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_battleAchieveTipModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_battleAchieveTipModel));
        luaState.RegVar("battleGuideTipModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_battleGuideTipModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_battleGuideTipModel));
        luaState.RegVar("roleModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_roleModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_roleModel));
        // skillModelNew and skillModel both take a SkillModel in their setters. Neither name is an
        // alias of the other in this registration.
        luaState.RegVar("skillModelNew", new LuaInterface.LuaCSFunction(DataEntryWrap.get_skillModelNew), new LuaInterface.LuaCSFunction(DataEntryWrap.set_skillModelNew));
        luaState.RegVar("skillModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_skillModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_skillModel));
        luaState.RegVar("skillsModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_skillsModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_skillsModel));
        luaState.RegVar("minesModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_minesModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_minesModel));
        luaState.RegVar("buffModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_buffModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_buffModel));
        luaState.RegVar("triggerModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_triggerModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_triggerModel));
        luaState.RegVar("monsterModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_monsterModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_monsterModel));
        luaState.RegVar("robotModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_robotModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_robotModel));
        luaState.RegVar("sceneModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_sceneModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_sceneModel));
        luaState.RegVar("sceneObjModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_sceneObjModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_sceneObjModel));
        luaState.RegVar("friendModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_friendModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_friendModel));
        luaState.RegVar("weaponModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_weaponModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_weaponModel));
        luaState.RegVar("chatModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_chatModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_chatModel));
        luaState.RegVar("blockModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_blockModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_blockModel));
        luaState.RegVar("loginModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_loginModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_loginModel));
        luaState.RegVar("battleTypeModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_battleTypeModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_battleTypeModel));
        luaState.RegVar("collectModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_collectModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_collectModel));
        // The Lua name objEffectModel is backed by a member whose setter demands an
        // AppeaEffectModel, so the checked type does not follow the member name.
        luaState.RegVar("objEffectModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_objEffectModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_objEffectModel));
        luaState.RegVar("messageTipModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_messageTipModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_messageTipModel));
        luaState.RegVar("skillRoleModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_skillRoleModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_skillRoleModel));
        luaState.RegVar("flagTowerModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_flagTowerModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_flagTowerModel));
        // loadingModel's setter demands a LoadingTipsModel, not a type named after the member.
        luaState.RegVar("loadingModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_loadingModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_loadingModel));
        luaState.RegVar("skillSummonModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_skillSummonModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_skillSummonModel));
        luaState.RegVar("stateModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_stateModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_stateModel));
        luaState.RegVar("cameraTriggerModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_cameraTriggerModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_cameraTriggerModel));
        luaState.RegVar("nickModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_nickModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_nickModel));
        luaState.RegVar("soundModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_soundModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_soundModel));
        luaState.RegVar("avatarModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_avatarModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_avatarModel));
        luaState.RegVar("danModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_danModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_danModel));
        // systemDes is the one registered member whose name lacks the Model suffix; its setter
        // takes a SystemDes.
        luaState.RegVar("systemDes", new LuaInterface.LuaCSFunction(DataEntryWrap.get_systemDes), new LuaInterface.LuaCSFunction(DataEntryWrap.set_systemDes));
        luaState.RegVar("nameModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_nameModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_nameModel));
        luaState.RegVar("namePoolModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_namePoolModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_namePoolModel));
        luaState.RegVar("actionFrameModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_actionFrameModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_actionFrameModel));
        luaState.RegVar("titleModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_titleModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_titleModel));
        luaState.RegVar("newChatmodel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_newChatmodel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_newChatmodel));
        // rankModel through matchModel repeat the types of the k-prefixed entries registered near
        // the top, each with its own getter and setter.
        luaState.RegVar("rankModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_rankModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_rankModel));
        luaState.RegVar("storeModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_storeModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_storeModel));
        luaState.RegVar("gunModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_gunModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_gunModel));
        luaState.RegVar("teamModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_teamModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_teamModel));
        luaState.RegVar("matchModel", new LuaInterface.LuaCSFunction(DataEntryWrap.get_matchModel), new LuaInterface.LuaCSFunction(DataEntryWrap.set_matchModel));
        // Closes the DataEntry class opened by BeginClass; new bindings belong above this call.
        luaState.EndClass();
    }

    /// <summary>
    /// Backs DataEntry.New from Lua. The MonoPInvokeCallback attribute lets an ahead-of-time
    /// compiled runtime hand this static method to native Lua as a callback. It accepts only an
    /// empty argument list: with zero values on the stack it creates one DataEntry, pushes it and
    /// returns 1, while any argument at all, for example DataEntry.New(5) leaving one value on the
    /// stack, takes the error branch.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int _CreateDataEntry(System.IntPtr L)
    {
        int result;
        try 
        {
            // lua_gettop gives the count of values on this call's stack, which for a C function is
            // the number of arguments Lua passed.
            int num = LuaInterface.LuaDLL.lua_gettop(L);
            if (num == 0)
            {
                // The new DataEntry is a fresh instance, but the models the other callbacks expose
                // are static members, so they are shared across the type rather than held per
                // instance.
                DataEntry o = new DataEntry();
                // PushObject places the C# reference on the Lua stack so the Lua caller receives
                // it as the call's value.
                LuaInterface.ToLua.PushObject(L, o);
                // Returning 1 tells Lua that exactly one value, the pushed object, is the result.
                result = 1;
            }
            else
            {
                // Raises a Lua error carrying this message instead of returning a value.
                result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DataEntry.New");
            }
        }
        catch (System.Exception e)
        {
            // Any C# exception is converted to a Lua error here; letting it propagate would unwind
            // through the native Lua frames that invoked this callback.
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        // Either the count of pushed values or whatever the error helper produced.
        return result;
    }

    /// <summary>
    /// Forwards a Lua call to the static DataEntry.OnInitConfig. It takes no receiver and no
    /// arguments and leaves nothing on the stack, so Lua gets no return value.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int OnInitConfig(System.IntPtr L)
    {
        int result;
        try 
        {
            // Rejects the call unless the stack holds zero values, so DataEntry:OnInitConfig()
            // with a colon, which passes the class table as one argument, fails here before
            // DataEntry.OnInitConfig runs.
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            // Any exception thrown inside DataEntry.OnInitConfig surfaces in Lua through the catch
            // below.
            DataEntry.OnInitConfig();
            // Zero results: Lua sees the call as returning nothing.
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Getter for DataEntry.kLocalizationModel, run each time Lua reads that name. It reads the
    /// static member at the moment of the call, so whatever C# code or set_kLocalizationModel last
    /// assigned is what the next read returns. Each getter below follows this shape and differs
    /// only in the member it pushes.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_kLocalizationModel(System.IntPtr L)
    {
        int result;
        try 
        {
            // No stack slot is read; the value comes only from the static member.
            LuaInterface.ToLua.PushObject(L, DataEntry.kLocalizationModel);
            // One value, the model reference, is returned to Lua.
            result = 1;
        }
        catch (System.Exception e)
        {
            // A failure while reading or pushing the member becomes a Lua error rather than
            // escaping into native code.
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the CodeMessageModel held in kCodeMessageModel; the unprefixed codeMessageModel has
    /// its own getter further down.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_kCodeMessageModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.kCodeMessageModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the NewChatModel held in kNewChatModel, a member distinct from newChatmodel even
    /// though both carry the same type.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_kNewChatModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.kNewChatModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the RankModel held in kRankModel; the unprefixed rankModel is read by get_rankModel
    /// instead.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_kRankModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.kRankModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the StoreModel held in kStoreModel; reading storeModel from Lua goes through a
    /// different callback.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_kStoreModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.kStoreModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes kGunModel, a GunModel, to Lua; gunModel is read by its own getter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_kGunModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.kGunModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Returns the TeamModel held in kTeamModel as the single Lua result.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_kTeamModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.kTeamModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Returns kMatchModel, the last of the k-prefixed members, typed MatchModel by its setter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_kMatchModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.kMatchModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes localizationModel, the unprefixed LocalizationModel member; reading it never touches
    /// kLocalizationModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_localizationModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.localizationModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes codeMessageModel, a CodeMessageModel member separate from kCodeMessageModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_codeMessageModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.codeMessageModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Reads the BattleAchieveTipModel stored in battleAchieveTipModel at call time and hands it to
    /// Lua.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_battleAchieveTipModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.battleAchieveTipModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Reads the BattleGuideTipModel stored in battleGuideTipModel at call time and hands it to
    /// Lua.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_battleGuideTipModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.battleGuideTipModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the RoleModel currently held in roleModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_roleModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.roleModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes skillModelNew, which holds a SkillModel just as skillModel does.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_skillModelNew(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.skillModelNew);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes skillModel; Lua code reading skillModelNew instead gets whatever that other
    /// SkillModel member holds, which need not be the same object.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_skillModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.skillModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes skillsModel, a SkillsModel, whose name differs from skillModel by one letter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_skillsModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.skillsModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the MinesModel currently held in minesModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_minesModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.minesModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the BuffModel currently held in buffModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_buffModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.buffModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the TriggerModel held in triggerModel; cameraTriggerModel is a separate member with
    /// its own type.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_triggerModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.triggerModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the MonsterModel currently held in monsterModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_monsterModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.monsterModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the RobotModel currently held in robotModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_robotModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.robotModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the SceneModel held in sceneModel, which is separate from sceneObjModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_sceneModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.sceneModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the SceneObjModel held in sceneObjModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_sceneObjModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.sceneObjModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the FriendModel currently held in friendModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_friendModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.friendModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the WeaponModel held in weaponModel; the gun models are separate members.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_weaponModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.weaponModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes chatModel, a ChatModel, which is a different type from the NewChatModel behind
    /// kNewChatModel and newChatmodel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_chatModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.chatModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the BlockModel currently held in blockModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_blockModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.blockModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the LoginModel currently held in loginModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_loginModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.loginModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the BattleTypeModel currently held in battleTypeModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_battleTypeModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.battleTypeModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the CollectModel currently held in collectModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_collectModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.collectModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes objEffectModel, whose stored object is of type AppeaEffectModel according to its
    /// setter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_objEffectModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.objEffectModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the MessageTipModel currently held in messageTipModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_messageTipModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.messageTipModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the SkillRoleModel currently held in skillRoleModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_skillRoleModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.skillRoleModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the FlagTowerModel currently held in flagTowerModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_flagTowerModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.flagTowerModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes loadingModel, which its setter types as a LoadingTipsModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_loadingModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.loadingModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the SkillSummonModel currently held in skillSummonModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_skillSummonModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.skillSummonModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the StateModel currently held in stateModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_stateModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.stateModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the CameraTriggerModel held in cameraTriggerModel, apart from triggerModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_cameraTriggerModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.cameraTriggerModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the NickModel currently held in nickModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_nickModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.nickModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the SoundModel currently held in soundModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_soundModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.soundModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the AvatarModel currently held in avatarModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_avatarModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.avatarModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the DanModel currently held in danModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_danModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.danModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the SystemDes object held in systemDes, the only member without a Model suffix.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_systemDes(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.systemDes);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the NameModel held in nameModel, a member separate from namePoolModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_nameModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.nameModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the NamePoolModel currently held in namePoolModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_namePoolModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.namePoolModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the ActionFrameModel currently held in actionFrameModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_actionFrameModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.actionFrameModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes the TitleModel currently held in titleModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_titleModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.titleModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes newChatmodel, spelled with a lower-case m, the second NewChatModel member beside
    /// kNewChatModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_newChatmodel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.newChatmodel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes rankModel, the unprefixed RankModel member read independently of kRankModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_rankModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.rankModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes storeModel, the unprefixed StoreModel member read independently of kStoreModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_storeModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.storeModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes gunModel, the unprefixed GunModel member read independently of kGunModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_gunModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.gunModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes teamModel, the unprefixed TeamModel member read independently of kTeamModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_teamModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.teamModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Pushes matchModel, the unprefixed MatchModel member read independently of kMatchModel; it is
    /// the last getter registered.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int get_matchModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LuaInterface.ToLua.PushObject(L, DataEntry.matchModel);
            result = 1;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Setter for DataEntry.kLocalizationModel, run when Lua assigns to that name. The new value
    /// sits in stack slot 2, and slot 1 is left unread. CheckObject verifies the value against
    /// LocalizationModel before the cast, so a value of another type raises a Lua error before the
    /// assignment is reached. Each setter below has this shape and differs only in the member
    /// written and the type checked.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_kLocalizationModel(System.IntPtr L)
    {
        int result;
        try 
        {
            // CheckObject returns object, hence the explicit cast to the member's declared type
            // once the check has passed.
            LocalizationModel kLocalizationModel = (LocalizationModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(LocalizationModel));
            // The assignment replaces the static reference for every reader, C# and Lua alike,
            // starting with the next read.
            DataEntry.kLocalizationModel = kLocalizationModel;
            // Nothing is pushed, so the assignment yields zero results.
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against CodeMessageModel and stores it in kCodeMessageModel; codeMessageModel
    /// is written only by its own setter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_kCodeMessageModel(System.IntPtr L)
    {
        int result;
        try 
        {
            CodeMessageModel kCodeMessageModel = (CodeMessageModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(CodeMessageModel));
            DataEntry.kCodeMessageModel = kCodeMessageModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against NewChatModel and stores it in kNewChatModel; set_newChatmodel accepts
    /// the same type for the other member.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_kNewChatModel(System.IntPtr L)
    {
        int result;
        try 
        {
            NewChatModel kNewChatModel = (NewChatModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(NewChatModel));
            DataEntry.kNewChatModel = kNewChatModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against RankModel and stores it in kRankModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_kRankModel(System.IntPtr L)
    {
        int result;
        try 
        {
            RankModel kRankModel = (RankModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(RankModel));
            DataEntry.kRankModel = kRankModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against StoreModel and stores it in kStoreModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_kStoreModel(System.IntPtr L)
    {
        int result;
        try 
        {
            StoreModel kStoreModel = (StoreModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(StoreModel));
            DataEntry.kStoreModel = kStoreModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against GunModel and stores it in kGunModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_kGunModel(System.IntPtr L)
    {
        int result;
        try 
        {
            GunModel kGunModel = (GunModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(GunModel));
            DataEntry.kGunModel = kGunModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against TeamModel and stores it in kTeamModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_kTeamModel(System.IntPtr L)
    {
        int result;
        try 
        {
            TeamModel kTeamModel = (TeamModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(TeamModel));
            DataEntry.kTeamModel = kTeamModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against MatchModel and stores it in kMatchModel, the last k-prefixed setter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_kMatchModel(System.IntPtr L)
    {
        int result;
        try 
        {
            MatchModel kMatchModel = (MatchModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(MatchModel));
            DataEntry.kMatchModel = kMatchModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against LocalizationModel and stores it in localizationModel, the unprefixed
    /// counterpart of kLocalizationModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_localizationModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LocalizationModel localizationModel = (LocalizationModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(LocalizationModel));
            DataEntry.localizationModel = localizationModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against CodeMessageModel and stores it in codeMessageModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_codeMessageModel(System.IntPtr L)
    {
        int result;
        try 
        {
            CodeMessageModel codeMessageModel = (CodeMessageModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(CodeMessageModel));
            DataEntry.codeMessageModel = codeMessageModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against BattleAchieveTipModel and stores it in battleAchieveTipModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_battleAchieveTipModel(System.IntPtr L)
    {
        int result;
        try 
        {
            BattleAchieveTipModel battleAchieveTipModel = (BattleAchieveTipModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(BattleAchieveTipModel));
            DataEntry.battleAchieveTipModel = battleAchieveTipModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against BattleGuideTipModel and stores it in battleGuideTipModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_battleGuideTipModel(System.IntPtr L)
    {
        int result;
        try 
        {
            BattleGuideTipModel battleGuideTipModel = (BattleGuideTipModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(BattleGuideTipModel));
            DataEntry.battleGuideTipModel = battleGuideTipModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against RoleModel and stores it in roleModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_roleModel(System.IntPtr L)
    {
        int result;
        try 
        {
            RoleModel roleModel = (RoleModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(RoleModel));
            DataEntry.roleModel = roleModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against SkillModel, not a separate type, and stores it in skillModelNew.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_skillModelNew(System.IntPtr L)
    {
        int result;
        try 
        {
            SkillModel skillModelNew = (SkillModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(SkillModel));
            DataEntry.skillModelNew = skillModelNew;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against SkillModel and stores it in skillModel; the same object may be
    /// assigned to skillModelNew as well, through its own setter.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_skillModel(System.IntPtr L)
    {
        int result;
        try 
        {
            SkillModel skillModel = (SkillModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(SkillModel));
            DataEntry.skillModel = skillModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against SkillsModel and stores it in skillsModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_skillsModel(System.IntPtr L)
    {
        int result;
        try 
        {
            SkillsModel skillsModel = (SkillsModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(SkillsModel));
            DataEntry.skillsModel = skillsModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against MinesModel and stores it in minesModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_minesModel(System.IntPtr L)
    {
        int result;
        try 
        {
            MinesModel minesModel = (MinesModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(MinesModel));
            DataEntry.minesModel = minesModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against BuffModel and stores it in buffModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_buffModel(System.IntPtr L)
    {
        int result;
        try 
        {
            BuffModel buffModel = (BuffModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(BuffModel));
            DataEntry.buffModel = buffModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against TriggerModel and stores it in triggerModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_triggerModel(System.IntPtr L)
    {
        int result;
        try 
        {
            TriggerModel triggerModel = (TriggerModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(TriggerModel));
            DataEntry.triggerModel = triggerModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against MonsterModel and stores it in monsterModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_monsterModel(System.IntPtr L)
    {
        int result;
        try 
        {
            MonsterModel monsterModel = (MonsterModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(MonsterModel));
            DataEntry.monsterModel = monsterModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against RobotModel and stores it in robotModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_robotModel(System.IntPtr L)
    {
        int result;
        try 
        {
            RobotModel robotModel = (RobotModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(RobotModel));
            DataEntry.robotModel = robotModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against SceneModel and stores it in sceneModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_sceneModel(System.IntPtr L)
    {
        int result;
        try 
        {
            SceneModel sceneModel = (SceneModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(SceneModel));
            DataEntry.sceneModel = sceneModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against SceneObjModel and stores it in sceneObjModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_sceneObjModel(System.IntPtr L)
    {
        int result;
        try 
        {
            SceneObjModel sceneObjModel = (SceneObjModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(SceneObjModel));
            DataEntry.sceneObjModel = sceneObjModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against FriendModel and stores it in friendModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_friendModel(System.IntPtr L)
    {
        int result;
        try 
        {
            FriendModel friendModel = (FriendModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(FriendModel));
            DataEntry.friendModel = friendModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against WeaponModel and stores it in weaponModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_weaponModel(System.IntPtr L)
    {
        int result;
        try 
        {
            WeaponModel weaponModel = (WeaponModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(WeaponModel));
            DataEntry.weaponModel = weaponModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against ChatModel and stores it in chatModel; the NewChatModel members are
    /// written elsewhere.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_chatModel(System.IntPtr L)
    {
        int result;
        try 
        {
            ChatModel chatModel = (ChatModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(ChatModel));
            DataEntry.chatModel = chatModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against BlockModel and stores it in blockModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_blockModel(System.IntPtr L)
    {
        int result;
        try 
        {
            BlockModel blockModel = (BlockModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(BlockModel));
            DataEntry.blockModel = blockModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against LoginModel and stores it in loginModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_loginModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LoginModel loginModel = (LoginModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(LoginModel));
            DataEntry.loginModel = loginModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against BattleTypeModel and stores it in battleTypeModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_battleTypeModel(System.IntPtr L)
    {
        int result;
        try 
        {
            BattleTypeModel battleTypeModel = (BattleTypeModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(BattleTypeModel));
            DataEntry.battleTypeModel = battleTypeModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against CollectModel and stores it in collectModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_collectModel(System.IntPtr L)
    {
        int result;
        try 
        {
            CollectModel collectModel = (CollectModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(CollectModel));
            DataEntry.collectModel = collectModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against AppeaEffectModel, the type this member actually holds, and stores it
    /// in objEffectModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_objEffectModel(System.IntPtr L)
    {
        int result;
        try 
        {
            AppeaEffectModel objEffectModel = (AppeaEffectModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(AppeaEffectModel));
            DataEntry.objEffectModel = objEffectModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against MessageTipModel and stores it in messageTipModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_messageTipModel(System.IntPtr L)
    {
        int result;
        try 
        {
            MessageTipModel messageTipModel = (MessageTipModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(MessageTipModel));
            DataEntry.messageTipModel = messageTipModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against SkillRoleModel and stores it in skillRoleModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_skillRoleModel(System.IntPtr L)
    {
        int result;
        try 
        {
            SkillRoleModel skillRoleModel = (SkillRoleModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(SkillRoleModel));
            DataEntry.skillRoleModel = skillRoleModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against FlagTowerModel and stores it in flagTowerModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_flagTowerModel(System.IntPtr L)
    {
        int result;
        try 
        {
            FlagTowerModel flagTowerModel = (FlagTowerModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(FlagTowerModel));
            DataEntry.flagTowerModel = flagTowerModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against LoadingTipsModel and stores it in loadingModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_loadingModel(System.IntPtr L)
    {
        int result;
        try 
        {
            LoadingTipsModel loadingModel = (LoadingTipsModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(LoadingTipsModel));
            DataEntry.loadingModel = loadingModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against SkillSummonModel and stores it in skillSummonModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_skillSummonModel(System.IntPtr L)
    {
        int result;
        try 
        {
            SkillSummonModel skillSummonModel = (SkillSummonModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(SkillSummonModel));
            DataEntry.skillSummonModel = skillSummonModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against StateModel and stores it in stateModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_stateModel(System.IntPtr L)
    {
        int result;
        try 
        {
            StateModel stateModel = (StateModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(StateModel));
            DataEntry.stateModel = stateModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against CameraTriggerModel and stores it in cameraTriggerModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_cameraTriggerModel(System.IntPtr L)
    {
        int result;
        try 
        {
            CameraTriggerModel cameraTriggerModel = (CameraTriggerModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(CameraTriggerModel));
            DataEntry.cameraTriggerModel = cameraTriggerModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against NickModel and stores it in nickModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_nickModel(System.IntPtr L)
    {
        int result;
        try 
        {
            NickModel nickModel = (NickModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(NickModel));
            DataEntry.nickModel = nickModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against SoundModel and stores it in soundModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_soundModel(System.IntPtr L)
    {
        int result;
        try 
        {
            SoundModel soundModel = (SoundModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(SoundModel));
            DataEntry.soundModel = soundModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against AvatarModel and stores it in avatarModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_avatarModel(System.IntPtr L)
    {
        int result;
        try 
        {
            AvatarModel avatarModel = (AvatarModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(AvatarModel));
            DataEntry.avatarModel = avatarModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against DanModel and stores it in danModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_danModel(System.IntPtr L)
    {
        int result;
        try 
        {
            DanModel danModel = (DanModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(DanModel));
            DataEntry.danModel = danModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against SystemDes and stores it in systemDes.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_systemDes(System.IntPtr L)
    {
        int result;
        try 
        {
            SystemDes systemDes = (SystemDes)LuaInterface.ToLua.CheckObject(L, 2, typeof(SystemDes));
            DataEntry.systemDes = systemDes;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against NameModel and stores it in nameModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_nameModel(System.IntPtr L)
    {
        int result;
        try 
        {
            NameModel nameModel = (NameModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(NameModel));
            DataEntry.nameModel = nameModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against NamePoolModel and stores it in namePoolModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_namePoolModel(System.IntPtr L)
    {
        int result;
        try 
        {
            NamePoolModel namePoolModel = (NamePoolModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(NamePoolModel));
            DataEntry.namePoolModel = namePoolModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against ActionFrameModel and stores it in actionFrameModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_actionFrameModel(System.IntPtr L)
    {
        int result;
        try 
        {
            ActionFrameModel actionFrameModel = (ActionFrameModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(ActionFrameModel));
            DataEntry.actionFrameModel = actionFrameModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against TitleModel and stores it in titleModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_titleModel(System.IntPtr L)
    {
        int result;
        try 
        {
            TitleModel titleModel = (TitleModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(TitleModel));
            DataEntry.titleModel = titleModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against NewChatModel and stores it in newChatmodel, the lower-case-m member
    /// beside kNewChatModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_newChatmodel(System.IntPtr L)
    {
        int result;
        try 
        {
            NewChatModel newChatmodel = (NewChatModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(NewChatModel));
            DataEntry.newChatmodel = newChatmodel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against RankModel and stores it in rankModel, independent of kRankModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_rankModel(System.IntPtr L)
    {
        int result;
        try 
        {
            RankModel rankModel = (RankModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(RankModel));
            DataEntry.rankModel = rankModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against StoreModel and stores it in storeModel, independent of kStoreModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_storeModel(System.IntPtr L)
    {
        int result;
        try 
        {
            StoreModel storeModel = (StoreModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(StoreModel));
            DataEntry.storeModel = storeModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against GunModel and stores it in gunModel, independent of kGunModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_gunModel(System.IntPtr L)
    {
        int result;
        try 
        {
            GunModel gunModel = (GunModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(GunModel));
            DataEntry.gunModel = gunModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against TeamModel and stores it in teamModel, independent of kTeamModel.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_teamModel(System.IntPtr L)
    {
        int result;
        try 
        {
            TeamModel teamModel = (TeamModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(TeamModel));
            DataEntry.teamModel = teamModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }

    /// <summary>
    /// Checks slot 2 against MatchModel and stores it in matchModel, independent of kMatchModel;
    /// this is the last setter Register binds.
    /// </summary>
    [LuaInterface.MonoPInvokeCallbackAttribute(typeof (LuaInterface.LuaCSFunction))]
    private static int set_matchModel(System.IntPtr L)
    {
        int result;
        try 
        {
            MatchModel matchModel = (MatchModel)LuaInterface.ToLua.CheckObject(L, 2, typeof(MatchModel));
            DataEntry.matchModel = matchModel;
            result = 0;
        }
        catch (System.Exception e)
        {
            result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
        }
        return result;
    }
}
