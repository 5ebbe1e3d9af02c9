// A saved map point (gij, gik) for an avatar id and type.
public class Placement
{
	public int Id;
	public sbyte Type;
	public int gij, gik;
}
