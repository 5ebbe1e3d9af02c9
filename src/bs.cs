// An effect on the map: what it shows, where, its layer (btd) and how often it loops.
public class bs
{
	public int Id;
	public int X;
	public int Y;
	public int btd;
	public int Loop;
	public int LoopCount;

	public bs(int id, int x, int y, int layer, int loop, int loopCount) { Id = id; X = x; Y = y; btd = layer; Loop = loop; LoopCount = loopCount; }
}
