/*
 * Runs a debug command typed in the Inspector once RunNow is ticked. A Cmd starting with "##" goes
 * to GMCommand; one starting with "$$" is sent as a chat message. Both logging switches are stored
 * in PlayerPrefs as "true" or "false".
 */
using Game.UI;
using Command;
using LuaInterface;
using UnityEngine;

public class TestClientExeCmd : MonoBehaviour
{
	public string Cmd = string.Empty;

	public bool RunNow;

	private void Start()
	{
		this.RunNow = false;
		Debug.Log("Log开关： " + this.LoggerFlag);
		GameConfig.NetLog = this.NetLog;
	}

	public bool m_bLoggerFlag;

	/// <summary>
	/// Reads PlayerPrefs on every get and also pushes the result into Debugger.useLog.
	/// </summary>
	public bool LoggerFlag
	{
		get
		{
			bool flag = PlayerPrefs.GetString(GMCommand.KEY_LOGGER) == "true";
			Debugger.useLog = flag;
			return flag;
		}
		set
		{
			Debugger.useLog = value;
			PlayerPrefs.SetString(GMCommand.KEY_LOGGER, value ? "true" : "false");
		}
	}

	private bool? b_NetLog;

	/// <summary>
	/// Read from PlayerPrefs once and cached; every get also copies the value into
	/// GameConfig.NetLog.
	/// </summary>
	public bool NetLog
	{
		get
		{
			if (this.b_NetLog != null)
			{
				GameConfig.NetLog = this.b_NetLog.Value;
				return this.b_NetLog.Value;
			}
			else
			{
				this.b_NetLog = new bool?(PlayerPrefs.GetString("NetLog") == "true");
				GameConfig.NetLog = this.b_NetLog.Value;
				return this.b_NetLog.Value;
			}
		}
		set
		{
			GameConfig.NetLog = value;
			this.b_NetLog = new bool?(value);
			PlayerPrefs.SetString("NetLog", value ? "true" : "false");
		}
	}

	private void Update()
	{
		if (this.RunNow)
		{
			// The length check skips a bare prefix; the whole string, prefix included, is passed
			// on.
			if (this.Cmd.Length > 2 && this.Cmd.Substring(0, 2) == "##")
			{
				Singleton<GMCommand>.Instance.ProcessCliGMCommand(this.Cmd);
			}
			else if (this.Cmd.Length > 2 && this.Cmd.Substring(0, 2) == "$$")
			{
				ProtoRequest.ReqNonprivateChat(1, this.Cmd, null);
			}
			// Reset after any attempt, so each tick runs the command once.
			this.RunNow = false;
		}
	}
}
