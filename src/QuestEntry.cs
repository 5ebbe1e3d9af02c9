// One quest of the server's quest list: its kind, its text lines and its state.
public class QuestEntry
{
	public sbyte Kind;
	public string[] Lines;
	public sbyte State;
}
