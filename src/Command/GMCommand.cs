using Engine;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;
namespace Command
{
    class GMCommand : Singleton<GMCommand>,ITick
    {
        /// <summary>
        /// Help text listing command formats, each written with a two-character "$$" prefix and
        /// space-separated arguments.
        /// </summary>
        public static readonly string GM_CMD = "\r\n" +
           "gm 命令格式 gm命令使用空格间隔\r\n" +
           "\r\n" +
           "修改摇杆位置 $$joy x y 例如:$$joy 170 170\r\n" +
           "\r\n" +
           "添加货币: $$add_money 货币类型 数量  例如:$$add_money 1 1000\r\n" +
           "\r\n" +
           "添加物品: $$add_item 物品id 数量  例如:$$add_item 10001 1\r\n" +
           "\r\n" +
           "添加金币: $$add_gold 数量  例如:$$add_gold 10000\r\n" +
           "\r\n" +
           "完成任务: $$finish_task 任务Id  例如:$$finish_task 1\r\n" +
           "\r\n" +
           "跳转至某主线任务: $$skip_task 任务id 例如:$$skip_task 3\r\n" +
           "\r\n" +
           "进入场景: $$scene 副本id 例如:$$enter_scene 3\r\n" +
           "\r\n" +
           "报名PVP: $$pvp (该命令无参数)\r\n" +
           "\r\n";

        public static string KEY_LOGGER = "KEY_LOGGER";

        /// <summary>
        /// Incremented before each use in AddPlayer, so the first spawned id is 9000002.
        /// </summary>
        public int player_id = 1; //玩家Id
        /// <summary>
        /// Set once AddPlayer has called Run, so later AddPlayer calls do not register the tick
        /// again.
        /// </summary>
        private bool isRunning = false;

        /// <summary>
        /// Counts OnTick calls; players move only when it reaches a multiple of 60.
        /// </summary>
        int counter;

        /// <summary>
        /// Created by the first AddPlayer call before Run registers the tick, so OnTick has a list
        /// to walk.
        /// </summary>
        List<int> listPlayer;

        public GMCommand()
        {
        }
        public void Run(bool bValue = true)
        {
            if (bValue)
            {
                TickManager.Instance.AddTick(this);
            }
            else
            {
                TickManager.Instance.RemoveTick(this);
            }
        }

        public void ProcessCliGMCommand(string input)
        {
            // Input shorter than two characters makes Substring throw. The two dropped characters
            // are not checked, so any prefix is accepted.
            string args = input.Substring(2);//去掉命令符

            // Splitting on single spaces keeps empty entries. A double space therefore gives an
            // empty argument that Convert.ToInt32 rejects, and a missing argument makes words[1]
            // throw.
            string[] words = args.Split(new char[] { ' ' });

            string cmdMain = words[0].Trim().ToLower();

            // The command word is trimmed and lowercased, so "AddPlayer" also matches. A word that
            // matches no branch does nothing.
            if (cmdMain == "addplayer")//添加玩家到场景
            {
                int count = Convert.ToInt32(words[1]);

                AddPlayer(count);

                return;
            }
            else if (cmdMain == "playstory")//播放剧情
            {
                int storyID = Convert.ToInt32(words[1]);

                PlayStory(storyID);

                return;
            }
            else if (words[0] == "trigger")//触发器
            {
                ScriptTrigger(words[1], words[2]);

                return;
            }
            else if (cmdMain == "music")
            {
                SoundManager.Instance.isPlayMusic = !SoundManager.Instance.isPlayMusic;
                return;//开关背景音效
            }
            else if (cmdMain == "debug")
            {
                // Storing "true" lets InitDebug switch debugging back on at the next launch. Any
                // other stored value, such as the "false" written by "!debug", means off.
                PlayerPrefs.SetString(KEY_LOGGER, "true");
                PluginTool.Instance.OpenDebug(true);
                return;
            }
            else if (cmdMain == "!debug")
            {
                PlayerPrefs.SetString(KEY_LOGGER, "false");
                PluginTool.Instance.OpenDebug(false);
                return;
            }
        }

        public void InitDebug()
        {
            // If no choice was ever saved, the debug state is left untouched.
            if (PlayerPrefs.HasKey(KEY_LOGGER))
            {
                PluginTool.Instance.OpenDebug(PlayerPrefs.GetString(KEY_LOGGER) == "true");
            }
        }

        public void ClearPlayers()
        {
        }

        public void OnTick(float dt)
        {
            counter++;

            // Random.Range with int bounds excludes the upper bound, so each move shifts x and z
            // by -5 to 4 units while keeping y.
            if (counter % 60 == 0)
            {
                for (int i = 0; i <= listPlayer.Count - 1; i++)
                {
                    int entityId = (int)listPlayer[i];
                    EntityPlayer entity = EntityManager.Instance.GetEntity(entityId) as EntityPlayer;
                    // A player released with the scene it was added to is skipped.
                    if (entity == null) continue;

                    Vector3 curPos = entity.transform.position;
                    Vector3 destPos = new Vector3(curPos.x + UnityEngine.Random.Range(-5, 5), curPos.y, curPos.z + UnityEngine.Random.Range(-5, 5));

                    entity.MoveTo(destPos);
                }
            }
        }

        public void ScriptTrigger(string eventName, string eventValue)
        {
        }

        public void PlayStory(int storyID)
        {
            // Hands the story id to Lua as C2L_PLAYSTORY; the other two slots are null.
            GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_PLAYSTORY, storyID, null, null);
        }

        public void AddPlayer(int count)
        {
            if (listPlayer == null)
            {
                listPlayer = new List<int>();
            }

            if (!isRunning)
            {
                Run();

                isRunning = true;
            }

            // These three tables are indexed by m_ProtoId - 1, so each needs exactly three entries
            // to match its range.
            short[] avatar = new short[] { 11111, 11211, 11311 };//初始化角色武器装扮数据
            short[] weapon = new short[] { 11151, 11251, 11351 };
            short[] gun = new short[] { 12001,12101,12201};

            for (int i = 0; i <= count - 1; i++)
            {
                player_id++;

                // Example: starting from player_id 1, AddPlayer(2) uses ids 9000002 and 9000003,
                // and the next call continues from 9000004.
                int id = 9000000 + player_id;

                Proto_p_human_obj_view_info p = new Proto_p_human_obj_view_info();

                // The result is 1 to 3, which maps to array indexes 0 to 2 and to protoId 201 to
                // 203 further down.
                p.m_ProtoId = UnityEngine.Random.Range(1, 4);  //[1,3]
                p.gun1 = 9001;

                p.avatar.body = avatar[p.m_ProtoId - 1];
                p.avatar.head = weapon[p.m_ProtoId - 1];
                p.avatar.gun = gun[p.m_ProtoId-1];

                p.speed = 1;

                // An entity that already has this id is reused; otherwise a new one is created.
                // The id is recorded in either case.
                EntityPlayer entity = EntityManager.Instance.GetEntity(id) as EntityPlayer;

                listPlayer.Add(id);

                if (entity == null)
                {
                    entity = EntityManager.Instance.CreateEntity(EntityCategory.Player, id) as EntityPlayer;
                }

                // The spawn point is the main role's position shifted by -5 to 4 units on x and z.
                Vector3 vCamFocusPos = EntityMainRole.Instance.transform.position;

                entity.Scene = SceneController.Instance.CurrentScene;
                // The nickname is the numeric id and the skin list is empty. From p, only
                // m_ProtoId (as protoId) and speed reach the entity.
                entity.UpdateDataModelNew(new SprotoType.PObject { index = id, protoId = 200 + p.m_ProtoId, nickname = id.ToString(), user_skin = new List<SprotoType.PRole_skin>() });
                entity.Speed = p.speed;

                entity.transform.SetParentExt(EntityMainRole.Instance.parent, false);

                entity.ActionBegin_Const((int)ActionStatus.Run);
                entity.ActionBegin_Const((int)ActionStatus.Stand);

                entity.SetPosition(vCamFocusPos.x + UnityEngine.Random.Range(-5, 5), vCamFocusPos.y, vCamFocusPos.z + UnityEngine.Random.Range(-5, 5));

                entity.gameObject.SetActiveExt(true);


            }
        }
    }
}
