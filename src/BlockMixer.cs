/*
 * Fills a 4x4 block of a flat int array, whose rows lie stride entries apart, from a source array
 * combined through HashMixer. The two routines differ only in which source entries each cell draws
 * on. Every cell passes source[4] as the first argument together with one or two other entries,
 * and neither routine reads source[0].
 */
namespace App.Rendering
{
    public partial class BlockMixer : BlockCoderBase
    {
        /// <summary>
        /// Reads entries 1, 2, 3, 7 and 8 besides 4. The bottom two rows repeat the top two in
        /// reverse order, with 1 swapped for 7 and 2 for 8. The target must hold at least offset +
        /// 3*stride + 4 entries.
        /// </summary>
        private static void MixRoundA(int[] target, int offset, int stride, int[] source)
        {
            target[offset] = HashMixer.MixThree(source[4], source[1], source[3]);
            target[offset + 1] = HashMixer.ScrambleTriple(source[4], source[1], source[3]);
            target[offset + 2] = HashMixer.ScrambleTriple(source[4], source[1], source[2]);
            target[offset + 3] = HashMixer.SpreadPair(source[4], source[2]);

            // With offset 10 and stride 8, the rows begin at 10, 18, 26 and 34, so the last write
            // lands at 37.
            int row = offset + stride;
            target[row] = HashMixer.ScrambleTriple(source[4], source[3], source[1]);
            target[row + 1] = HashMixer.ChurnTriple(source[4], source[3], source[1]);
            target[row + 2] = HashMixer.FoldPair(source[4], source[2]);
            target[row + 3] = HashMixer.Mix(source[4], source[2]);

            row = offset + stride + stride;
            target[row] = HashMixer.ScrambleTriple(source[4], source[3], source[7]);
            target[row + 1] = HashMixer.ChurnTriple(source[4], source[3], source[7]);
            target[row + 2] = HashMixer.FoldPair(source[4], source[8]);
            target[row + 3] = HashMixer.Mix(source[4], source[8]);

            row = offset + stride + stride + stride;
            target[row] = HashMixer.MixThree(source[4], source[7], source[3]);
            target[row + 1] = HashMixer.ScrambleTriple(source[4], source[7], source[3]);
            target[row + 2] = HashMixer.ScrambleTriple(source[4], source[7], source[8]);
            target[row + 3] = HashMixer.SpreadPair(source[4], source[8]);
        }

        /// <summary>
        /// Reads entries 1, 3, 5, 6 and 8 besides 4. Entry 5 appears only in the right two columns
        /// of the top three rows, and entry 6 only in the left two columns of the bottom two rows.
        /// </summary>
        private static void MixRoundB(int[] target, int offset, int stride, int[] source)
        {
            target[offset] = HashMixer.MixThree(source[4], source[1], source[3]);
            target[offset + 1] = HashMixer.ScrambleTriple(source[4], source[1], source[3]);
            target[offset + 2] = HashMixer.ScrambleTriple(source[4], source[1], source[5]);
            target[offset + 3] = HashMixer.MixThree(source[4], source[1], source[5]);

            int row = offset + stride;
            target[row] = HashMixer.ScrambleTriple(source[4], source[3], source[1]);
            target[row + 1] = HashMixer.ChurnTriple(source[4], source[3], source[1]);
            target[row + 2] = HashMixer.ChurnTriple(source[4], source[5], source[1]);
            target[row + 3] = HashMixer.ScrambleTriple(source[4], source[5], source[1]);

            row = offset + stride + stride;
            target[row] = HashMixer.ScrambleTriple(source[4], source[3], source[6]);
            target[row + 1] = HashMixer.FoldPair(source[4], source[6]);
            target[row + 2] = HashMixer.FoldPair(source[4], source[8]);
            target[row + 3] = HashMixer.ScrambleTriple(source[4], source[5], source[8]);

            // The bottom row uses only two-argument functions, so no third source entry affects
            // it.
            row = offset + stride + stride + stride;
            target[row] = HashMixer.SpreadPair(source[4], source[6]);
            target[row + 1] = HashMixer.Mix(source[4], source[6]);
            target[row + 2] = HashMixer.Mix(source[4], source[8]);
            target[row + 3] = HashMixer.SpreadPair(source[4], source[8]);
        }
    }
}
