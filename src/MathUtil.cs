global using Bootstrap = global::MathUtil;

using System;

public class MathUtil
{
	public static Random random = new Random();
	public static int Abs(int value) => Math.Abs(value);
	public static int Next(int bound) => random.Next(bound);
	/// <summary>
	/// The upper bound is exclusive: Next(1, 4) returns 1, 2 or 3.
	/// </summary>
	public static int Next(int min, int max) => random.Next(min, max);
	public static int Sqrt(int value) => (int)Math.Sqrt(value);
	public static void fxg() { }
}
