// A boat waiting on the sea route; only its x is read.
public class Behavior
{
	public int PosX;
}
