// The index of the player's own character in Canvas.Actors (-1: none yet).
public class Entities
{
	public static int SelfIndex = -1;
}
