// Which platform the game runs on: this host is not the one that pwf names.
public class PlatformInfo
{
	public static bool pwf() => false;
}
