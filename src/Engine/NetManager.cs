namespace Engine
{
	/// <summary>
	/// The lobby socket under the name most of the game calls it: NetSocketManager is that socket
	/// (Connect, SetBGP, Token, SendMessage, Close).
	/// </summary>
	public static class NetManager
	{
		public static NetSocketManager Instance
		{
			get { return NetSocketManager.Instance; }
		}
	}
}
