namespace App.Rendering
{
    /// <summary>
    /// Each method blends packed 32-bit colours whose bytes are alpha, red, green and blue from
    /// high to low, giving every channel a weighted average of its inputs. The weights sum to the
    /// power of two that the result is shifted by, so the division is rounded down.
    /// </summary>
    public class HashMixer
    {
        private const long GreenMask = 0xFF00;
        /// <summary>
        /// Red and blue are blended in one pass because the empty green byte between them catches
        /// blue's carry. That room allows weights summing up to 256 without red and blue
        /// overlapping.
        /// </summary>
        private const long RedBlueMask = 0xFF00FF;
        /// <summary>
        /// This is a long so that masking a negative int still gives a non-negative top byte.
        /// </summary>
        private const long AlphaMask = 0xFF000000L;

        public static int Mix(int a, int b)
        {
            // With weights 3 and 1 summing to 4, identical inputs would produce a again, so this
            // branch only skips the arithmetic.
            if (a == b)
            {
                return a;
            }
            else
            {
                // Example: green bytes 0x40 and 0x80 give (0x40*3 + 0x80) >> 2 = 0x140 >> 2 =
                // 0x50, that is 320 / 4 = 80. The final mask drops the bits shifted below the
                // byte.
                long green = (((a & GreenMask) * 3 + (b & GreenMask)) >> 2) & GreenMask;
                // After the shift, red's fraction bits land in bits 14 and 15 and blue's fall off
                // the bottom, so the mask removes only leftover fractions.
                long colour = green | ((((a & RedBlueMask) * 3 + (b & RedBlueMask)) >> 2) & RedBlueMask);
                // Shifting before multiplying is exact because the low 24 bits are already zero.
                // It keeps the weighted sum within bits 22 to 31, and the later mask drops bits 22
                // and 23.
                long alpha = ((a & AlphaMask) >> 2) * 3 + ((b & AlphaMask) >> 2);
                // The & operator binds tighter than |, so only alpha is masked here. When alpha's
                // top bit is set, the cast gives a negative int.
                return (int) (colour | alpha & AlphaMask);
            }
        }

        public static int MixThree(int a, int b, int c)
        {
            // Weights 2, 1 and 1 sum to 4, matching the shift of 2.
            long green = (((a & GreenMask) * 2 + (b & GreenMask) + (c & GreenMask)) >> 2) & GreenMask;
            long colour = green | ((((a & RedBlueMask) * 2 + (b & RedBlueMask) + (c & RedBlueMask)) >> 2) & RedBlueMask);
            long alpha = ((a & AlphaMask) >> 2) * 2 + ((b & AlphaMask) >> 2) + ((c & AlphaMask) >> 2);
            return (int) (colour | alpha & AlphaMask);
        }

        public static int FoldPair(int a, int b)
        {
            if (a == b)
            {
                return a;
            }
            else
            {
                // Weights 7 and 1 sum to 8, matching the shift of 3, so b contributes one eighth.
                long green = (((a & GreenMask) * 7 + (b & GreenMask)) >> 3) & GreenMask;
                long colour = green | ((((a & RedBlueMask) * 7 + (b & RedBlueMask)) >> 3) & RedBlueMask);
                long alpha = ((a & AlphaMask) >> 3) * 7 + ((b & AlphaMask) >> 3);
                return (int) (colour | alpha & AlphaMask);
            }
        }

        public static int BlendTriple(int a, int b, int c)
        {
            // Weights 2, 7 and 7 sum to 16, matching the shift of 4. The largest sum, 0xFF*16,
            // still fits the 8-bit gap between channels.
            long green = (((a & GreenMask) * 2 + (b & GreenMask) * 7 + (c & GreenMask) * 7) >> 4) & GreenMask;
            long colour = green | ((((a & RedBlueMask) * 2 + (b & RedBlueMask) * 7 + (c & RedBlueMask) * 7) >> 4) & RedBlueMask);
            long alpha = ((a & AlphaMask) >> 4) * 2 + ((b & AlphaMask) >> 4) * 7 + ((c & AlphaMask) >> 4) * 7;
            return (int) (colour | alpha & AlphaMask);
        }

        public static int TwistPair(int a, int b)
        {
            if (a == b)
            {
                return a;
            }
            else
            {
                // Weights 1 and 1 halve the sum, a plain average rounded down.
                long green = (((a & GreenMask) + (b & GreenMask)) >> 1) & GreenMask;
                long colour = green | ((((a & RedBlueMask) + (b & RedBlueMask)) >> 1) & RedBlueMask);
                long alpha = ((a & AlphaMask) >> 1) + ((b & AlphaMask) >> 1);
                return (int) (colour | alpha & AlphaMask);
            }
        }

        public static int ScrambleTriple(int a, int b, int c)
        {
            // Weights 5, 2 and 1 sum to 8.
            long green = (((a & GreenMask) * 5 + (b & GreenMask) * 2 + (c & GreenMask)) >> 3) & GreenMask;
            long colour = green | ((((a & RedBlueMask) * 5 + (b & RedBlueMask) * 2 + (c & RedBlueMask)) >> 3) & RedBlueMask);
            long alpha = ((a & AlphaMask) >> 3) * 5 + ((b & AlphaMask) >> 3) * 2 + ((c & AlphaMask) >> 3);
            return (int) (colour | alpha & AlphaMask);
        }

        public static int ChurnTriple(int a, int b, int c)
        {
            // Weights 6, 1 and 1 sum to 8.
            long green = (((a & GreenMask) * 6 + (b & GreenMask) + (c & GreenMask)) >> 3) & GreenMask;
            long colour = green | ((((a & RedBlueMask) * 6 + (b & RedBlueMask) + (c & RedBlueMask)) >> 3) & RedBlueMask);
            long alpha = ((a & AlphaMask) >> 3) * 6 + ((b & AlphaMask) >> 3) + ((c & AlphaMask) >> 3);
            return (int) (colour | alpha & AlphaMask);
        }

        public static int SpreadPair(int a, int b)
        {
            if (a == b)
            {
                return a;
            }
            else
            {
                // Weights 5 and 3 sum to 8.
                long green = (((a & GreenMask) * 5 + (b & GreenMask) * 3) >> 3) & GreenMask;
                long colour = green | ((((a & RedBlueMask) * 5 + (b & RedBlueMask) * 3) >> 3) & RedBlueMask);
                long alpha = ((a & AlphaMask) >> 3) * 5 + ((b & AlphaMask) >> 3) * 3;
                return (int) (colour | alpha & AlphaMask);
            }
        }

        public static int RotateTriple(int a, int b, int c)
        {
            // Weights 2, 3 and 3 sum to 8.
            long green = (((a & GreenMask) * 2 + (b & GreenMask) * 3 + (c & GreenMask) * 3) >> 3) & GreenMask;
            long colour = green | ((((a & RedBlueMask) * 2 + (b & RedBlueMask) * 3 + (c & RedBlueMask) * 3) >> 3) & RedBlueMask);
            long alpha = ((a & AlphaMask) >> 3) * 2 + ((b & AlphaMask) >> 3) * 3 + ((c & AlphaMask) >> 3) * 3;
            return (int) (colour | alpha & AlphaMask);
        }

        public static int FinalizeTriple(int a, int b, int c)
        {
            // Weights 14, 1 and 1 sum to 16, so b and c each contribute one sixteenth.
            long green = (((a & GreenMask) * 14 + (b & GreenMask) + (c & GreenMask)) >> 4) & GreenMask;
            long colour = green | ((((a & RedBlueMask) * 14 + (b & RedBlueMask) + (c & RedBlueMask)) >> 4) & RedBlueMask);
            long alpha = ((a & AlphaMask) >> 4) * 14 + ((b & AlphaMask) >> 4) + ((c & AlphaMask) >> 4);
            return (int) (colour | alpha & AlphaMask);
        }
    }
}
