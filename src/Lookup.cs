using System;
using System.IO;

// Local storage (the cache the data sets are loaded from): one file a record, in the folder Folder.
public class Lookup
{
	public static string Folder = "storage";

	public static sbyte[] vnv(string name)
	{
		string path = Path.Combine(Folder, name);
		if (!File.Exists(path))
		{
			return null;
		}
		return (sbyte[])(Array)File.ReadAllBytes(path);
	}

	public static void htu(int value, string name)
	{
		Directory.CreateDirectory(Folder);
		File.WriteAllBytes(Path.Combine(Folder, name), new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
	}
}
