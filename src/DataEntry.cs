/*
 * Holds one static instance of each configuration model and hands it out through static properties
 * that parse the model's binary tables on first read. All but the scene and login models are built
 * by the static field initializers; those two start null and are built in their getters. Most
 * getters check the model's isInitData flag, set it to true and then call that model's parse
 * methods with a table name and a label, so later reads return the filled model without parsing
 * again. Setters swap the stored instance, and a replacement whose flag is false is parsed on its
 * next read.
 */
using Engine;
public class DataEntry
{
        /// <summary>
        /// Public, like the new chat, rank, store, gun, team and match fields, so code can reach
        /// the instance directly and skip the parse that the matching getter performs.
        /// </summary>
        public static LocalizationModel kLocalizationModel = new LocalizationModel();
        public static CodeMessageModel kCodeMessageModel = new CodeMessageModel();
        private static BattleAchieveTipModel kbattleAchieveTipModel =new BattleAchieveTipModel();
        private static BattleGuideTipModel kBattleGuideTipModel = new BattleGuideTipModel();
        private static RoleModel kRoleModel = new RoleModel();
        /// <summary>
        /// Two separate SkillModel instances: kSkillModelNew is filled from skill_conf_new and
        /// kSkillModel from skill_conf_n. skillModel chooses between them by scene type.
        /// </summary>
        private static SkillModel kSkillModelNew = new SkillModel();
        private static SkillModel kSkillModel = new SkillModel();
        private static SkillsModel kSkillsModel = new SkillsModel();
        private static MinesModel kMinesModel = new MinesModel();
        private static BuffModel kBuffModel = new BuffModel();
        private static TriggerModel kTriggerModel = new TriggerModel();
        private static MonsterModel kMonsterModel = new MonsterModel();
        private static RobotModel kRobotModel = new RobotModel();
        /// <summary>
        /// Starts null; sceneModel's getter builds it on first read.
        /// </summary>
        private static SceneModel kSceneModel;
        static SceneObjModel kSceneObjModel = new SceneObjModel();
        private static FriendModel kFriendModel = new FriendModel();
        private static WeaponModel kWeaponModel = new WeaponModel();
        static ChatModel kChatModel = new ChatModel();
        private static BlockModel kBlockModel = new BlockModel();
        /// <summary>
        /// Starts null; loginModel's getter builds it on first read.
        /// </summary>
        private static LoginModel kLoginModel;
        private static BattleTypeModel kBattleTypeModel = new BattleTypeModel();
        private static CollectModel kCollectModel = new CollectModel();
        private static AppeaEffectModel kAppeaEffectModel = new AppeaEffectModel();
        private static MessageTipModel kMessageTipModel = new MessageTipModel();

        private static SkillRoleModel kSkillRoleModel = new SkillRoleModel();
        private static FlagTowerModel kFlagTowerModel = new FlagTowerModel();
        private static LoadingTipsModel kLoadingTipsModel = new LoadingTipsModel();
        private static SkillSummonModel kSkillSummonModel = new SkillSummonModel();
        private static StateModel kStateModel = new StateModel();
        private static CameraTriggerModel kCameraTriggerModel = new CameraTriggerModel();
         static NickModel kNickModel = new NickModel();

    private static SoundModel kSoundModel = new SoundModel();

    private static AvatarModel kAvatarModel = new AvatarModel();
    private static DanModel kDanModel = new DanModel();
    private static SystemDes kSystemDes = new SystemDes();
    private static NameModel kNameModel = new NameModel();
    static NamePoolModel kNamePoolModel = new NamePoolModel();
    private static ActionFrameModel kActionFrameModel = new ActionFrameModel();
    private static TitleModel kTitleModel = new TitleModel();
    public  static NewChatModel kNewChatModel = new NewChatModel();
    public static RankModel kRankModel = new RankModel();
    public static StoreModel kStoreModel = new StoreModel();
    public static GunModel kGunModel = new GunModel();
    public static TeamModel kTeamModel = new TeamModel();
    public static MatchModel kMatchModel = new MatchModel();

    /// <summary>
    /// Reading sceneModel here forces its construction and its four table parses now instead of at
    /// first use.
    /// </summary>
    public static void OnInitConfig()
    {
        // The scene model registers its lobby answers (watch, dungeon info...) when it is made.
        _ = sceneModel;
    }

    public static LocalizationModel localizationModel
    {
        get
        {
            // The flag is set before parsing, so if ParseConfig throws, later reads return the
            // partly filled model and never retry.
            if (!kLocalizationModel.isInitData)
            {
                kLocalizationModel.isInitData = true;
                kLocalizationModel.ParseConfig("localization", "多语言表");
            }
            return kLocalizationModel;
        }
        set
        {
            kLocalizationModel = value;
        }
    }

    public static CodeMessageModel codeMessageModel
    {
        get
        {
            if (!kCodeMessageModel.isInitData)
            {
                // Same pattern: the message table is parsed once under the "Code表" label.
                kCodeMessageModel.isInitData = true;
                kCodeMessageModel.ParseConfig("message", "Code表");
            }
            return kCodeMessageModel;
        }
        set
        {
            kCodeMessageModel = value;
        }
    }

    /// <summary>
    /// 战斗中提示
    /// </summary>
    public static BattleAchieveTipModel battleAchieveTipModel
    {
        get
        {
            // The field name starts with a lowercase letter, but the flag-then-parse pattern is
            // the same.
            if (!kbattleAchieveTipModel.isInitData)
            {
                kbattleAchieveTipModel.isInitData = true;
                kbattleAchieveTipModel.ParseConfig("battle_achieve_conf", "战斗中提示");
            }
            return kbattleAchieveTipModel;
        }
        set
        {
            kbattleAchieveTipModel = value;
        }
    }

    /// <summary>
    /// 战斗指引提示
    /// </summary>
    public static BattleGuideTipModel battleGuideTipModel
    {
        get
        {
            if (!kBattleGuideTipModel.isInitData)
            {
                kBattleGuideTipModel.isInitData = true;
                kBattleGuideTipModel.ParseConfig("battleGuideTip_conf", "战斗指引提示");
            }
            return kBattleGuideTipModel;
        }
        set
        {
            kBattleGuideTipModel = value;
        }
    }         

    public static RoleModel roleModel
    {
        get
        {
            // Eleven tables fill one RoleModel in this order. Because the flag is already true,
            // any code reached from these parse calls that reads roleModel gets this same instance
            // back instead of starting a second parse.
            if (!kRoleModel.isInitData)
            {
                kRoleModel.isInitData = true;
                kRoleModel.ParseConfig("roleAttr_conf", "人物属性");
                kRoleModel.ParseExpConfig("roleExpr_conf", "人物经验");
                kRoleModel.ParseRoleProto("roleProto_conf_n", "人物原型");
                kRoleModel.ParseRoleSound("roleSound_conf", "人物声音");
                kRoleModel.ParseRoleLv("roleLv_conf", "等级苏醒");
                kRoleModel.ParseRoleLvAttr("weapon_level_attr", "等级属性");
                kRoleModel.ParseRoleLvAttrNew("weapon_level_attr_new", "等级属性NEW");
                kRoleModel.ParseWeaponProto("weaponProto_conf_n", "武器原型");
                kRoleModel.ParsePreloadConfig("preloading", "预加载资源");
                kRoleModel.ParseWeaponConfig("weapon", "weapon原型");
                kRoleModel.ParseRoleAttrFactor("roleAttrFactor_conf", "属性因子");
            }

            return kRoleModel;
        }
        set
        {
            kRoleModel = value;
        }
    }

    public static SkillModel skillModelNew
    {
        get
        {
            // Shares kSkillModelNew with skillModel, so whichever property reads it first does the
            // single parse of skill_conf_new.
            if (!kSkillModelNew.isInitData)
            {
                kSkillModelNew.isInitData = true;
                kSkillModelNew.ParseConfig("skill_conf_new", "新技能");
            }
            return kSkillModelNew;
        }
        set
        {
            kSkillModelNew = value;
        }
    }

    public static SkillModel skillModel
    {
        get
        {
            // Reading roleModel here triggers the full role parse above if it has not happened
            // yet. Only scene type PVE_1 uses kSkillModel from skill_conf_n; every other scene
            // type gets kSkillModelNew, the instance skillModelNew also returns.
            if (roleModel.SceneType == (int) GAMEDEFINE.SCENE_TYPE.PVE_1)
            {
                if (!kSkillModel.isInitData)
                {
                    kSkillModel.isInitData = true;
                    kSkillModel.ParseConfig("skill_conf_n", "技能");
                }
                return kSkillModel;
            }
            else
            {
                if (!kSkillModelNew.isInitData)
                {
                    kSkillModelNew.isInitData = true;
                    kSkillModelNew.ParseConfig("skill_conf_new", "新技能");
                }
                return kSkillModelNew;
            }
        }
        // Replaces only kSkillModel, so a value set here is returned only while the scene type is
        // PVE_1.
        set
        {
            kSkillModel = value;
        }
    }

    public static SkillsModel skillsModel
    {
        get
        {
            // Parses skillcfg, a different table from the two skill_conf tables behind skillModel.
            if (!kSkillsModel.isInitData)
            {
                kSkillsModel.isInitData = true;
                kSkillsModel.ParseConfig("skillcfg", "技能效果配置");
            }
            return kSkillsModel;
        }
        set
        {
            kSkillsModel = value;
        }
    }

    public static MinesModel minesModel
    {
        get
        {
            if (!kMinesModel.isInitData)
            {
                kMinesModel.isInitData = true;
                kMinesModel.ParseConfig("mine_cong_n", "mine");
            }
            return kMinesModel;
        }
        set
        {
            kMinesModel = value;
        }
    }

    public static BuffModel buffModel
    {
        get
        {
            if (!kBuffModel.isInitData)
            {
                kBuffModel.isInitData = true;
                kBuffModel.ParseConfig("buff_conf_n", "buff");
            }
            return kBuffModel;
        }
        set
        {
            kBuffModel = value;
        }
    }

    public static TriggerModel triggerModel
    {
        get
        {
            if (!kTriggerModel.isInitData)
            {
                kTriggerModel.isInitData = true;
                kTriggerModel.ParseConfig("scene_trigger_conf", "trigger");
            }
            return kTriggerModel;
        }
        set
        {
            kTriggerModel = value;
        }
    }

    public static MonsterModel monsterModel
    {
        get
        {
            if (!kMonsterModel.isInitData)
            {
                kMonsterModel.isInitData = true;
                kMonsterModel.ParseConfig("monster_conf", "怪物");
            }
            return kMonsterModel;
        }
        set
        {
            kMonsterModel = value;
        }
    }

    public static RobotModel robotModel
    {
        get
        {
            if (!kRobotModel.isInitData)
            {
                kRobotModel.isInitData = true;
                // This RobotModel.ParseConfig call gets only a label and no table name, unlike the
                // two-argument calls elsewhere.
                kRobotModel.ParseConfig("机器人");
            }
            return kRobotModel;
        }
        set
        {
            kRobotModel = value;
        }
    }

    public static SceneModel sceneModel
    {
        get
        {
            // Needed because kSceneModel starts null and the setter may store null again. A null
            // stored by the setter is replaced by a fresh, freshly parsed model on the next read.
            if (kSceneModel == null)
            {
                kSceneModel = new SceneModel();
            }
            if (!kSceneModel.isInitData)
            {
                kSceneModel.isInitData = true;
                // The award table is parsed first, then the main scene table, level ratios and
                // recovery positions. The last call gets only a label.
                kSceneModel.ParseAwardConfig("scene_award_conf", "场景副本结算奖励");
                kSceneModel.ParseConfig("scene_conf_n", "场景");
                kSceneModel.ParseLvRatioConfig("lvradio_conf", "pve场景等级信息");
                kSceneModel.ParseRecoversConfig("恢复道具位置");
            }
            return kSceneModel;
        }
        set
        {
            kSceneModel = value;
        }
    }

    public static SceneObjModel sceneObjModel
    {
        get
        {
            if (!kSceneObjModel.isInitData)
            {
                kSceneObjModel.isInitData = true;
                // The table name is also passed as the label.
                kSceneObjModel.ParseConfig("scene_object_conf_c", "scene_object_conf_c");
            }
            return kSceneObjModel;
        }
        set
        {
            kSceneObjModel = value;
        }
    }

    public static FriendModel friendModel
    {
        get
        {
            if (!kFriendModel.isInitData)
            {
                // No table is parsed; the getter only marks the flag and returns the instance as
                // constructed. The chat, message tip, new chat, rank, team and match getters work
                // the same way.
                kFriendModel.isInitData = true;

            }
            return kFriendModel;
        }
        set
        {
            kFriendModel = value;
        }
    }

    public static WeaponModel weaponModel
    {
        get
        {
            if(!kWeaponModel.isInitData)
            {
                kWeaponModel.isInitData = true;
                // This call reads the weaponModel property, not the field. It does not recurse
                // because the flag was set on the line before, so the inner read returns
                // kWeaponModel at once. If the flag were set after this call, the getter would
                // call itself without end.
                weaponModel.ParseWeaponConfig("weapon_conf","武器配置");
            }
            return kWeaponModel;
        }
        set
        {
            kWeaponModel = value;
        }
    }

    public static ChatModel chatModel
    {
        get
        {
            if (!kChatModel.isInitData)
            {
                kChatModel.isInitData = true;
            }
            return kChatModel;
        }
        set
        {
            kChatModel = value;
        }
    }

    public static BlockModel blockModel
    {
        get
        {
            if (!kBlockModel.isInitData)
            {
                kBlockModel.isInitData = true;
                kBlockModel.ParseConfig("block_conf", "阻挡物配置");
            }
            return kBlockModel;
        }
        set
        {
            kBlockModel = value;
        }
    }

    public static LoginModel loginModel
    {
        get
        {
            // Built on first read with its flag already true and no table parsed. The flag is
            // never checked here, so a non-null replacement from the setter is returned as it is,
            // and a stored null is replaced by a new model.
            if( kLoginModel == null )
            {
                kLoginModel = new LoginModel();
                kLoginModel.isInitData = true;
            }
            return kLoginModel;
        }
        set
        {
            kLoginModel = value;
        }
    }

    public static BattleTypeModel battleTypeModel
    {
        get
        {
            if(!kBattleTypeModel.isInitData)
            {
                kBattleTypeModel.isInitData = true;
                // Parses battle_conf once, on the first read.
                kBattleTypeModel.ParseConfig("battle_conf","战场配置");
            }
            return kBattleTypeModel;
        }
        set
        {
            kBattleTypeModel = value;
        }
    }

    public static CollectModel collectModel
    {
        get
        {
            if(!kCollectModel.isInitData)
            {
                kCollectModel.isInitData = true;
                kCollectModel.ParseConfig("collect_conf_n", "采集对象表");
            }
            return kCollectModel;
        }
        set
        {
            kCollectModel = value;
        }
    }

    public static AppeaEffectModel objEffectModel
    {
        get
        {
            // Two tables fill one model: objeffect_conf through ParseConfig and effect_conf
            // through ParseConfigEffectID, both with the same label.
            if(!kAppeaEffectModel.isInitData)
            {
                kAppeaEffectModel.isInitData = true;
                kAppeaEffectModel.ParseConfig("objeffect_conf", "特效表");
                kAppeaEffectModel.ParseConfigEffectID("effect_conf", "特效表");
            }
            return kAppeaEffectModel;
        }
        set
        {
            kAppeaEffectModel = value;
        }
    }

    public static MessageTipModel messageTipModel
    {
        get
        {
            if(!kMessageTipModel.isInitData)
            {
                kMessageTipModel.isInitData = true;
            }
            return kMessageTipModel;
        }
        set
        {
            kMessageTipModel = value;
        }
    }

    public static SkillRoleModel skillRoleModel
    {
        get
        {
            if(!kSkillRoleModel.isInitData)
            {
                kSkillRoleModel.isInitData = true;
                // Parses skillRole_conf, separate from the skill tables above, under its own flag.
                kSkillRoleModel.ParseConfig("skillRole_conf", "主角技能配置");
            }

            return kSkillRoleModel;
        }
        set
        {
            kSkillRoleModel = value;
        }
    }

    public static FlagTowerModel flagTowerModel
    {
        get
        {
            if (!kFlagTowerModel.isInitData)
            {
                kFlagTowerModel.isInitData = true;
                // The label comes from FlagTowerModel.MOD_NAME instead of a string literal.
                kFlagTowerModel.ParseConfig("flagtower_conf", FlagTowerModel.MOD_NAME);
            }
            return kFlagTowerModel;
        }
        set
        {
            kFlagTowerModel = value;
        }
    }

    public static LoadingTipsModel loadingModel
    {
        get
        {
            if(!kLoadingTipsModel.isInitData)
            {
                kLoadingTipsModel.isInitData = true;
                // Parses loadingTips_conf once, on first read.
                kLoadingTipsModel.ParseConfig("loadingTips_conf", "加载进度条配置");
            }
            return kLoadingTipsModel;
        }
        set
        {
            kLoadingTipsModel = value;
        }
    }

    public static SkillSummonModel skillSummonModel
    {
        get
        {
            if(!kSkillSummonModel.isInitData)
            {
                kSkillSummonModel.isInitData = true;
                // Parses skillSummon_conf once, on first read.
                kSkillSummonModel.ParseConfig("skillSummon_conf", "技能召唤物");
            }

            return kSkillSummonModel;
        }
        set
        {
            kSkillSummonModel = value;
        }
    }

    public static StateModel stateModel
    {
        get
        {
            if (!kStateModel.isInitData)
            {
                kStateModel.isInitData = true;
                // Parses model_state_conf_n once, on first read.
                kStateModel.ParseConfig("model_state_conf_n", "Unity状态机配置");
            }
            return kStateModel;
        }
        set
        {
            kStateModel = value;
        }
    }

    public static CameraTriggerModel cameraTriggerModel
    {
        get
        {
            if (!kCameraTriggerModel.isInitData)
            {
                kCameraTriggerModel.isInitData = true;
                // Parses cameraTrigger_conf once, on first read.
                kCameraTriggerModel.ParseConfig("cameraTrigger_conf","场景相机触发器配置");
            }
            return kCameraTriggerModel;
        }
        set
        {
            kCameraTriggerModel = value;
        }
    }

    public static NickModel nickModel
    {
        get
        {
            if (!kNickModel.isInitData)
            {
                kNickModel.isInitData = true;
                // nick_conf is parsed once; kNickModel has no access modifier, so it is private.
                kNickModel.ParseConfig("nick_conf", "称号配置表");
            }
            return kNickModel;
        }
        set
        {
            kNickModel = value;
        }
    }

    public static SoundModel soundModel
    {
        get
        {
            if (!kSoundModel.isInitData)
            {
                kSoundModel.isInitData = true;
                // Parses soundmusic_conf once, on first read.
                kSoundModel.ParseConfig("soundmusic_conf", "音效配置表");
            }
            return kSoundModel;
        }
        set
        {
            kSoundModel = value;
        }
    }

    public static AvatarModel avatarModel
    {
        get
        {
            if (!kAvatarModel.isInitData)
            {
                kAvatarModel.isInitData = true;
                // Feeds AvatarModel.ParseConfig. If DataManager has no bytes for avatarcfg, the
                // flag stays true and the model stays empty, with no retry on later reads.
                kAvatarModel.ParseConfig("avatarcfg", "Avatar");
            }
            return kAvatarModel;
        }
        set
        {
            kAvatarModel = value;
        }
    }
    
    public static DanModel danModel
    {
        get
        {
            if (!kDanModel.isInitData)
            {
                kDanModel.isInitData = true;
                // Parses newsan_conf once, on first read.
                kDanModel.ParseConfig("newsan_conf", "段位配置表");
            }
            return kDanModel;
        }
        set
        {
            kDanModel = value;
        }
    }

    public static SystemDes systemDes
    {
        get
        {
            if (!kSystemDes.isInitData)
            {
                kSystemDes.isInitData = true;
                // Parses sysintro_conf once, on first read.
                kSystemDes.ParseConfig("sysintro_conf", "系统说名表");
            }
            return kSystemDes;
        }
        set
        {
            kSystemDes = value;
        }
    }

    public static NameModel nameModel
    {
        get
        {
            if (!kNameModel.isInitData)
            {
                kNameModel.isInitData = true;
                // randomName_conf and the namePool table below go into two separate models, each
                // with its own flag.
                kNameModel.ParseConfig("randomName_conf", "名字表");
            }
            return kNameModel;
        }
        set
        {
            kNameModel = value;
        }
    }

    public static NamePoolModel namePoolModel
    {
        get
        {
            if (!kNamePoolModel.isInitData)
            {
                kNamePoolModel.isInitData = true;
                // Parses namePool once, on first read.
                kNamePoolModel.ParseConfig("namePool", "名字表NamePool");
            }
            return kNamePoolModel;
        }
        set
        {
            kNamePoolModel = value;
        }
    }

    public static ActionFrameModel actionFrameModel
    {
        get
        {
            if (!kActionFrameModel.isInitData)
            {
                kActionFrameModel.isInitData = true;
                // Parses action_frame_conf_n once, on first read.
                kActionFrameModel.ParseConfig("action_frame_conf_n", "动作间隔表");
            }
            return kActionFrameModel;
        }
        set
        {
            kActionFrameModel = value;
        }
    }
    public static TitleModel titleModel
    {
        get
        {
            if (!kTitleModel.isInitData)
            {
                kTitleModel.isInitData = true;
                // Parses the title table once, on first read.
                kTitleModel.ParseConfig("title", "称号");
            }
            return kTitleModel;
        }
        set
        {
            kTitleModel = value;
        }
    }

    public static NewChatModel  newChatmodel
    {
        get
        {
            if (!kNewChatModel.isInitData)
            {
                // Like chatModel, nothing is parsed; the instance is returned as constructed.
                kNewChatModel.isInitData = true;
            }
            return kNewChatModel;
        }
        set
        {
            kNewChatModel = value;
        }
    }

    public static RankModel rankModel
    {
        get
        {
            if (!kRankModel.isInitData)
            {
                // Only marks the flag; no rank table is parsed here.
                kRankModel.isInitData = true;
            }
            return kRankModel;
        }
        set
        {
            kRankModel = value;
        }
    }

    public static StoreModel storeModel
    {
        get
        {
            if (!kStoreModel.isInitData)
            {
                kStoreModel.isInitData = true;
                // shop_conf is parsed once even though kStoreModel is public; code that uses the
                // field directly before this getter sees an unparsed model.
                kStoreModel.ParseConfig("shop_conf", "商城表");
            }
            return kStoreModel;
        }
        set
        {
            kStoreModel = value;
        }
    }

    public static GunModel gunModel
    {
        get
        {
            if (!kGunModel.isInitData)
            {
                kGunModel.isInitData = true;
                // gun_conf is parsed here, separately from the weapon tables that roleModel and
                // weaponModel load.
                kGunModel.ParseConfig("gun_conf", "枪支配置表");
            }
            return kGunModel;
        }
        set
        {
            kGunModel = value;
        }
    }

    public static TeamModel teamModel
    {
        get
        {
            if(!kTeamModel.isInitData)
            {
                // Only marks the flag; the team model starts empty.
                kTeamModel.isInitData = true;
            }
            return kTeamModel;
        }
        set
        {
            kTeamModel = value;
        }
    }

    // 排位赛的model
    public static MatchModel matchModel
    {
        get
        {
            if(!kMatchModel.isInitData)
            {
                // Only marks the flag; the match model starts empty.
                kMatchModel.isInitData = true;
            }
            return kMatchModel;
        }
        set
        {
            kMatchModel = value;
        }
    }

}
