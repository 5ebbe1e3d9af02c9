// The bag the info file's trade steps look in: td numbers the info file; each Bag row is
// { template id, option, parameter, quantity }.
public class InfoHelpers
{
	public static int td;
	public static int[][] Bag = new int[0][];

	public static bool pve(int id) => CountOf(id) > 0;
	public static int CountOf(int id)
	{
		foreach (int[] item in Bag) if (item[0] == id) return item[3];
		return 0;
	}
	public static int IndexOf(int id, int option, int parameter)
	{
		for (int i = 0; i < Bag.Length; i++) if (Bag[i][0] == id && Bag[i][1] == option && Bag[i][2] == parameter) return i;
		return -1;
	}
}
