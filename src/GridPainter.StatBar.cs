/*
 * Draws one horizontal stat bar on a Canvas. It picks fill and background colours from kind,
 * paints the background, and scales current against maximum into a fill width. It can then overlay
 * a second value and a moving shine, and writes a text label. Framed kinds 96, 97 and 98 skip the
 * solid background and copy image regions from Cells instead of filling rectangles. The shine
 * position lives in the shared fields dbs and dbt, which advance by 2 per call, so the stripe only
 * moves when the method is called again each frame.
 */
using System.Linq;
using UnityEngine;

namespace App.Rendering
{
	public partial class GridPainter
	{
		public static void LayoutLine(Canvas canvas, sbyte kind, int current, int maximum, int left, int top, int textOffsetY, int height, int width, int textMode, bool rightToLeft, int secondValue, bool shine, int colorIndex)
		{
			// In textMode 1 the fill uses a tenth of current, while the label formats current
			// itself with one decimal.
			int shown = current;
			if (textMode == 1)
			{
				shown = current / 10;
			}
			int fillColor = 13631520;
			int backColor = 5451296;
			// Framed kinds skip the background fill further down.
			bool framed = kind == 98 || kind == 97 || kind == 96;
			// Only a negative kind of magnitude 2 changes colours; other negative kinds keep the
			// defaults. Negative kinds also always fill from the left, ignoring rightToLeft.
			if (kind < 0)
			{
				if (MathUtil.Abs((int)kind) == 2)
				{
					fillColor = 2264788;
					backColor = 4806486;
				}
			}
			else if (kind == 2)
			{
				fillColor = 2264788;
				backColor = 4806486;
			}
			else if (kind == 3)
			{
				fillColor = 3787037;
				backColor = 930311;
			}
			else if (kind == 99)
			{
				backColor = 13631520;
				fillColor = 2132744;
			}
			else if (kind == 100)
			{
				backColor = 2132744;
				fillColor = 2953937;
			}
			else if (kind == 101)
			{
				backColor = 2953937;
				fillColor = 1557973;
			}
			else if (kind == 102 || kind == 104 || kind == 106)
			{
				int paletteIndex = colorIndex / 10;
				// A colorIndex outside the palette falls back to entry 0; for example, colorIndex
				// 37 selects entry 3.
				if (paletteIndex < 0 || paletteIndex >= dbr.Length)
				{
					paletteIndex = 0;
				}
				// Below a tenth of maximum, the fill uses palette entry 2 for two of every five
				// values of Sea.Tick, so a low bar alternates colour.
				if (current < maximum / 10 && Sea.Tick % 5 < 2)
				{
					fillColor = dbr[paletteIndex][2];
				}
				else
				{
					fillColor = dbr[paletteIndex][0];
				}
				backColor = dbr[paletteIndex][1];
			}
			else if (kind == 103)
			{
				fillColor = 6215679;
				backColor = 2928878;
				// The rectangle is one pixel larger on every side, so after the background covers
				// the inside only a one-pixel border remains.
				canvas.SetColor(21978);
				canvas.FillRect(left - 1, top - 1, width + 2, height + 2);
			}
			else if (framed)
			{
				fillColor = 6215679;
				backColor = 2928878;
			}
			if (!framed)
			{
				canvas.SetColor(backColor);
				canvas.FillRect(left, top, width, height);
			}
			int fillWidth = 0;
			// With a zero or negative value or maximum, no fill is drawn, but the background and
			// label still are.
			if (maximum > 0 && shown > 0)
			{
				// Above a million, both values are divided by 1000 first so the product with width
				// stays smaller. For example, shown 2,500,000, maximum 5,000,000 and width 100
				// give 2500*100/5000 = 50.
				if (maximum > 1000000)
				{
					fillWidth = shown / 1000 * width / (maximum / 1000);
				}
				else
				{
					fillWidth = shown * width / maximum;
				}
				// Any positive value shows at least one pixel, and the fill never exceeds width.
				if (fillWidth <= 0)
				{
					fillWidth = 1;
				}
				else if (fillWidth > width)
				{
					fillWidth = width;
				}
				// The second value is drawn before the main fill, so the main fill covers the part
				// where they overlap.
				if (secondValue > 0)
				{
					int secondWidth;
					if (maximum > 1000000)
					{
						secondWidth = secondValue / 1000 * width / (maximum / 1000);
					}
					else
					{
						secondWidth = secondValue * width / maximum;
					}
					if (secondWidth <= 0)
					{
						secondWidth = 1;
					}
					else if (secondWidth > width)
					{
						secondWidth = width;
					}
					if (framed)
					{
						// Among the framed kinds, only 98 and 96 draw the second value, taken from
						// the source row at twice height in Cells[1].
						if ((kind == 98 || kind == 96) && secondWidth > 0)
						{
							if (!rightToLeft)
							{
								canvas.DrawRegion(Cells[1], 0, height + height, secondWidth, height, 0, (float)left, (float)top, 0);
							}
							else
							{
								canvas.DrawRegion(Cells[1], 0, height + height, secondWidth, height, 2, (float)(left + (width - secondWidth)), (float)top, 0);
							}
						}
					}
					else
					{
						canvas.SetColor(0);
						if (!rightToLeft)
						{
							canvas.FillRect(left, top, secondWidth, height);
						}
						else
						{
							canvas.FillRect(left + width - secondWidth, top, secondWidth, height);
						}
					}
				}
				canvas.SetColor(fillColor);
				if (framed)
				{
					// The source row is 0, or height for kind 96; kind 97 reads from Cells[2]
					// instead of Cells[1].
					int frameX = 0;
					int cellIndex = 1;
					if (kind == 96)
					{
						frameX = height;
					}
					if (kind == 97)
					{
						cellIndex = 2;
					}
					if (fillWidth > 0)
					{
						if (!rightToLeft)
						{
							canvas.DrawRegion(Cells[cellIndex], 0, frameX, fillWidth, height, 0, (float)left, (float)top, 0);
						}
						else
						{
							canvas.DrawRegion(Cells[cellIndex], 0, frameX, fillWidth, height, 2, (float)(left + (width - fillWidth)), (float)top, 0);
						}
					}
				}
				else
				{
					if (kind < 0)
					{
						canvas.FillRect(left, top, fillWidth, height);
					}
					else
					{
						if (!rightToLeft)
						{
							canvas.FillRect(left, top, fillWidth, height);
						}
						else
						{
							canvas.FillRect(left + width - fillWidth, top, fillWidth, height);
						}
						if (kind == 106)
						{
							canvas.SetColor(16120660);
							if (!rightToLeft)
							{
								canvas.FillRect(left, top, fillWidth, 1);
							}
							else
							{
								canvas.FillRect(left + width - fillWidth, top, fillWidth, 1);
							}
						}
					}
					// Kind 1 uses dbh and dbs for its shine; every other kind uses dbi and dbt.
					if (shine && shown > dbh.Length * 2)
					{
						if (kind == 1)
						{
							// Each stripe is 2 pixels wide except the last, which is 1, so the
							// block spans Length*2-1 pixels. It is drawn only if it fits inside
							// the fill, and the offset still advances when it is not drawn.
							if (dbs + dbh.Length * 2 - 1 <= fillWidth)
							{
								for (int index = 0; index < dbh.Length; index++)
								{
									canvas.SetColor(dbh[index]);
									int stripeWidth = 2;
									if (index == dbh.Length - 1)
									{
										stripeWidth = 1;
									}
									canvas.FillRect(left + index * 2 + dbs, top, stripeWidth, height);
								}
							}
							dbs += 2;
							// The offset wraps to 0 once the next block would pass the bar width.
							if (dbs + dbh.Length * 2 > width)
							{
								dbs = 0;
							}
						}
						else
						{
							if (dbt + dbi.Length * 2 - 1 <= fillWidth)
							{
								for (int index = 0; index < dbi.Length; index++)
								{
									canvas.SetColor(dbi[index]);
									int stripeWidth = 2;
									if (index == dbi.Length - 1)
									{
										stripeWidth = 1;
									}
									canvas.FillRect(left + index * 2 + dbt, top, stripeWidth, height);
								}
							}
							dbt += 2;
							if (dbt + dbi.Length * 2 > width)
							{
								dbt = 0;
							}
						}
					}
				}
			}
			// Large maximums are shortened. For example, 1,500,000 becomes "1", separator, "5" and
			// the pdq suffix. Exactly 1,000,000 falls to the third branch and shows as 1000 with
			// the pol suffix.
			string maxText = string.Concat(string.Empty, maximum);
			string valueText = string.Concat(string.Empty, current);
			int scratch;
			if (maximum >= 1000000000)
			{
				scratch = maximum / 1000000000;
				string str = scratch.ToString();
				string str2 = TextTable.tce(TextTable.pdo);
				scratch = maximum % 1000000000 / 100000000;
				maxText = str + str2 + scratch.ToString() + TextTable.tce(TextTable.pdp);
			}
			else if (maximum > 1000000)
			{
				scratch = maximum / 1000000;
				string str3 = scratch.ToString();
				string str4 = TextTable.tce(TextTable.pdo);
				scratch = maximum % 1000000 / 100000;
				maxText = str3 + str4 + scratch.ToString() + TextTable.tce(TextTable.pdq);
			}
			else if (maximum >= 100000)
			{
				scratch = maximum / 1000;
				maxText = scratch.ToString() + TextTable.tce(TextTable.pol);
			}
			// current gets the thousands form only from 100000 upward, with no decimal.
			if (current >= 100000)
			{
				scratch = current / 1000;
				valueText = scratch.ToString() + TextTable.tce(TextTable.pol);
			}
			// Centres a 9-pixel-tall band; for example, top 100, offset 0 and height 13 give 101.
			int textY = top - 1 + textOffsetY + (height - 9) / 2;
			switch (textMode)
			{
			case 0:
				Hasher.fmc.DrawText(canvas, valueText + TextTable.tce(TextTable.pef) + maxText, left + width / 2, textY, 2);
				break;
			case 1:
				Hasher.fmc.DrawText(canvas, ItemData2.FormatDecimal(current, 1), left + width / 2, textY, 2);
				break;
			case 2:
			{
				if (kind == 104)
				{
					// For kind 104, a black box 4 pixels wider than the text and 11 tall is
					// painted behind the label, matching the label's shift of 10 pixels to the
					// left.
					int textWidth = Hasher.fme.StringWidth(valueText + TextTable.tce(TextTable.pef) + maxText) + 4;
					canvas.SetColor(0);
					canvas.FillRect(left + width / 2 - 10 - textWidth / 2, textY, textWidth, 11);
				}
				TerrainBuilder.DrawLabelVariant(canvas, valueText + TextTable.tce(TextTable.pef) + maxText, left + width / 2 - 10, textY, 2, 0);
				break;
			}
			case 3:
			{
				TerrainBuilder.DrawLabelVariant(canvas, valueText + TextTable.tce(TextTable.pef) + maxText, left + width / 2, textY, 2, 0);
				break;
			}
			case 4:
			{
				// Mode 4 shows only current. Any textMode outside 0 to 4 draws no label.
				Hasher.fmc.DrawText(canvas, valueText + string.Empty, left + width / 2, textY, 2);
				break;
			}
			}
		}
	}
}
