global using Bootstrap = global::MathUtil;

using System;

public class MathUtil
{
	public static Random random = new Random();
	public static int tgg(int value) => Math.Abs(value);
	public static int tgh(int bound) => random.Next(bound);
	public static int tgm(int min, int max) => random.Next(min, max);
	public static int tgn(int min, int max) => random.Next(min, max);
	public static int tgj(int value) => (int)Math.Sqrt(value);
	public static int rjs(int value) => tgg(value);
	public static int rjv(int min, int max) => tgm(min, max);
	public static void fxg() { }
}
