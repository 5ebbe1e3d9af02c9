// The platform's runtime; rry does nothing on this host.
public class GameRuntime
{
	private static GameRuntime instance;

	public static GameRuntime glk()
	{
		if (instance == null) instance = new GameRuntime();
		return instance;
	}
	public void rry() { }
}
