// The popup menu: qsk opens it with a list of commands at a position.
public class PopupMenu
{
	public EffectList Items;
	public int Position;
	public bool Visible;

	public void qsk(EffectList items, int position) { Items = items; Position = position; Visible = true; }
}
