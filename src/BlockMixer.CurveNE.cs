/*
 * Fills a four-by-four block of an int array row by row, each cell computed by HashMixer from f[4]
 * and one or two other entries of f.
 */
namespace App.Rendering
{
	public partial class BlockMixer : BlockCoderBase
	{
	  /// <summary>
	  /// Row stride is c: with b=10 and c=8 the writes cover 10–13, 18–21, 26–29 and 34–37; a needs
	  /// length above b+3+3c, f at least eight entries, and c below 4 overlaps rows so later writes
	  /// win.
	  /// </summary>
	  private static void MixBlockForward2(int[] a, int b, int c, int[] f)
		{
		a[b] = HashMixer.SpreadPair(f[4], f[0]);
		a[b + 1] = HashMixer.Mix(f[4], f[0]);
		a[b + 2] = HashMixer.FoldPair(f[4], f[5]);
		a[b + 3] = HashMixer.SpreadPair(f[4], f[5]);
		a[b + c] = HashMixer.ScrambleTriple(f[4], f[3], f[0]);
		a[b + 1 + c] = HashMixer.FoldPair(f[4], f[0]);
		a[b + 2 + c] = HashMixer.FoldPair(f[4], f[5]);
		a[b + 3 + c] = HashMixer.SpreadPair(f[4], f[5]);
		a[b + c + c] = HashMixer.ScrambleTriple(f[4], f[3], f[7]);
		a[b + 1 + c + c] = HashMixer.ChurnTriple(f[4], f[3], f[7]);
		a[b + 2 + c + c] = HashMixer.ChurnTriple(f[4], f[5], f[7]);
		a[b + 3 + c + c] = HashMixer.ScrambleTriple(f[4], f[5], f[7]);
		a[b + c + c + c] = HashMixer.MixThree(f[4], f[7], f[3]);
		a[b + 1 + c + c + c] = HashMixer.ScrambleTriple(f[4], f[7], f[3]);
		a[b + 2 + c + c + c] = HashMixer.ScrambleTriple(f[4], f[7], f[5]);
		a[b + 3 + c + c + c] = HashMixer.MixThree(f[4], f[7], f[5]);
	}
	/// <summary>
	/// Same block layout as MixBlockForward2, but it reads f[1] and f[8] instead of f[0] and f[5],
	/// so f needs at least nine entries.
	/// </summary>
	private static void MixBlockInverse(int[] a, int b, int c, int[] f)
		{
		a[b] = HashMixer.MixThree(f[4], f[1], f[3]);
		a[b + 1] = HashMixer.ScrambleTriple(f[4], f[1], f[3]);
		a[b + 2] = HashMixer.SpreadPair(f[4], f[1]);
		a[b + 3] = HashMixer.SpreadPair(f[4], f[1]);
		a[b + c] = HashMixer.ScrambleTriple(f[4], f[3], f[1]);
		a[b + 1 + c] = HashMixer.ChurnTriple(f[4], f[3], f[1]);
		a[b + 2 + c] = HashMixer.FoldPair(f[4], f[1]);
		a[b + 3 + c] = HashMixer.FoldPair(f[4], f[1]);
		a[b + c + c] = HashMixer.ScrambleTriple(f[4], f[3], f[7]);
		a[b + 1 + c + c] = HashMixer.ChurnTriple(f[4], f[3], f[7]);
		a[b + 2 + c + c] = HashMixer.FoldPair(f[4], f[8]);
		a[b + 3 + c + c] = HashMixer.Mix(f[4], f[8]);
		a[b + c + c + c] = HashMixer.MixThree(f[4], f[7], f[3]);
		a[b + 1 + c + c + c] = HashMixer.ScrambleTriple(f[4], f[7], f[3]);
		a[b + 2 + c + c + c] = HashMixer.ScrambleTriple(f[4], f[7], f[8]);
		a[b + 3 + c + c + c] = HashMixer.SpreadPair(f[4], f[8]);
	}
}
}
