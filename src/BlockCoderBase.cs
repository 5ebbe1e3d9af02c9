namespace App.Rendering
{
	/// <summary>
	/// Has no members; it only gives the block coders a common type.
	/// </summary>
	public class BlockCoderBase
	{
	}
}
