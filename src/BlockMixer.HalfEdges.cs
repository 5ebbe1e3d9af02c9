namespace App.Rendering
{
    public partial class BlockMixer : BlockCoderBase
    {
        /// <summary>
        /// Fills a 4x4 block of output starting at output[offset], with rows stride elements apart.
        /// For offset 10 and stride 8 it writes indices 10–13, 18–21, 26–29 and 34–37. Each cell
        /// combines input[4] with input[1], input[3] or input[7], and input needs at least 8
        /// elements. A stride below 4 makes rows overlap, so later rows overwrite earlier cells.
        /// </summary>
        private static void ForwardMix(int[] output, int offset, int stride, int[] input)
        {
            output[offset] = HashMixer.MixThree(input[4], input[1], input[3]);
            output[offset + 1] = HashMixer.ScrambleTriple(input[4], input[1], input[3]);
            // The two right columns of each row get the same call with the same arguments, so they
            // always hold equal values.
            output[offset + 2] = HashMixer.SpreadPair(input[4], input[1]);
            output[offset + 3] = HashMixer.SpreadPair(input[4], input[1]);
            output[offset + stride] = HashMixer.ScrambleTriple(input[4], input[3], input[1]);
            output[offset + 1 + stride] = HashMixer.ChurnTriple(input[4], input[3], input[1]);
            output[offset + 2 + stride] = HashMixer.FoldPair(input[4], input[1]);
            output[offset + 3 + stride] = HashMixer.FoldPair(input[4], input[1]);
            // The lower rows use input[7] where the upper rows use input[1]: row 2 follows the
            // pattern of row 1, and row 3 follows row 0.
            output[offset + stride * 2] = HashMixer.ScrambleTriple(input[4], input[3], input[7]);
            output[offset + 1 + stride * 2] = HashMixer.ChurnTriple(input[4], input[3], input[7]);
            output[offset + 2 + stride * 2] = HashMixer.FoldPair(input[4], input[7]);
            output[offset + 3 + stride * 2] = HashMixer.FoldPair(input[4], input[7]);
            output[offset + stride * 3] = HashMixer.MixThree(input[4], input[7], input[3]);
            output[offset + 1 + stride * 3] = HashMixer.ScrambleTriple(input[4], input[7], input[3]);
            output[offset + 2 + stride * 3] = HashMixer.SpreadPair(input[4], input[7]);
            output[offset + 3 + stride * 3] = HashMixer.SpreadPair(input[4], input[7]);
        }
        /// <summary>
        /// Writes the same 4x4 layout as ForwardMix, but splits it by column. The left columns use
        /// input[3] and the right columns use input[5], so input needs at least 6 elements.
        /// </summary>
        private static void InverseMix(int[] output, int offset, int stride, int[] input)
        {
            output[offset] = HashMixer.MixThree(input[4], input[1], input[3]);
            output[offset + 1] = HashMixer.ScrambleTriple(input[4], input[1], input[3]);
            output[offset + 2] = HashMixer.ScrambleTriple(input[4], input[1], input[5]);
            output[offset + 3] = HashMixer.MixThree(input[4], input[1], input[5]);
            output[offset + stride] = HashMixer.ScrambleTriple(input[4], input[3], input[1]);
            output[offset + 1 + stride] = HashMixer.ChurnTriple(input[4], input[3], input[1]);
            output[offset + 2 + stride] = HashMixer.ChurnTriple(input[4], input[5], input[1]);
            output[offset + 3 + stride] = HashMixer.ScrambleTriple(input[4], input[5], input[1]);
            // Rows 2 and 3 repeat the same calls, so the bottom two rows are always equal.
            output[offset + stride * 2] = HashMixer.SpreadPair(input[4], input[3]);
            output[offset + 1 + stride * 2] = HashMixer.FoldPair(input[4], input[3]);
            output[offset + 2 + stride * 2] = HashMixer.FoldPair(input[4], input[5]);
            output[offset + 3 + stride * 2] = HashMixer.SpreadPair(input[4], input[5]);
            output[offset + stride * 3] = HashMixer.SpreadPair(input[4], input[3]);
            output[offset + 1 + stride * 3] = HashMixer.FoldPair(input[4], input[3]);
            output[offset + 2 + stride * 3] = HashMixer.FoldPair(input[4], input[5]);
            output[offset + 3 + stride * 3] = HashMixer.SpreadPair(input[4], input[5]);
        }
    }
}
