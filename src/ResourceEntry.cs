// A menu command: its caption, the listener it calls, its action id and its parameter, and where it is placed.
public class ResourceEntry
{
	public string Caption;
	public object Listener;
	public int Id;
	public object Payload;
	public int bim;
	public int bin;

	public ResourceEntry(string caption, int id) { Caption = caption; Id = id; }
	public ResourceEntry(string caption, int id, object payload) { Caption = caption; Id = id; Payload = payload; }
	public ResourceEntry(string caption, object listener, int id, object payload) { Caption = caption; Listener = listener; Id = id; Payload = payload; }
}
