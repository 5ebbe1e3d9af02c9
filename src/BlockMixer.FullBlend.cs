/*
 * Fills a 4×4 block of a flat int array from a 3×3 neighbourhood held in a nine-element array,
 * where neighbors[4] is the centre and each cell combines it with one or two other neighbours
 * through HashMixer helpers. Each method writes four rows of four cells, the first at start and
 * each later row stride elements further on. Neither method reads output, so their results do not
 * depend on call order.
 */
namespace App.Rendering
{
    public partial class BlockMixer : BlockCoderBase
    {
        /// <summary>
        /// The pattern is mirrored: the left columns use neighbours 0 and 6, the right columns 2
        /// and 8, and the top and bottom rows add 1 and 7; neighbours 3 and 5 are never read.
        /// Output needs at least start + 3*stride + 4 elements, e.g. 28 for start 0 and stride 8.
        /// </summary>
        static void ComputeFirstBlock(int[] output, int start, int stride, int[] neighbors)
        {
            var center = neighbors[4];

            var row = start;
            output[row] = HashMixer.SpreadPair(center, neighbors[0]);
            // In the middle cells of the top and bottom rows, the edge neighbour comes second and
            // the nearer corner neighbour last.
            output[row + 1] = HashMixer.ScrambleTriple(center, neighbors[1], neighbors[0]);
            output[row + 2] = HashMixer.ScrambleTriple(center, neighbors[1], neighbors[2]);
            output[row + 3] = HashMixer.SpreadPair(center, neighbors[2]);

            row = start + stride;
            output[row] = HashMixer.Mix(center, neighbors[0]);
            output[row + 1] = HashMixer.FoldPair(center, neighbors[0]);
            output[row + 2] = HashMixer.FoldPair(center, neighbors[2]);
            output[row + 3] = HashMixer.Mix(center, neighbors[2]);

            row = start + stride + stride;
            output[row] = HashMixer.Mix(center, neighbors[6]);
            output[row + 1] = HashMixer.FoldPair(center, neighbors[6]);
            output[row + 2] = HashMixer.FoldPair(center, neighbors[8]);
            output[row + 3] = HashMixer.Mix(center, neighbors[8]);

            row = start + stride + stride + stride;
            output[row] = HashMixer.SpreadPair(center, neighbors[6]);
            output[row + 1] = HashMixer.ScrambleTriple(center, neighbors[7], neighbors[6]);
            output[row + 2] = HashMixer.ScrambleTriple(center, neighbors[7], neighbors[8]);
            output[row + 3] = HashMixer.SpreadPair(center, neighbors[8]);
        }

        /// <summary>
        /// Rows 0 and 1 are written identically from the side neighbours 3 and 5 alone. Neighbour 7
        /// enters only in the lower two rows, and neighbours 0, 1, 2, 6 and 8 are never read.
        /// </summary>
        static void ComputeSecondBlock(int[] output, int start, int stride, int[] neighbors)
        {
            var center = neighbors[4];

            var row = start;
            output[row] = HashMixer.SpreadPair(center, neighbors[3]);
            output[row + 1] = HashMixer.FoldPair(center, neighbors[3]);
            output[row + 2] = HashMixer.FoldPair(center, neighbors[5]);
            output[row + 3] = HashMixer.SpreadPair(center, neighbors[5]);

            row = start + stride;
            output[row] = HashMixer.SpreadPair(center, neighbors[3]);
            output[row + 1] = HashMixer.FoldPair(center, neighbors[3]);
            output[row + 2] = HashMixer.FoldPair(center, neighbors[5]);
            output[row + 3] = HashMixer.SpreadPair(center, neighbors[5]);

            row = start + stride + stride;
            // Row 2 passes the side neighbour before 7, while row 3 below passes 7 first.
            output[row] = HashMixer.ScrambleTriple(center, neighbors[3], neighbors[7]);
            output[row + 1] = HashMixer.ChurnTriple(center, neighbors[3], neighbors[7]);
            output[row + 2] = HashMixer.ChurnTriple(center, neighbors[5], neighbors[7]);
            output[row + 3] = HashMixer.ScrambleTriple(center, neighbors[5], neighbors[7]);

            row = start + stride + stride + stride;
            output[row] = HashMixer.MixThree(center, neighbors[7], neighbors[3]);
            output[row + 1] = HashMixer.ScrambleTriple(center, neighbors[7], neighbors[3]);
            output[row + 2] = HashMixer.ScrambleTriple(center, neighbors[7], neighbors[5]);
            output[row + 3] = HashMixer.MixThree(center, neighbors[7], neighbors[5]);
        }
    }
}
