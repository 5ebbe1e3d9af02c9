// A queued route of stops: vqb moves to the next one, iiy once none is left.
public class TrainRoute
{
	public int[] Stops;
	public int Next;
	public bool iiy;

	public void vqb()
	{
		Next++;
		if (Stops == null || Next >= Stops.Length)
		{
			iiy = true;
		}
	}
}
