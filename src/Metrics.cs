// Screen metrics shared by the layouts: the height of the command footer.
public class Metrics
{
	public static int FooterHeight;
}
