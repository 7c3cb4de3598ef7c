using System;
using Engine;
using LuaFramework;

/// <summary>
/// Login state and flow of the lobby: the platform account, the device, the server address (off
/// device LoginPanel connects to serverIP:serverPort), and the exchange after the socket connects:
/// Login, then Select_role (or CreateRole for an account without a role), then the role info that
/// opens the lobby.
/// </summary>
public class LoginModel : BaseModel
{
    public bool isReturnLogin;
    public string platform;
    public string platformName;
    public string platformUid;
    public string platformExt;
    public string isSwitchUser;
    public string serverId;
    public string serverPort = "10026";
    public string serverName;
    public string state = "1";
    public string news = string.Empty;
    public string serverIP = "127.0.0.1";
    public string index;
    public string version;
    public string deviceId;
    public string gameVersion;
    public string osName;
    public string osVersion;
    public string deviceName = string.Empty;
    public string deviceType;
    public string screen;
    public string mno;
    public string nm;
    public string fnId;
    public string fnTag;
    public string channel;
    public string imei;
    public string macadd;
    public string fullMemory;
    public bool isCreateLog;
    public bool firstRole;
    public int createRoleResult;
    public int selectedProtoId = 101;
    public string roleName;
    public bool reLoginFlag;
    public int _TimeOutId;
    public DateTime FlagTime;
    /// <summary>
    /// The account given at login; empty signs in with the device id.
    /// </summary>
    public string platformUserName = string.Empty;

    public LoginModel()
    {
        AddEventListener();
    }

    private void AddEventListener()
    {
        ProtocolMediator.Instance.AddCmdListener(Proto_C2C_Msg.ID_Proto_C2C_Connected, OnConnected);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_Login, OnLogin);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_RetCreateRole, OnCreateRole);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_RoleBaseInfo, OnRoleBaseInfo);
        ProtocolMediator.Instance.AddCmdListener(ProtoMap.ID_S2C_Login_Enter_game_ffa, OnEnterFFA);
    }

    /// <summary>
    /// Sign-in without the SDK: the account given at login, then the connect.
    /// </summary>
    public void LoginSwitchPlatformForPC()
    {
        SignIn();
        ConnectServerSocket();
    }

    public void SignIn()
    {
        if (string.IsNullOrEmpty(deviceId))
        {
            PluginTool.GetInstance().GetDeviceInfo();
        }
        platformUid = platformName = string.IsNullOrEmpty(platformUserName) ? deviceId : platformUserName;
        // The account's own row of saved settings (AccountConfig).
        GameConfig.deviceUniqueIdentifier = platformUid;
        AccountConfig.Instance.SetCurrentAccountID(platformUid);
    }

    public void LoginSwitchPlatform()
    {
        if (GameConfig.isPlatformSDK)
        {
            PluginTool.GetInstance().Login();
        }
        else
        {
            LoginSwitchPlatformForPC();
        }
    }

    /// <summary>
    /// The device's answer to PluginTool.GetDeviceInfo, a DeviceInfoClass in JSON.
    /// </summary>
    public void DeviceInfoCallBack(string obj)
    {
        DeviceInfoClass info = JSONReader.Read<DeviceInfoClass>(obj, "DeviceInfoCallBack");
        if (info == null)
        {
            return;
        }
        deviceId = info.deviceId;
        mno = info.mno;
        nm = info.nm;
        screen = info.screen;
        osVersion = info.osVersion;
        deviceType = info.deviceType;
        deviceName = info.deviceName;
        osName = info.osName;
        imei = info.imei;
        macadd = info.macadd;
        gameVersion = info.version;
    }

    public void ConnectServerSocket()
    {
        NetManager.Instance.Connect(serverIP, int.Parse(serverPort));
    }

    /// <summary>
    /// Enters the free-for-all fight with the chosen role and skill under the given name.
    /// </summary>
    public void TryEnterFFA(string playerName)
    {
        Proto_C2S_Login_Enter_game_ffa msg = new Proto_C2S_Login_Enter_game_ffa();
        msg.skill_id = DataEntry.roleModel.SkillID;
        msg.name = playerName;
        msg.role_proto = (sbyte)DataEntry.roleModel.ProtoId;
        AppConst.ROOMMODE = "melee";
        AppConst.ROOMTYPE = "1v1";
        NetManager.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Drops the session and logs in again on a new connection.
    /// </summary>
    public void Relogin()
    {
        reLoginFlag = true;
        NetManager.Instance.Destruct();
        ConnectServerSocket();
    }

    /// <summary>
    /// The position (city) answer of PluginTool.GetCity, kept as the role's position and sent to the server.
    /// </summary>
    public void SendPositionCallBack(string result)
    {
        Proto_C2S_Role_Send_position msg = new Proto_C2S_Role_Send_position();
        msg.position = GetPosFormat(result);
        DataEntry.roleModel.Pos = msg.position;
        NetManager.Instance.SendMessage(msg);
    }

    /// <summary>
    /// The position as the server keeps it: an unknown one is empty.
    /// </summary>
    public string GetPosFormat(string format)
    {
        return string.IsNullOrEmpty(format) ? string.Empty : format.Trim();
    }

    private void OnConnected(ProtoBase proto)
    {
        // A resumed session sends Reconnect from NetSocketManager instead.
        if ((proto as Proto_C2C_Msg).msg != "CONNECTED")
        {
            return;
        }
        if (string.IsNullOrEmpty(platformUid))
        {
            SignIn();
        }
        Proto_C2S_Login_Login msg = new Proto_C2S_Login_Login();
        msg.platform = platform;
        msg.acc = platformName;
        msg.uid = platformUid;
        msg.ext = platformExt;
        msg.did = deviceId;
        msg.game_version = gameVersion;
        msg.os = osName;
        msg.os_version = osVersion;
        msg.device = deviceName;
        msg.device_type = deviceType;
        msg.screen = screen;
        msg.mno = mno;
        msg.nm = nm;
        msg.fn_platformId = fnId;
        msg.fn_platformTag = fnTag;
        msg.channel_id = channel;
        NetManager.Instance.SendMessage(msg);
    }

    /// <summary>
    /// The account's roles: the first is entered; without one, a role is created.
    /// </summary>
    private void OnLogin(ProtoBase proto)
    {
        Proto_S2C_Login_Login msg = proto as Proto_S2C_Login_Login;
        firstRole = msg.login_info.Count == 0;
        if (!firstRole)
        {
            Proto_C2S_Login_Select_role select = new Proto_C2S_Login_Select_role();
            select.roleId = msg.login_info[0].roleId;
            NetManager.Instance.SendMessage(select);
            return;
        }
        Proto_C2S_Login_CreateRole create = new Proto_C2S_Login_CreateRole();
        create.platform = platform;
        create.acc = platformName;
        create.roleProto = (sbyte)selectedProtoId;
        create.roleName = string.IsNullOrEmpty(roleName) ? DataEntry.namePoolModel.GetRandomName() : roleName;
        NetManager.Instance.SendMessage(create);
    }

    private void OnCreateRole(ProtoBase proto)
    {
        Proto_S2C_Login_RetCreateRole msg = proto as Proto_S2C_Login_RetCreateRole;
        createRoleResult = msg.succ;
        if (!string.IsNullOrEmpty(msg.reason))
        {
            QuickTips.ShowRedQuickTips(msg.reason);
        }
        // A random name another role holds: the new player, still without a role, takes another.
        if (msg.succ == 0 && string.IsNullOrEmpty(roleName))
        {
            OnLogin(new Proto_S2C_Login_Login());
        }
    }

    /// <summary>
    /// The role is in the game: its data is kept and the lobby opens.
    /// </summary>
    private void OnRoleBaseInfo(ProtoBase proto)
    {
        // The role's server listeners (refusal tips), once: a role id is kept from the first login.
        if (DataEntry.roleModel.RoleId == 0)
        {
            DataEntry.roleModel.InitRoleAttr();
        }
        DataEntry.roleModel.InitRoleInfo(proto as Proto_S2C_Login_RoleBaseInfo);
        // The role's lobby id, kept as the user id of its battles (a battle puts its index in RoleId).
        AppConst.USERID = DataEntry.roleModel.RoleId.ToString();
        GameTools.hasEnterGame = true;
        FlagTime = DateTime.Now;
        reLoginFlag = false;
        if (LoginPanel.Instance.m_exist)
        {
            // The panel was shown before the login: its refresh (name, skill, first-day guide
            // mark) runs again now that the role is known.
            LoginPanel.Instance.OnShow();
            LoginPanel.Instance.ShowLogined();
        }
    }

    /// <summary>
    /// The lobby lets the role into the free-for-all: the battle connection logs in and matches it.
    /// </summary>
    private void OnEnterFFA(ProtoBase proto)
    {
        Proto_S2C_Login_Enter_game_ffa msg = proto as Proto_S2C_Login_Enter_game_ffa;
        AppConst.USERNAME = msg.name;
        LuaHelper.GetNetManager().NetBattleClient.Connect(AppConst.SocketBattleAddress, AppConst.SocketBattlePort);
    }
}
