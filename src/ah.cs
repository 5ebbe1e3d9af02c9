using System.Collections.Generic;

// The item templates by id.
public class ah
{
	public static Dictionary<short, fw> Items = new Dictionary<short, fw>();

	public static fw aez(short id)
	{
		fw item;
		Items.TryGetValue(id, out item);
		return item;
	}
}
