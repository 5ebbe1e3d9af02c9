// A big message popup; atw is the one shown, att its command.
public class Leaderboard
{
	public static Leaderboard atw;
	public string Text;
	public int Time;
	public LoadContext Speaker;
	public ResourceEntry att;

	public static void auu(string text, int time, LoadContext speaker) { atw = new Leaderboard { Text = text, Time = time, Speaker = speaker }; }
}
