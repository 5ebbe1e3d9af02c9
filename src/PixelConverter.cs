/*
 * Splits a packed RGB int into bytes, computes luma and two chroma values from fixed weights, and
 * repacks them in the same byte positions.
 */
namespace App.Rendering
{
	public class PixelConverter
	{
        public static int ConvertPixel(int a)
        {
            return ConvertToYCbCr(a);
        }

        public static int ConvertToYCbCr(int a)
        {
            int num = a;
            byte r = (byte)((num & 16711680) >> 16);
            byte g = (byte)((num & 65280) >> 8);
            byte b = (byte)(num & 255);
            byte y = (byte)(0.299 * r + 0.587 * g + 0.114 * b);
            // Adding 128 centres the chroma values, so black (0,0,0) gives Cb=128 and Cr=128.
            byte cb = (byte)(-0.169 * r - 0.331 * g + 0.5 * b + 128d);
            byte cr = (byte)(0.5 * r - 0.419 * g - 0.081 * b + 128d);
            return (int)y << 16 | (int)cb << 8 | cr;
        }
	}
}
