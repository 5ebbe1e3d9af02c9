// The game state: the current screen and the local character's values (Instance); other
// characters on the map are Game objects too (ChatController.Entities). Maxima start at 1 until the server sends them.
public class Game
{
	private static Game instance;
	public static bool ams;
	public ViewBase CurrentScreen;
	public int aer;
	public int afn = 1;
	public int afo = 1;
	public int afd;
	public int afc;
	public int aru;
	public int art;
	public int air;
	public short amy;
	public int amw;
	public int amx;
	public string amv;
	public long afr;
	public long Gold;
	public object[] aid = new object[0];
	public EntityList ahx = new EntityList();
	public string agp;
	public Monster aix;
	public LoadContext aja;
	public Game ajb;
	public int CameraX;
	public int CameraY;
	public int Facing;
	public Sprite ActiveTask;
	public int Progress;
	public int Percent;
	public int Level;

	public static Game Instance()
	{
		if (instance == null) instance = new Game();
		return instance;
	}
	public int Value => afd;
	public int MaxValue => afn;

	public Sprite FindSprite(AssetRef asset)
	{
		for (int i = 0; i < ahx.Count(); i++)
		{
			Sprite sprite = (Sprite)ahx.ElementAt(i);
			if (sprite.Info == asset) return sprite;
		}
		return null;
	}
}
