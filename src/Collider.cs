// A yes/no dialog: its text and the two commands.
public class Collider
{
	public string Text;
	public ResourceEntry Yes;
	public ResourceEntry No;

	public void fub(string text, ResourceEntry yes, ResourceEntry no) { Text = text; Yes = yes; No = no; }
}
