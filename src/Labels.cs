public class Labels
{
	/// <summary>
	/// Starts as an empty array rather than null.
	/// </summary>
	public static string[] ath = new string[0];
}
