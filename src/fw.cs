// An item template.
public class fw
{
	public short Id;
}
