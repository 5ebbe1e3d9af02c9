using System;

public class Clock
{
	public static long qwm() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
}
