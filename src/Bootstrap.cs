using System;

// Small number helpers: absolute value and random numbers.
public class Bootstrap
{
	private static readonly Random random = new Random();

	public static int rjs(int value) => value < 0 ? -value : value;
	public static int rjv(int min, int max) => random.Next(min, max);
	public static void fxg() { }
}
