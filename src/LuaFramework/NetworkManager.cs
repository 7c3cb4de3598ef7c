using System.Collections.Generic;
using Engine;
using SprotoType;
using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// Holds the battle connection (NetBattleClient), dispatches its messages on the main thread each
    /// frame and hands socket events to Lua's Network.OnSocket. The Log* calls go to the SDK.
    /// </summary>
    public class NetworkManager : Manager {
        private static readonly Queue<KeyValuePair<int, ByteBuffer>> mEvents = new Queue<KeyValuePair<int, ByteBuffer>>();

        public NetCore NetBattleClient = new NetCore();

        /// <summary>
        /// Socket threads queue their events here; Update passes them to Lua in order.
        /// </summary>
        public static void AddEvent(int _event, ByteBuffer data) {
            lock (mEvents) mEvents.Enqueue(new KeyValuePair<int, ByteBuffer>(_event, data));
        }

        void Update() {
            lock (mEvents) {
                while (mEvents.Count > 0) {
                    KeyValuePair<int, ByteBuffer> e = mEvents.Dequeue();
                    Util.CallMethod("Network", "OnSocket", e.Key, e.Value);
                }
            }
            NetBattleClient.Dispatch();
        }

        void OnDestroy() {
            NetBattleClient.Close();
        }

        /// <summary>
        /// Leaves the battle room: the server is told with cs_logout, then the connection closes and
        /// the lobby's main panel opens, or with logout the account logs out.
        /// </summary>
        public void RoomLoginOut(bool logout = false) {
            NetSender.Send<Protocol.cs_logout>(new cs_logout.request(), _1 => {
                NetBattleClient.Close();
                AppConst.ROOMEXIST = true;
                AppConst.ROLEISEXIST = false;
                SceneController.Instance.DestroyCurrentScene(true);
                if (logout) OnHandleLoginOut();
                else Util.CallMethod("Network", "OnOpenMainPanel");
            });
        }

        public void OnHandleLoginOut() {
            PluginTool.Instance.Logout();
            LoginPanel.Instance.load();
        }

        public static void ReadyEnterGame() {
            PluginTool.Instance.LogRoleMatchEnter();
        }

        public static void LogMatchStart(string level, string roomMode) {
            PluginTool.Instance.LogRoleStartMatch(level, roomMode);
        }

        public static void LogMatchResult() {
            PluginTool.Instance.LogRoleMatchResult();
        }

        public static void LogEnterRoom() {
            PluginTool.Instance.LogRoleEnterRoom();
        }

        public static void LogPurchase(string name, int id, double price) {
            PluginTool.Instance.LogRolePurchase(name, id, price);
        }
    }
}
