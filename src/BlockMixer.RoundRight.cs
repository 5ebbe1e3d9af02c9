/*
 * Fills one 4x4 block of an int array, row by row, from eight state values. Each cell is one
 * HashMixer call, and state[4] is its first argument every time. MixBlockForward and
 * MixBlockBackward differ only in which state entries and which HashMixer functions go to each
 * cell.
 */
namespace App.Rendering
{
    public partial class BlockMixer : BlockCoderBase
    {
        /// <summary>
        /// Reads state[0], [1] and [4] to [7], so state needs at least eight entries. Writes rows
        /// starting at offset, offset+stride, offset+2*stride and offset+3*stride, four cells each.
        /// So output must hold index offset+3*stride+3: with offset 10 and stride 16, rows start at
        /// 10, 26, 42 and 58, and the last write is index 61.
        /// </summary>
        private static void MixBlockForward(int[] output, int offset, int stride, int[] state)
        {
            output[offset] = HashMixer.SpreadPair(state[4], state[0]);
            output[offset + 1] = HashMixer.ScrambleTriple(state[4], state[1], state[0]);
            output[offset + 2] = HashMixer.ScrambleTriple(state[4], state[1], state[5]);
            output[offset + 3] = HashMixer.MixThree(state[4], state[1], state[5]);

            // Rows 1 and 2 use the same function sequence, with state[0]/[1] in row 1 replaced by
            // state[6]/[7] in row 2. Rows 0 and 3 pair the same way.
            int row = offset + stride;
            output[row] = HashMixer.Mix(state[4], state[0]);
            output[row + 1] = HashMixer.FoldPair(state[4], state[0]);
            output[row + 2] = HashMixer.ChurnTriple(state[4], state[5], state[1]);
            output[row + 3] = HashMixer.ScrambleTriple(state[4], state[5], state[1]);

            row = offset + stride + stride;
            output[row] = HashMixer.Mix(state[4], state[6]);
            output[row + 1] = HashMixer.FoldPair(state[4], state[6]);
            output[row + 2] = HashMixer.ChurnTriple(state[4], state[5], state[7]);
            output[row + 3] = HashMixer.ScrambleTriple(state[4], state[5], state[7]);

            row = offset + stride + stride + stride;
            output[row] = HashMixer.SpreadPair(state[4], state[6]);
            output[row + 1] = HashMixer.ScrambleTriple(state[4], state[7], state[6]);
            output[row + 2] = HashMixer.ScrambleTriple(state[4], state[7], state[5]);
            output[row + 3] = HashMixer.MixThree(state[4], state[7], state[5]);
        }

        /// <summary>
        /// Same block layout and bounds as MixBlockForward, but it reads state[2], [3], [4], [5]
        /// and [7] only, and never state[0], [1] or [6].
        /// </summary>
        private static void MixBlockBackward(int[] output, int offset, int stride, int[] state)
        {
            output[offset] = HashMixer.SpreadPair(state[4], state[3]);
            output[offset + 1] = HashMixer.FoldPair(state[4], state[3]);
            output[offset + 2] = HashMixer.Mix(state[4], state[2]);
            output[offset + 3] = HashMixer.SpreadPair(state[4], state[2]);

            int row = offset + stride;
            // The first two cells repeat the exact calls of the row above.
            output[row] = HashMixer.SpreadPair(state[4], state[3]);
            output[row + 1] = HashMixer.FoldPair(state[4], state[3]);
            output[row + 2] = HashMixer.FoldPair(state[4], state[2]);
            output[row + 3] = HashMixer.ScrambleTriple(state[4], state[5], state[2]);

            row = offset + stride + stride;
            output[row] = HashMixer.ScrambleTriple(state[4], state[3], state[7]);
            output[row + 1] = HashMixer.ChurnTriple(state[4], state[3], state[7]);
            output[row + 2] = HashMixer.ChurnTriple(state[4], state[5], state[7]);
            output[row + 3] = HashMixer.ScrambleTriple(state[4], state[5], state[7]);

            // The bottom row pairs state[7] with state[3] on the left and with state[5] on the
            // right.
            row = offset + stride + stride + stride;
            output[row] = HashMixer.MixThree(state[4], state[7], state[3]);
            output[row + 1] = HashMixer.ScrambleTriple(state[4], state[7], state[3]);
            output[row + 2] = HashMixer.ScrambleTriple(state[4], state[7], state[5]);
            output[row + 3] = HashMixer.MixThree(state[4], state[7], state[5]);
        }
    }
}
