using System.Collections.Generic;

// Records by key text; gdb gives null for a key not in it.
public class RecordTable : Dictionary<string, object>
{
	public object gdb(string key)
	{
		object value;
		TryGetValue(key, out value);
		return value;
	}
}
