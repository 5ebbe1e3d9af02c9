/*
 * Both methods fill a four-by-four block of a flat int array, writing four cells per row at offset
 * plus 0, 1, 2 and 3 strides. Each cell is the result of a HashMixer call that always takes
 * input[4] first, paired with one or two other input entries chosen per cell. The two methods
 * differ only in which entries and calls they use for each cell, and they share no state.
 */
using UnityEngine;

namespace App.Rendering
{
    public partial class BlockMixer : BlockCoderBase
    {


        /// <summary>
        /// Requires input to hold at least 8 entries and output at least offset + 3 * stride + 4;
        /// with offset 10 and stride 8 the rows start at 10, 18, 26 and 34, and index 37 is the
        /// last one written.
        /// </summary>
        private static void MixLanes(int[] output, int offset, int stride, int[] input)
        {
            output[offset] = HashMixer.MixThree(input[4], input[1], input[3]);
            output[offset + 1] = HashMixer.ScrambleTriple(input[4], input[1], input[3]);
            output[offset + 2] = HashMixer.ScrambleTriple(input[4], input[1], input[2]);
            output[offset + 3] = HashMixer.SpreadPair(input[4], input[2]);

            // A stride below 4 makes rows overlap, so cells written by a later row overwrite
            // earlier ones.
            int row = offset + stride;
            output[row] = HashMixer.ScrambleTriple(input[4], input[3], input[1]);
            output[row + 1] = HashMixer.ChurnTriple(input[4], input[3], input[1]);
            output[row + 2] = HashMixer.FoldPair(input[4], input[2]);
            output[row + 3] = HashMixer.Mix(input[4], input[2]);

            row = offset + stride + stride;
            output[row] = HashMixer.ScrambleTriple(input[4], input[3], input[7]);
            output[row + 1] = HashMixer.ChurnTriple(input[4], input[3], input[7]);
            output[row + 2] = HashMixer.FoldPair(input[4], input[7]);
            output[row + 3] = HashMixer.FoldPair(input[4], input[7]);

            row = offset + stride + stride + stride;
            output[row] = HashMixer.MixThree(input[4], input[7], input[3]);
            output[row + 1] = HashMixer.ScrambleTriple(input[4], input[7], input[3]);
            output[row + 2] = HashMixer.SpreadPair(input[4], input[7]);
            output[row + 3] = HashMixer.SpreadPair(input[4], input[7]);
        }
        /// <summary>
        /// Reads input entries 1, 3, 4, 5 and 6, so input needs only 7 entries here, while the
        /// output bounds match MixLanes.
        /// </summary>
        private static void MixLanesAlt(int[] output, int offset, int stride, int[] input)
        {
            output[offset] = HashMixer.MixThree(input[4], input[1], input[3]);
            output[offset + 1] = HashMixer.ScrambleTriple(input[4], input[1], input[3]);
            output[offset + 2] = HashMixer.ScrambleTriple(input[4], input[1], input[5]);
            output[offset + 3] = HashMixer.MixThree(input[4], input[1], input[5]);

            int row = offset + stride;
            output[row] = HashMixer.ScrambleTriple(input[4], input[3], input[1]);
            output[row + 1] = HashMixer.ChurnTriple(input[4], input[3], input[1]);
            output[row + 2] = HashMixer.ChurnTriple(input[4], input[5], input[1]);
            output[row + 3] = HashMixer.ScrambleTriple(input[4], input[5], input[1]);

            row = offset + stride + stride;
            output[row] = HashMixer.ScrambleTriple(input[4], input[3], input[6]);
            output[row + 1] = HashMixer.FoldPair(input[4], input[6]);
            output[row + 2] = HashMixer.FoldPair(input[4], input[5]);
            output[row + 3] = HashMixer.SpreadPair(input[4], input[5]);

            // Like the third row, the last row uses only the pair calls, with input[6] on the left
            // and input[5] on the right.
            row = offset + stride + stride + stride;
            output[row] = HashMixer.SpreadPair(input[4], input[6]);
            output[row + 1] = HashMixer.Mix(input[4], input[6]);
            output[row + 2] = HashMixer.FoldPair(input[4], input[5]);
            output[row + 3] = HashMixer.SpreadPair(input[4], input[5]);
        }


    }


}
