/*
 * Holds the program's shared settings as static members: const flags and names that fix how assets
 * and Lua code are located, and mutable statics for the user, room, weapon and socket session that
 * other code reads and assigns directly. It also keeps an offset between the server clock and
 * local game time, which ComputeGlobalShortTimeOfS2C sets whenever a server time arrives. IsMirror
 * combines the current role's scene with the user's team to decide whether a scene is mirrored.
 */
using UnityEngine;
using System;

namespace LuaFramework {
    public class AppConst {
        /// <summary>
        /// These flags are const, so any branch on them is settled at compile time; changing one
        /// needs a rebuild rather than a runtime assignment.
        /// </summary>
        public const bool DebugMode = false;                       //调试模式-用于内部测试
        public const bool ExampleMode = false;                       //例子模式
        public const bool UpdateMode = true;                       //更新模式
        public const bool LuaByteMode = false;                       //Lua字节码模式-默认关闭 
        public const bool LuaBundleMode = true;                    //Lua代码AssetBundle模式


        public const int TimerInterval = 1;
        public const int GameFrameRate = 40;                        //游戏帧频

        public const string AppName = "wxr";                   //应用程序名称
        public const string LuaTempDir = "Lua/";                    //临时目录
        /// <summary>
        /// Concatenated at compile time from AppName, so it always equals AppName followed by an
        /// underscore.
        /// </summary>
        public const string AppPrefix = AppName + "_";              //应用程序前缀
        public const string ExtName = ".unity3d";                   //素材扩展名
        public const string AssetDir = "StreamingAssets/Assetbundles";           //素材目录 
        public const string AssetManifest = "Assetbundles";         //主Manifest文件
        public const string WebUrl = "http://updates.example/game/";
        /// <summary>
        /// Read from SystemInfo once, when the class is first initialised, and kept as a static for
        /// the rest of the run.
        /// </summary>
        public static string DEVID = SystemInfo.deviceUniqueIdentifier;
        public static string USERID = string.Empty;
        public static string USERNAME = string.Empty;
        public static int USERINDEX = 0;
        public static int ROLETYPE = 101;                           //角色类型
        public static string ROOMTYPE = "1v1";                      //房间类型
        public static string ROOMSTATE = string.Empty;              //显示状态
        public static string ROOMMODE = string.Empty;               //房间模式||3v3||
        public static bool ROOMEXIST = true;                        //||队伍|| 或者 ||都;
        public static bool ROOMMATCHIMG = false;              
        public static int ROOMID = 0;                              //房间ID
        public static int ROOMBATTLECOUNT = 0;                      //已经战斗的次数
        public static bool SCENELOADED = false;                     //场景是否加载完成
        public static bool ROLEISEXIST = false;                     //判断是否有角色
        public static int WEAPONTYPE = 202;                         //武器类型
        public static int WEAPONSKIN = 202001;                      //武器皮肤
        public static int USERTEAM = 0;                             //用户队伍
        public static int WEAPONSKILL1 = 0;                          //武器技能前置
        public static int WEAPONSKILL2 = 0;                          //武器技能后置
        public static int WEAPONLEVEL = 0;                           //武器等级
        public static string UserId = string.Empty;                 //用户编号
        public static int SocketPort = 0;                           //Socket服务器端口
        public static string SocketAddress = string.Empty;          //Socket服务器地址
        public static int SocketConnetType = 1;                      //默认1代表的是长连接
        public static bool isLoginGame = false;                      //判断是否已经登录
        public static bool isReconnect = false;                      //是否开始重连
        public static bool isReEnterMap = false;                     //是否重新进入地图
        public static bool isReConnectSuccess = false;              //是否重连成功
        public static bool iSwitchUser = false;                  //是否切换账号
        public static bool isReconnectTeam = false;                 //团队系统重连检查
        public static int SocketBattlePort = 16128;
        public static string SocketBattleAddress = "192.168.1.33";  //Socket服务器地址 塔防

        /// <summary>
        /// Holds server time minus local Time.time, in milliseconds; adding Time.time * 1000 to it
        /// gives an estimate of the current server time in milliseconds.
        /// </summary>
        public static long GlobalShortTimeOfS2C = 0;    //全局客户端与服务器的时间差

        /// <summary>
        /// 收到服务器的时间
        /// </summary>
        /// <param name="serverTime"></param>
        public static void ComputeGlobalShortTimeOfS2C(string serverTime) {
            Debug.Log("serverTime:" + serverTime);
            // Double.Parse reads a decimal point regardless of device culture, and it throws on null or
            // non-numeric text, which leaves the old offset in place.
            var serverTimeTemp = Double.Parse(serverTime, System.Globalization.CultureInfo.InvariantCulture);
            Debug.Log("ComputeGlobalShortTimeOfS2C:" + serverTimeTemp);
            // Converts both clocks to whole milliseconds before subtracting; for example, server
            // "100.5" received at Time.time 2.0 gives 100500 - 2000 = 98500.
            GlobalShortTimeOfS2C = (long)(serverTimeTemp * 1000) - (long)(Time.time * 1000);
            Debug.Log("GlobalShortTimeOfS2C:" + GlobalShortTimeOfS2C);
        }

        /// <summary>
        /// 是否开启副本镜像
        /// </summary>
        /// <returns></returns>
        public static bool IsMirror() {
            // Reads the scene from DataEntry.roleModel, and returns true only when that scene id
            // matches and USERTEAM is 0; any other team returns false even in that scene.
            if (DataEntry.roleModel.SceneId == 6307 && AppConst.USERTEAM == 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 框架根目录
        /// </summary>
        public static string FrameworkRoot {
            get {
                // Built from Application.dataPath on every read, so the path follows the folder
                // Unity reports for the current platform.
                return Application.dataPath + "/LuaFramework";
            }
        }
    }
}
