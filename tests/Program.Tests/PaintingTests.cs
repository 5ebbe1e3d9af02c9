using System.Linq;
using App.Rendering;
using Xunit;

[Collection("Painting")]
public class PaintingTests
{
	/// <summary>
	/// Canvas lines print colours as six hex digits: Hex(16446420) is "#FAF3D4" and Hex(16312512)
	/// is "#F8E8C0".
	/// </summary>
	static string Hex(int colour) => "#" + colour.ToString("X6");

	[Fact]
	public void BoxesDrawFromRectanglesOrFromImagesByDetailLevel()
	{
		var canvas = new Canvas();
		TerrainBuilder.EmitBox(canvas, 10, 20, 30, 4);
		Assert.Equal(8, canvas.Lines.Count);
		Assert.Equal("FillRect 11 19 28 1 " + Hex(16446420), canvas.Lines[0]);

		canvas = new Canvas();
		TerrainBuilder.EmitTileRow(canvas, 0, 0, 20, 9, 7);
		Assert.DoesNotContain(canvas.Lines, l => l.StartsWith("Region"));
		Assert.Contains("FillRect 1 1 18 3 " + Hex(TerrainBuilder.TileIndexMap[2][2]), canvas.Lines);
		// This static switch makes EmitTileRow draw image regions instead of rectangles. It is
		// reset to 0 whatever happens.
		Cleaner.cbt = 1;
		try
		{
			canvas = new Canvas();
			TerrainBuilder.EmitTileRow(canvas, 0, 0, 7, 7, 1);
			Assert.Contains("Region tiles/0 0 20 5 5 0 0 transform=0 anchor=0", canvas.Lines);
		}
		finally { Cleaner.cbt = 0; }
	}

	[Fact]
	public void FramedWindowPinsTheLastTopTileAndFallsBackWithoutSprites()
	{
		var canvas = new Canvas();
		TerrainBuilder.DrawTileGrid(canvas, 0, 100, 200, 150, 0);
		// Each line's last field, the colour, is cut off before comparing.
		Assert.Equal(new[] { "FillRect 16 95 168 22", "FillRect 17 96 166 20", "FillRect 26 130 148 100" },
			canvas.Lines.Where(l => l.StartsWith("FillRect")).Select(l => l.Substring(0, l.LastIndexOf(' '))).Take(3).ToArray());

		// With sprites loaded, the same call draws images. Without them it falls back to the
		// rectangles above.
		TerrainBuilder.TileSprites = Glyph.LoadAll("s/", 26);
		try
		{
			canvas = new Canvas();
			TerrainBuilder.DrawTileGrid(canvas, 0, 100, 200, 150, 0);
			var top = canvas.Lines.Where(l => l.StartsWith("Image s/1 ")).ToArray();
			// Top tiles step by 36, but the last is pinned at 128 rather than stepping on to 144.
			Assert.Equal(new[] { "Image s/1 36 100 anchor=0", "Image s/1 72 100 anchor=0", "Image s/1 108 100 anchor=0", "Image s/1 128 100 anchor=0" }, top);
			Assert.Equal(5, canvas.Lines.Count(l => l.StartsWith("Image s/17 ")));
			canvas = new Canvas();
			TerrainBuilder.DrawTileGrid(canvas, 0, 0, 220, 150);
			// Here the step is 32, and the last tile sits at 152.
			Assert.Equal(new[] { "32", "64", "96", "128", "152" }, canvas.Lines.Where(l => l.StartsWith("Image s/20 ")).Select(l => l.Split(' ')[2]).ToArray());
		}
		finally { TerrainBuilder.TileSprites = null; }

		// The strip's top edge stops short of its right corner (at 184) as the bottom edge does.
		canvas = new Canvas();
		TerrainBuilder.BuildTerrainStrip(canvas, 0, 0, 220, 150, 0, 0);
		// 184 - 36 = 148, so the last top tile ends at the corner.
		Assert.Equal(new[] { "36", "72", "108", "144", "148" }, canvas.Lines.Where(l => l.StartsWith("Image wr/1 ")).Select(l => l.Split(' ')[2]).ToArray());
		// The chunk's last side tiles sit level on both sides.
		canvas = new Canvas();
		TerrainBuilder.BuildChunk(canvas, 0, 0, 200, 200);
		Assert.Contains("Image vertices/3 0 108 anchor=0", canvas.Lines);
		Assert.Contains("Image vertices/5 154 108 anchor=0", canvas.Lines);
	}

	[Fact]
	public void PaperScrollFillsTheRemainderAndItsLowGraphicsBranchDrawsAStyleOneTile()
	{
		var builder = new TerrainBuilder();
		var canvas = new Canvas();
		builder.LayoutGlyphs(canvas, 0, 4, 200, 36, 0);
		Assert.Equal("FillRect 0 5 200 31 " + Hex(16312512), canvas.Lines[0]);
		Assert.Equal(4, canvas.Lines.Count(l => l.StartsWith("Region") && l.Contains(" 0 0 25 8 ")));

		// Static flag for the low-graphics branch, reset to false whatever happens.
		Sea.bxk = true;
		try
		{
			canvas = new Canvas();
			builder.EmitGlyphs(canvas, 0, 0, 100, 40, 0, TerrainBuilder.aax);
			// Style 1 backing around the inset area; row 3 is past the last colour row, so MainSheet frames 8 to 11.
			Assert.Equal("FillRect 5 3 91 35 " + Hex(16446420), canvas.Lines[0]);
			Assert.Contains("Region mainsheet 0 48 6 6 2 2 transform=0 anchor=0", canvas.Lines);
		}
		finally { Sea.bxk = false; }
	}

	[Fact]
	public void OutlinedLabelDrawsEightNeighboursThenTheFill()
	{
		var canvas = new Canvas();
		TerrainBuilder.DrawSegments(canvas, "7", 10, 10, 0, 1, 7);
		Assert.Equal(9, canvas.Lines.Count);
		// The eight outline passes use one font and the fill pass another, drawn last on top.
		Assert.All(canvas.Lines.Take(8), l => Assert.EndsWith("font=flv", l));
		Assert.Equal("Text \"7\" 10 10 anchor=0 font=fly", canvas.Lines[8]);

		canvas = new Canvas();
		TerrainBuilder.DrawLabel(canvas, "ab", 5, 6, 2, 6, 5);
		// The shadow pass is drawn first, one pixel right of and below the text.
		Assert.Equal(new[] { "Text \"ab\" 6 7 anchor=2 font=flr", "Text \"ab\" 5 6 anchor=2 font=flu" }, canvas.Lines.ToArray());
	}

	[Theory]
	[InlineData(0, "0")]
	[InlineData(999, "999")]
	[InlineData(1000, "1|pdj")]
	[InlineData(1005, "1|pdk5")]
	[InlineData(-1050, "|pdn1|pdl50")]
	[InlineData(1234567, "1|pdm234|pdm567")]
	public void FormatDigitsGroupsThousands(long value, string expected)
	{
		Assert.Equal(Expand(expected), TerrainBuilder.FormatDigits(value));
	}

	[Theory]
	[InlineData(1000000, "1|pdj|pdj")]
	[InlineData(1999999, "1|pdo9|pdq")]
	[InlineData(2345678901, "2|pdo3|pdp")]
	public void FormatValueShortensMillionsAndBillions(long value, string expected)
	{
		Assert.Equal(Expand(expected), TerrainBuilder.FormatValue(value));
	}

	static string Expand(string pattern)
	{
		// Every public TextTable field is read as an int index, and its string replaces "|" plus
		// the field's name.
		foreach (var field in typeof(TextTable).GetFields())
			pattern = pattern.Replace("|" + field.Name, TextTable.tce((int)field.GetValue(null)));
		return pattern;
	}

	[Fact]
	public void LayoutLineDrawsBackFillAndCurrentOverMax()
	{
		var canvas = new Canvas();
		// The fill is 100 * 30 / 40 = 75 px wide. The text centres at 10 + 100 / 2 = 60, one pixel
		// above the bar.
		GridPainter.LayoutLine(canvas, 0, 30, 40, 10, 20, 0, 9, 100, 0, false, 0, false, 0);
		Assert.Equal(new[]
		{
			"FillRect 10 20 100 9 " + Hex(5451296),
			"FillRect 10 20 75 9 " + Hex(13631520),
			"Text \"30" + TextTable.tce(TextTable.pef) + "40\" 60 19 anchor=2 font=fmc",
		}, canvas.Lines.ToArray());

		canvas = new Canvas();
		GridPainter.LayoutLine(canvas, 2, 1, 400000000, 0, 0, 0, 9, 50, 0, true, 0, false, 0);
		Assert.Equal("FillRect 49 0 1 9 " + Hex(2264788), canvas.Lines[1]);
		// 400000000 is shortened with TextTable suffixes, and the text centres at 50 / 2 = 25.
		Assert.EndsWith("\"1" + TextTable.tce(TextTable.pef) + "400" + TextTable.tce(TextTable.pdo) + "0" + TextTable.tce(TextTable.pdq) + "\" 25 -1 anchor=2 font=fmc", canvas.Lines[2]);
	}

	[Fact]
	public void ComboBarFlashesThenHandsOverToTheReveal()
	{
		GameRegistry.guo = new short[] { 5, 6, 7 };
		GridPainter.NeedsRedraw = false;
		var painter = new GridPainter();
		var canvas = new Canvas();
		painter.Paint(canvas);
		// Each combo entry gets one 20 px frame, placed 20 px apart from x 210.
		Assert.Equal(new[] { "Region vf 0 0 20 20 210 30", "Region vf 20 0 20 20 230 30", "Region vf 40 0 20 20 250 30" },
			canvas.Lines.Where(l => l.StartsWith("Region")).Select(l => l.Substring(0, l.IndexOf(" transform"))).ToArray());
		// Nine paints in all end the flash: the rows clear, a redraw is requested and gvm resets
		// to -1.
		for (int i = 1; i < 9; i++) painter.Paint(canvas);
		Assert.Null(GameRegistry.guo);
		Assert.True(GridPainter.NeedsRedraw);
		Assert.Equal(-1, GameRegistry.gvm);
		// This flag is static, so it is set back for later tests.
		GridPainter.NeedsRedraw = false;
	}
}
