using System;
using App.Rendering;
using Xunit;

public class ColourTests
{
	/// <summary>
	/// Every byte differs across A, B and C, so a channel mix-up shows. The cast is unchecked
	/// because 0xFF408000 exceeds int.MaxValue.
	/// </summary>
	const int A = unchecked((int)0xFF408000), B = 0x7F800040, C = 0x10FF20FF;

	[Theory]
	[InlineData("Mix", new[] { 3, 1 }, 2)]
	[InlineData("MixThree", new[] { 2, 1, 1 }, 2)]
	[InlineData("FoldPair", new[] { 7, 1 }, 3)]
	[InlineData("BlendTriple", new[] { 2, 7, 7 }, 4)]
	[InlineData("TwistPair", new[] { 1, 1 }, 1)]
	[InlineData("ScrambleTriple", new[] { 5, 2, 1 }, 3)]
	[InlineData("ChurnTriple", new[] { 6, 1, 1 }, 3)]
	[InlineData("SpreadPair", new[] { 5, 3 }, 3)]
	[InlineData("RotateTriple", new[] { 2, 3, 3 }, 3)]
	[InlineData("FinalizeTriple", new[] { 14, 1, 1 }, 4)]
	public void BlendsWeighEveryChannelAlphaIncluded(string name, int[] weights, int shift)
	{
		var method = typeof(HashMixer).GetMethod(name);
		object[] inputs = weights.Length == 2 ? new object[] { A, B } : new object[] { A, B, C };
		int result = (int)method.Invoke(null, inputs);
		// Each weight set sums to 1 << shift (3 + 1 = 4 for Mix). So no channel passes 0xFF, and
		// equal inputs come back unchanged.
		for (int bit = 0; bit < 32; bit += 8)
		{
			int sum = 0;
			for (int i = 0; i < weights.Length; i++)
				sum += weights[i] * (((int)inputs[i] >> bit) & 0xFF);
			Assert.Equal(sum >> shift, (result >> bit) & 0xFF);
		}
		Assert.NotEqual(A, result);
		Assert.NotEqual(B, result);
		object[] same = weights.Length == 2 ? new object[] { A, A } : new object[] { A, A, A };
		Assert.Equal(A, (int)method.Invoke(null, same));
	}

	[Fact]
	public void MixWorkedByHand()
	{
		// From the low byte up: (3*0x00 + 0x40) >> 2 = 0x10, (3*0x80 + 0x00) >> 2 = 0x60, (3*0x40
		// + 0x80) >> 2 = 0x50, (3*0xFF + 0x7F) >> 2 = 0xDF.
		Assert.Equal(unchecked((int)0xDF506010), HashMixer.Mix(A, B));
	}

	[Fact]
	public void ConvertToYCbCrPacksBlackAndRed()
	{
		// The result is packed as Y, Cb, Cr from the high byte down. Black is Y 0 with both chroma
		// at 128.
		Assert.Equal(0x008080, PixelConverter.ConvertToYCbCr(0));
		Assert.Equal(0x4C54FF, PixelConverter.ConvertPixel(0xFF0000));
	}
}
