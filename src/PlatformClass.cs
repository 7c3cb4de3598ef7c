/// <summary>
/// The login info a platform SDK hands over as JSON; ext is a second JSON document kept as text.
/// </summary>
public class PlatformClass
{
    public string name;
    public string uid;
    public string fnpid;
    public string channel;
    public string ext;
}
