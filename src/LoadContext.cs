// A character of the map that is no player (the popup's speaker, a menu's owner): its values and template.
public class LoadContext
{
	public int Id;
	public int Status;
	public int X;
	public int Y;
	public int TemplateId;
	public int Avatar;
	public int aiv;
	public NpcTemplate fbm;

	public LoadContext(int id, int status, int x, int y, int templateId, int avatar) { Id = id; Status = status; X = x; Y = y; TemplateId = templateId; Avatar = avatar; }
}
