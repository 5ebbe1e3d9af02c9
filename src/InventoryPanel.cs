// The item upgrade (kind 15) and split/join (kind 18) panel: its item slots, status text and costs.
public class InventoryPanel : InputState
{
	public static InventoryPanel hzn;
	public static ItemData2[] hyy = new ItemData2[6];
	public static int hzw = 1;
	public sbyte Kind;
	public int Id;
	public string hzc;
	public int hzd;
	public int iaj;
	public int hzy;
	public int hzz;
	public int[] Costs = new int[3];
	public EffectList ActionItems = new EffectList();

	public InventoryPanel(sbyte kind, int id)
	{
		Kind = kind;
		Id = id;
	}

	public void ian(int mode, int first, int second, int third)
	{
		iaj = mode;
		Costs = new int[] { first, second, third };
	}

	// The slots holding an item, in slot order: what the panel's menu can act on.
	public void getMenuActionItem()
	{
		ActionItems = new EffectList();
		for (int i = 0; i < hyy.Length; i++)
		{
			if (hyy[i] != null)
			{
				ActionItems.Add(hyy[i]);
			}
		}
	}
}
