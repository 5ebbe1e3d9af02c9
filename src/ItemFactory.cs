// The entries of ActionSender's data set by id; nothing decodes that data, so the table stays as set.
public class ItemFactory
{
	public static ActionSender[] Entries = new ActionSender[0];

	public static ActionSender egp(short id)
	{
		return Entries[id];
	}
}
