// The shop screen: the item the server marked (fao), its mode (faq) and the hooks its pages override.
public class ShopScreen
{
	public static ItemData2 fao;
	public static bool fap;
	public int faq;

	public virtual void paintItemCur(Canvas g, ItemData2 Item, int x, int y) { }
	public virtual Button getCmdLeft() => null;
	public virtual void updateInshop() { }
}
