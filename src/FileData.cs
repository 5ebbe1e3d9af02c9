// A file the server sent: its name and bytes.
public class FileData
{
	public string Name;
	public sbyte[] Data;

	public FileData(string name, sbyte[] data)
	{
		Name = name;
		Data = data;
	}
}
