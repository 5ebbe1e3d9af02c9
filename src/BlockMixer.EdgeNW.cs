/*
 * Writes one 4x4 block of an output grid, filling each cell through HashMixer calls on the centre
 * entry input[4] and selected entries of a nine-element input.
 */
namespace App.Rendering
{
	public partial class BlockMixer : BlockCoderBase
	{
		/// <summary>
		/// The caller must size output to at least offset + 3*stride + 4 and pass at least nine
		/// input values.
		/// </summary>
		private static void MixBlock(int[] output, int offset, int stride, int[] input)
		{
			// Rows start stride apart, so offset 10 and stride 8 give rows at 10, 18, 26 and 34.
			var row1 = offset + stride;
			var row2 = row1 + stride;
			var row3 = row2 + stride;

			output[offset] = HashMixer.SpreadPair(input[4], input[1]);
			output[offset + 1] = HashMixer.SpreadPair(input[4], input[1]);
			output[offset + 2] = HashMixer.ScrambleTriple(input[4], input[1], input[2]);
			output[offset + 3] = HashMixer.SpreadPair(input[4], input[2]);

			output[row1] = HashMixer.FoldPair(input[4], input[1]);
			output[row1 + 1] = HashMixer.FoldPair(input[4], input[1]);
			output[row1 + 2] = HashMixer.FoldPair(input[4], input[2]);
			output[row1 + 3] = HashMixer.Mix(input[4], input[2]);

			output[row2] = HashMixer.Mix(input[4], input[6]);
			output[row2 + 1] = HashMixer.FoldPair(input[4], input[6]);
			output[row2 + 2] = HashMixer.FoldPair(input[4], input[8]);
			output[row2 + 3] = HashMixer.Mix(input[4], input[8]);

			output[row3] = HashMixer.SpreadPair(input[4], input[6]);
			output[row3 + 1] = HashMixer.ScrambleTriple(input[4], input[7], input[6]);
			output[row3 + 2] = HashMixer.ScrambleTriple(input[4], input[7], input[8]);
			output[row3 + 3] = HashMixer.SpreadPair(input[4], input[8]);
		}
	}
}
