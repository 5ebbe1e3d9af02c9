using System.Collections.Generic;

// Loaded records by key.
public class Database
{
	public static Dictionary<string, object> Items = new Dictionary<string, object>();

	/// <summary>
	/// A missing key gives null instead of throwing.
	/// </summary>
	public static object gdb(string key)
	{
		object value;
		Items.TryGetValue(key, out value);
		return value;
	}
}
