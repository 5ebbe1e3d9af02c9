/*
 * Fills a four-by-four block of an integer buffer, writing each cell from HashMixer combinations
 * of entries in a small value array. The two methods differ only in which entries feed which cell,
 * and each passes values[4] as the first argument of every call. Neither reads the output buffer
 * or keeps state, so they can be called in any order.
 */
namespace App.Rendering
{
    public partial class BlockMixer : BlockCoderBase
    {
        /// <summary>
        /// Reads values[1], [3], [4], [5] and [8], so values needs at least nine entries; output
        /// needs room up to offset + 3*stride + 3, or indexing throws.
        /// </summary>
        static void MixForward(int[] output, int offset, int stride, int[] values)
        {
            int row = offset;
            output[row] = HashMixer.MixThree(values[4], values[1], values[3]);
            output[row + 1] = HashMixer.ScrambleTriple(values[4], values[1], values[3]);
            output[row + 2] = HashMixer.ScrambleTriple(values[4], values[1], values[5]);
            output[row + 3] = HashMixer.MixThree(values[4], values[1], values[5]);

            // Each row starts stride elements after the previous one; with offset 10 and stride 16
            // the rows begin at 10, 26, 42 and 58, so the last cell written is 61.
            row = offset + stride;
            output[row] = HashMixer.ScrambleTriple(values[4], values[3], values[1]);
            output[row + 1] = HashMixer.ChurnTriple(values[4], values[3], values[1]);
            output[row + 2] = HashMixer.ChurnTriple(values[4], values[5], values[1]);
            output[row + 3] = HashMixer.ScrambleTriple(values[4], values[5], values[1]);

            row = offset + stride + stride;
            output[row] = HashMixer.SpreadPair(values[4], values[3]);
            output[row + 1] = HashMixer.FoldPair(values[4], values[3]);
            output[row + 2] = HashMixer.FoldPair(values[4], values[8]);
            output[row + 3] = HashMixer.ScrambleTriple(values[4], values[5], values[8]);

            row = offset + stride + stride + stride;
            output[row] = HashMixer.SpreadPair(values[4], values[3]);
            output[row + 1] = HashMixer.FoldPair(values[4], values[3]);
            output[row + 2] = HashMixer.Mix(values[4], values[8]);
            output[row + 3] = HashMixer.SpreadPair(values[4], values[8]);
        }

        /// <summary>
        /// Reads values[0], [1], [4], [5] and [7] instead, so eight entries suffice; its third and
        /// fourth rows call the same method with the same arguments for their first two cells.
        /// </summary>
        static void MixReverse(int[] output, int offset, int stride, int[] values)
        {
            int row = offset;
            output[row] = HashMixer.SpreadPair(values[4], values[0]);
            output[row + 1] = HashMixer.ScrambleTriple(values[4], values[1], values[0]);
            output[row + 2] = HashMixer.ScrambleTriple(values[4], values[1], values[5]);
            output[row + 3] = HashMixer.MixThree(values[4], values[1], values[5]);

            row = offset + stride;
            output[row] = HashMixer.Mix(values[4], values[0]);
            output[row + 1] = HashMixer.FoldPair(values[4], values[0]);
            output[row + 2] = HashMixer.ChurnTriple(values[4], values[5], values[1]);
            output[row + 3] = HashMixer.ScrambleTriple(values[4], values[5], values[1]);

            row = offset + stride + stride;
            output[row] = HashMixer.FoldPair(values[4], values[7]);
            output[row + 1] = HashMixer.FoldPair(values[4], values[7]);
            output[row + 2] = HashMixer.ChurnTriple(values[4], values[5], values[7]);
            output[row + 3] = HashMixer.ScrambleTriple(values[4], values[5], values[7]);

            row = offset + stride + stride + stride;
            output[row] = HashMixer.SpreadPair(values[4], values[7]);
            output[row + 1] = HashMixer.SpreadPair(values[4], values[7]);
            output[row + 2] = HashMixer.ScrambleTriple(values[4], values[7], values[5]);
            output[row + 3] = HashMixer.MixThree(values[4], values[7], values[5]);
        }
    }
}
