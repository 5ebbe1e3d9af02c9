/*
 * Fills a 4-by-4 region of a flat int array, starting at offset with rows stride elements apart,
 * setting each cell from one HashMixer call. Every call takes values[4] as its first argument,
 * with the others drawn from the rest of values. The two methods differ only in which call and
 * which other entries each cell uses. Neither method reads block, so the order of the writes does
 * not change the result.
 */
using UnityEngine;
using App.Rendering;
namespace App.Rendering
{
public partial class BlockMixer : BlockCoderBase
{
	/// <summary>
	/// Precondition: block must reach index offset + 3*stride + 3 (offset 10, stride 20 gives 73),
	/// and values needs at least eight entries. A stride below 4 makes rows overlap, so later
	/// writes overwrite earlier ones.
	/// </summary>
	private static void TransformFirst(int[] block, int offset, int stride, int[] values)
	{
		block[offset] = HashMixer.SpreadPair(values[4], values[0]);
		block[offset + 1] = HashMixer.ScrambleTriple(values[4], values[1], values[0]);
		block[offset + 2] = HashMixer.ScrambleTriple(values[4], values[1], values[2]);
		block[offset + 3] = HashMixer.SpreadPair(values[4], values[2]);
		block[offset + stride] = HashMixer.Mix(values[4], values[0]);
		block[offset + stride + 1] = HashMixer.FoldPair(values[4], values[0]);
		block[offset + stride + 2] = HashMixer.FoldPair(values[4], values[2]);
		block[offset + stride + 3] = HashMixer.Mix(values[4], values[2]);
		// Rows three and four use values[6] and values[7] where the upper rows use values[0] and
		// values[2].
		block[offset + stride + stride] = HashMixer.Mix(values[4], values[6]);
		block[offset + stride + stride + 1] = HashMixer.FoldPair(values[4], values[6]);
		block[offset + stride + stride + 2] = HashMixer.FoldPair(values[4], values[7]);
		// The right two cells of this row get the same call, as do those of the bottom row.
		block[offset + stride + stride + 3] = HashMixer.FoldPair(values[4], values[7]);
		block[offset + stride + stride + stride] = HashMixer.SpreadPair(values[4], values[6]);
		block[offset + stride + stride + stride + 1] = HashMixer.ScrambleTriple(values[4], values[7], values[6]);
		block[offset + stride + stride + stride + 2] = HashMixer.SpreadPair(values[4], values[7]);
		block[offset + stride + stride + stride + 3] = HashMixer.SpreadPair(values[4], values[7]);
	}
	/// <summary>
	/// Reads values[3] and values[5] but never values[1] or values[7], so seven entries of values
	/// suffice here.
	/// </summary>
	private static void TransformSecond(int[] block, int offset, int stride, int[] values)
	{
		block[offset] = HashMixer.SpreadPair(values[4], values[0]);
		block[offset + 1] = HashMixer.Mix(values[4], values[0]);
		block[offset + 2] = HashMixer.Mix(values[4], values[2]);
		block[offset + 3] = HashMixer.SpreadPair(values[4], values[2]);
		block[offset + stride] = HashMixer.ScrambleTriple(values[4], values[3], values[0]);
		block[offset + stride + 1] = HashMixer.FoldPair(values[4], values[0]);
		block[offset + stride + 2] = HashMixer.FoldPair(values[4], values[2]);
		block[offset + stride + 3] = HashMixer.ScrambleTriple(values[4], values[5], values[2]);
		block[offset + stride + stride] = HashMixer.ScrambleTriple(values[4], values[3], values[6]);
		block[offset + stride + stride + 1] = HashMixer.FoldPair(values[4], values[6]);
		block[offset + stride + stride + 2] = HashMixer.FoldPair(values[4], values[5]);
		block[offset + stride + stride + 3] = HashMixer.SpreadPair(values[4], values[5]);
		block[offset + stride + stride + stride] = HashMixer.SpreadPair(values[4], values[6]);
		block[offset + stride + stride + stride + 1] = HashMixer.Mix(values[4], values[6]);
		// The right two cells of this row repeat those of the row above.
		block[offset + stride + stride + stride + 2] = HashMixer.FoldPair(values[4], values[5]);
		block[offset + stride + stride + stride + 3] = HashMixer.SpreadPair(values[4], values[5]);
	}
}
}
