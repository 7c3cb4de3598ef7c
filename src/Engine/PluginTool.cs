using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Talk mode of a voice channel, as the voice SDK takes it.
/// </summary>
public enum TalkMode
{
    FreeTalk,
    HostTalk,
}

namespace Engine
{
    /// <summary>
    /// Front of the phone SDK (sign-in, pay, analytics, device info, voice and chat). That service is
    /// not on this platform, so each call takes the game's non-device path: a sign-in answers at once
    /// with the account given at login, a payment stays unpaid, the analytics and voice calls do nothing.
    /// </summary>
    public class PluginTool
    {
        public enum MESSAGE_TYPE
        {
            ALERT,
            CONFIRM,
        }

        private static PluginTool m_kInstance;
        private long m_lCopyCount;

        public Action restoreVolume;
        public Action<bool> downLittleVoume;

        public static PluginTool Instance
        {
            get { return GetInstance(); }
        }

        public static PluginTool GetInstance()
        {
            if (m_kInstance == null)
            {
                m_kInstance = new PluginTool();
            }
            return m_kInstance;
        }

        /// <summary>
        /// No SDK to start here.
        /// </summary>
        public bool Init() { return false; }
        public void InitConfig() { }

        /// <summary>
        /// The flag the log switch (TestClientExeCmd.LoggerFlag) reads.
        /// </summary>
        public void OpenDebug(bool val)
        {
            LuaInterface.Debugger.useLog = val;
        }

        /// <summary>
        /// Answers at once, as the device does through LoginModel.DeviceInfoCallBack, with this machine's data.
        /// </summary>
        public void GetDeviceInfo()
        {
            DeviceInfoClass info = new DeviceInfoClass();
            info.deviceId = SystemInfo.deviceUniqueIdentifier;
            info.deviceName = Environment.MachineName;
            info.deviceType = Application.platform.ToString();
            info.osName = Environment.OSVersion.Platform.ToString();
            info.osVersion = Environment.OSVersion.VersionString;
            info.screen = Screen.width + "*" + Screen.height;
            info.nm = Application.internetReachability.ToString();
            info.version = Application.version;
            DataEntry.loginModel.DeviceInfoCallBack(JsonConvert.SerializeObject(info));
        }

        public void GetPlatformInfo() { }
        public void ShowFloatBar() { }
        public void HideFloatBar() { }

        /// <summary>
        /// The sign-in answers with the account given at login (LoginModel.platformUserName).
        /// </summary>
        public void Login()
        {
            DataEntry.loginModel.LoginSwitchPlatformForPC();
        }

        public void LogLoginFinish(string memberName) { }
        public void LogSelectServer(string serv_id, string serv_name, string passport) { }
        public void LogCreateRole(string role_id, string role_name, string serv_id, string serv_name) { }
        public void LogEnterGame(string role_id, string role_name, string levelStr, string serv_id, string serv_name) { }
        public void LogRoleLevel(string levelStr, string ctime) { }
        public void LogRoleMatchEnter() { }
        public void LogRoleStartMatch(string copyId, string diffId) { }
        public void LogRoleMatchResult() { }
        public void LogRoleEnterRoom() { }
        public void LogRoleRoomTimeOut() { }
        public void LogRolePickWeapon(string main, string side, string special, string cost) { }
        public void LogRoleEnterPickWeapon() { }
        public void LogRoleLoadResouce() { }
        public void LogRoleEnterScene() { }
        public void LogRoleFinishBattle(string cost, string use_time, string result, string score) { }
        public void LogRolePurchase(string name, int id, double price) { }
        public void LogRoleReward(double num, string itemid) { }
        public void LogRoleAddUpMode(string itemid) { }
        public void ShowUserCenter() { }
        public void ShowGameCenter() { }
        /// <summary>
        /// The account signs out: the lobby session ends, so the next connect logs in anew.
        /// </summary>
        public void Logout()
        {
            NetManager.Instance.Destruct();
        }

        public void SwitchUser() { }

        public void ShowExitDialog()
        {
            Application.Quit();
        }

        /// <summary>
        /// No payment service: the order stays unpaid and no answer comes.
        /// </summary>
        public void Pay(string item_id, string item_name, string order_serial, string extrasParams, string extrasParams2, int count, string currency_type, string price, string server_id, string server_name, string role_id, string role_name, string notify_url) { }

        public float GetPower() { return 1f; }

        public int GetWifiStrength() { return 0; }

        /// <summary>
        /// Copies a file, or a folder with everything in it; GetCurrentCopyCount counts the files copied.
        /// </summary>
        public void CopyFileOrFolder(string oldPath, string newPath)
        {
            if (File.Exists(oldPath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(newPath)));
                File.Copy(oldPath, newPath, true);
                m_lCopyCount++;
                return;
            }
            foreach (string file in Directory.GetFiles(oldPath, "*", SearchOption.AllDirectories))
            {
                CopyFileOrFolder(file, Path.Combine(newPath, Path.GetRelativePath(oldPath, file)));
            }
        }

        public bool IsSDCardExist() { return false; }
        public long GetSDCardFreeSize() { return 0; }
        public long GetSDCardTotleSize() { return 0; }
        public long GetCurrentCopyCount() { return m_lCopyCount; }
        public bool IsCopying() { return false; }

        /// <summary>
        /// No location service: the position answer is empty, as RoleModel sends it without the SDK.
        /// </summary>
        public void GetCity()
        {
            PluginCBTool.Instance.sendPosition(string.Empty);
        }

        /// <summary>
        /// No phone binding here; the lobby socket closed before it reconnects by itself.
        /// </summary>
        public void BuildPhone() { }
        public void Lianxi() { }
        public void DoRest() { }
        public void GetNetWorkType() { }
        public void UpdateApk(string url, string version) { }
        public void SetupApk() { }
        public void LoadFileAsync(string path, string obj) { }
        public void StartToRecordVoice() { }
        public void StopTalk() { }

        /// <summary>
        /// No sound output: the clip ends at once, which clears the play flag the chat waits on.
        /// </summary>
        public void PlayRecordVoice(string file)
        {
            PluginCBTool.Instance.SetPlaySoundFlag(false);
        }

        public void GetSystemVoice() { }
        public void SetVoice(string arg) { }
        public void ReleaseSoundResource() { }

        public void RestVolume()
        {
            if (restoreVolume != null) restoreVolume();
        }

        public void DownLittleVolume()
        {
            if (downLittleVoume != null) downLittleVoume(true);
        }

        public void ShareText(string text, string content) { }
        public void ShareIcon(string text, string content) { }
        public void ShareImage(string text, string content) { }
        public void OpenMessage(string jsonData) { }
        public void OpenMessage(int iconRes, MESSAGE_TYPE mType, string title, string content, uint btnAmount, uint btn_left_id, uint btn_right_id) { }
        public void OpenPhoto(string arg) { }
        public void OpenCamera(string arg) { }
        public void WritePhotoToFile(byte[] data, int length) { }
        public void ChatLogin(string uid, string name) { }
        public void ChatModifyProfile(string uid, int level, string icon, string name) { }
        public void ChatSendTextMsg(string receiver, int type, string msg) { }
        public void ChatSendSoundMsg(string receiver, int duration) { }
        public void ChatStartRecord() { }
        public bool ChatStopRecord() { return false; }
        public float ChatPlayRecord(string path, float volume) { return 0f; }
        public void ChatStopPlayRecord(string path) { }
        public void ChatAddBlackList(string uid) { }
        public void ChatDelBlackList(string uid) { }
        public void ChatGetBlackList() { }
        public void ChatJoinGroup(string name) { }
        public void ChatQuitGroup(string name) { }
        public void ChatDelGroup(string name) { }
        public void VoiceSetLoginInfo(string serverGroup, string memberid) { }
        public void VoiceExit() { }
        public void VoiceJoinChannel(string channel) { }
        public void VoiceExitChannel() { }
        public void VoiceKickMember(string memberId) { }
        public void VoiceStartTalking() { }
        public void VoiceStopTalking() { }
        public void VoiceUnsilence(string memberId) { }
        public void VoiceSilence(string memberId) { }
        public void VoiceMute() { }
        public void VoiceRestore() { }
        public void VoiceElevate(string memberId) { }
        public void VoiceDemote(string memberId) { }
        public void VoiceSetChannelTalkMode(TalkMode mode) { }
        public void GetQRCode(string text, int width, int height) { }

        public void ShowTip(string tip)
        {
            Debug.Log(tip);
        }

        public void ShowAlert(string title, string tip)
        {
            Debug.Log(title + ": " + tip);
        }
    }
}
