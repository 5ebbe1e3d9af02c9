/*
 * Fills a four-by-four block of a flat integer array, one HashMixer call per cell, each call
 * pairing source[4] with one or two other source entries. The two variants write the same sixteen
 * positions row by row and differ only in which source entries feed which cells. The source array
 * needs at least nine entries, and the output array needs room up to offset + 3*stride + 3.
 */
namespace App.Rendering
{
    public partial class BlockMixer : BlockCoderBase
    {
        /// <summary>
        /// Reads source indices 0, 2, 3, 5 and 8 beside index 4; indices 1, 6 and 7 are never read
        /// here.
        /// </summary>
        private static void ProcessBlockFirst(int[] output, int offset, int stride, int[] source)
        {
            // Row r of the block starts at offset + r*stride, so offset 10 with stride 8 fills
            // cells 10–13, 18–21, 26–29 and 34–37; with a stride below 4, rows overlap and later
            // writes win.
            output[offset] = HashMixer.SpreadPair(source[4], source[0]);
            output[offset + 1] = HashMixer.Mix(source[4], source[0]);
            output[offset + 2] = HashMixer.Mix(source[4], source[2]);
            output[offset + 3] = HashMixer.SpreadPair(source[4], source[2]);
            output[offset + stride] = HashMixer.ScrambleTriple(source[4], source[3], source[0]);
            output[offset + stride + 1] = HashMixer.FoldPair(source[4], source[0]);
            output[offset + stride + 2] = HashMixer.FoldPair(source[4], source[2]);
            output[offset + stride + 3] = HashMixer.ScrambleTriple(source[4], source[5], source[2]);
            // Rows two and three get identical first two cells, since both rows use the same two
            // calls on source[4] and source[3].
            output[offset + stride + stride] = HashMixer.SpreadPair(source[4], source[3]);
            output[offset + stride + stride + 1] = HashMixer.FoldPair(source[4], source[3]);
            output[offset + stride + stride + 2] = HashMixer.FoldPair(source[4], source[8]);
            output[offset + stride + stride + 3] = HashMixer.ScrambleTriple(source[4], source[5], source[8]);
            output[offset + stride + stride + stride] = HashMixer.SpreadPair(source[4], source[3]);
            output[offset + stride + stride + stride + 1] = HashMixer.FoldPair(source[4], source[3]);
            output[offset + stride + stride + stride + 2] = HashMixer.Mix(source[4], source[8]);
            output[offset + stride + stride + stride + 3] = HashMixer.SpreadPair(source[4], source[8]);
        }
        /// <summary>
        /// Uses the same cell layout as ProcessBlockFirst but reads indices 0, 1, 2, 7 and 8 beside
        /// index 4; indices 3, 5 and 6 are never read.
        /// </summary>
        private static void ProcessBlockSecond(int[] output, int offset, int stride, int[] source)
        {
            output[offset] = HashMixer.SpreadPair(source[4], source[0]);
            output[offset + 1] = HashMixer.ScrambleTriple(source[4], source[1], source[0]);
            output[offset + 2] = HashMixer.ScrambleTriple(source[4], source[1], source[2]);
            output[offset + 3] = HashMixer.SpreadPair(source[4], source[2]);
            output[offset + stride] = HashMixer.Mix(source[4], source[0]);
            output[offset + stride + 1] = HashMixer.FoldPair(source[4], source[0]);
            output[offset + stride + 2] = HashMixer.FoldPair(source[4], source[2]);
            output[offset + stride + 3] = HashMixer.Mix(source[4], source[2]);
            // The first two cells of row two both hold FoldPair(source[4], source[7]), and the
            // first two cells of row three both hold SpreadPair of that same pair.
            output[offset + stride + stride] = HashMixer.FoldPair(source[4], source[7]);
            output[offset + stride + stride + 1] = HashMixer.FoldPair(source[4], source[7]);
            output[offset + stride + stride + 2] = HashMixer.FoldPair(source[4], source[8]);
            output[offset + stride + stride + 3] = HashMixer.Mix(source[4], source[8]);
            output[offset + stride + stride + stride] = HashMixer.SpreadPair(source[4], source[7]);
            output[offset + stride + stride + stride + 1] = HashMixer.SpreadPair(source[4], source[7]);
            output[offset + stride + stride + stride + 2] = HashMixer.ScrambleTriple(source[4], source[7], source[8]);
            output[offset + stride + stride + stride + 3] = HashMixer.SpreadPair(source[4], source[8]);
        }
    }
}
