// The characters on the map (the list is Canvas.Actors) and the index of the player's own (-1: none yet).
public class Entities
{
	public static int SelfIndex = -1;
}
