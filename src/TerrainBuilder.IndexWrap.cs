namespace App.Rendering
{
    public partial class TerrainBuilder
    {
        // Brings an index past either end back into 0..max: round to the other end when wrap is
        // set, held at the end it passed otherwise.
        public static int Wrap(int value, int max, bool wrap)
        {
            if (value < 0)
            {
                value = wrap ? max : 0;
            }
            else if (value > max)
            {
                value = wrap ? 0 : max;
            }
            return value;
        }
        public static int Clamp(int value, int max, bool wrap) => Wrap(value, max, wrap);
    }
}
