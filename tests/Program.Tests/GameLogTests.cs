using System;
using System.IO;
using App.Rendering;
using Xunit;

[Collection("Console")]
public class GameLogTests
{
	[Fact]
	public void BothFormsReachTheConsole()
	{
		var outWriter = new StringWriter();
		var errWriter = new StringWriter();
		// Console writers are process-wide, so the old ones go back in finally even if a log call
		// throws.
		var oldOut = Console.Out;
		var oldErr = Console.Error;
		Console.SetOut(outWriter);
		Console.SetError(errWriter);
		try
		{
			GameLog.Log("hello");
			GameLog.Log(new InvalidOperationException("boom"));
		}
		finally
		{
			Console.SetOut(oldOut);
			Console.SetError(oldErr);
		}
		// Text goes to standard output behind a TextTable prefix, and the exception goes to
		// standard error.
		Assert.Equal(TextTable.tce(TextTable.qij) + "hello", outWriter.ToString().Trim());
		Assert.Contains("boom", errWriter.ToString());
	}
}
