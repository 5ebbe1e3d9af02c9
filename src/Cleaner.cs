// Graphics detail level: 0 draws boxes from rectangles, above 0 from images.
public class Cleaner
{
	public static int cbt;
	// Wipes the local storage: every record in Lookup's folder.
	public static void tzt()
	{
		if (System.IO.Directory.Exists(Lookup.Folder)) System.IO.Directory.Delete(Lookup.Folder, true);
	}
	public static void ClearActors() { Canvas.Actors.Clear(); }
	public static void ClearEffects() { Canvas.Effects.Clear(); }
	public static int touchMode;
}
