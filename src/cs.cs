// Called before a record list is read; nothing to prepare on this host.
public class cs
{
	public static void qpp() { }
}
