/*
 * Fills a 4x4 block of a flat int array from a 3x3 group of source values, where source[4] is the
 * middle value and enters every output cell. Each method writes the block row by row: row r,
 * column c lands at offset + r*stride + c. Each cell is a HashMixer combination of source[4] with
 * one or two neighbouring entries. The two methods differ only in which neighbours feed which
 * cells.
 */
namespace App.Rendering
{
    public partial class BlockMixer : BlockCoderBase
    {
        /// <summary>
        /// Reads only source indices 1, 4, 5, 6 and 7, so source needs at least 8 entries, and
        /// target needs room up to offset + 3*stride + 3. For example, with offset 0 and stride 8
        /// it writes indices 0-3, 8-11, 16-19 and 24-27.
        /// </summary>
        static void MixForward2(int[] target, int offset, int stride, int[] source)
        {
            // The first two cells of row 0 get the same value, as do the first two cells of row 1.
            target[offset] = HashMixer.SpreadPair(source[4], source[1]);
            target[offset + 1] = HashMixer.SpreadPair(source[4], source[1]);
            target[offset + 2] = HashMixer.ScrambleTriple(source[4], source[1], source[5]);
            target[offset + 3] = HashMixer.MixThree(source[4], source[1], source[5]);
            target[offset + stride] = HashMixer.FoldPair(source[4], source[1]);
            target[offset + stride + 1] = HashMixer.FoldPair(source[4], source[1]);
            target[offset + stride + 2] = HashMixer.ChurnTriple(source[4], source[5], source[1]);
            target[offset + stride + 3] = HashMixer.ScrambleTriple(source[4], source[5], source[1]);
            target[offset + stride + stride] = HashMixer.Mix(source[4], source[6]);
            target[offset + stride + stride + 1] = HashMixer.FoldPair(source[4], source[6]);
            target[offset + stride + stride + 2] = HashMixer.ChurnTriple(source[4], source[5], source[7]);
            target[offset + stride + stride + 3] = HashMixer.ScrambleTriple(source[4], source[5], source[7]);
            target[offset + stride + stride + stride] = HashMixer.SpreadPair(source[4], source[6]);
            target[offset + stride + stride + stride + 1] = HashMixer.ScrambleTriple(source[4], source[7], source[6]);
            target[offset + stride + stride + stride + 2] = HashMixer.ScrambleTriple(source[4], source[7], source[5]);
            target[offset + stride + stride + stride + 3] = HashMixer.MixThree(source[4], source[7], source[5]);
        }
        /// <summary>
        /// Reads indices 0, 2, 3, 4, 5, 6 and 8, so source needs 9 entries. The layout is
        /// mirror-symmetric: swapping 0 with 2 and 3 with 5 flips the columns, and swapping 0 with
        /// 6 and 2 with 8 flips the rows.
        /// </summary>
        static void MixBackward(int[] target, int offset, int stride, int[] source)
        {
            target[offset] = HashMixer.SpreadPair(source[4], source[0]);
            target[offset + 1] = HashMixer.Mix(source[4], source[0]);
            target[offset + 2] = HashMixer.Mix(source[4], source[2]);
            target[offset + 3] = HashMixer.SpreadPair(source[4], source[2]);
            target[offset + stride] = HashMixer.ScrambleTriple(source[4], source[3], source[0]);
            target[offset + stride + 1] = HashMixer.FoldPair(source[4], source[0]);
            target[offset + stride + 2] = HashMixer.FoldPair(source[4], source[2]);
            target[offset + stride + 3] = HashMixer.ScrambleTriple(source[4], source[5], source[2]);
            // Row 2 repeats row 1's pattern with the lower neighbours 6 and 8 in place of 0 and 2.
            target[offset + stride + stride] = HashMixer.ScrambleTriple(source[4], source[3], source[6]);
            target[offset + stride + stride + 1] = HashMixer.FoldPair(source[4], source[6]);
            target[offset + stride + stride + 2] = HashMixer.FoldPair(source[4], source[8]);
            target[offset + stride + stride + 3] = HashMixer.ScrambleTriple(source[4], source[5], source[8]);
            target[offset + stride + stride + stride] = HashMixer.SpreadPair(source[4], source[6]);
            target[offset + stride + stride + stride + 1] = HashMixer.Mix(source[4], source[6]);
            target[offset + stride + stride + stride + 2] = HashMixer.Mix(source[4], source[8]);
            target[offset + stride + stride + stride + 3] = HashMixer.SpreadPair(source[4], source[8]);
        }
    }
}
