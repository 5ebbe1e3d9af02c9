// An effect on the map: what it shows, where, its layer and how often it loops.
public class MapEffect
{
	public int Id;
	public int X;
	public int Y;
	public int Layer;
	public int Loop;
	public int LoopCount;

	public MapEffect(int id, int x, int y, int layer, int loop, int loopCount) { Id = id; X = x; Y = y; Layer = layer; Loop = loop; LoopCount = loopCount; }
}
