// Graphics detail level: 0 draws boxes from rectangles, above 0 from images.
public class Cleaner
{
	public static int cbt;
}
