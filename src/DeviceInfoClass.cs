//设备信息类
public class DeviceInfoClass
{
	/// <summary>
	/// Plain data holder: every field is a public string with no checks, so any unassigned one
	/// stays null.
	/// </summary>
	public string deviceId;
	public string mno;
	public string nm;
	public string screen;
	public string osVersion;
	public string deviceType;
	public string deviceName;
	public string osName;
	public string imei;
	public string macadd;
	public string version;
	public string getmem_UNUSED;
}
