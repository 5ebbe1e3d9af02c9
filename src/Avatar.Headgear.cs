/*
 * Clears the head state, then, only when Level2 is zero, picks Tier and HeightOffset from the
 * equipped head item and logs the result.
 */
namespace App.Rendering;

public partial class Avatar: TerrainBuilder
{
	public void BuildReport()
	{
		Reading = null;
		Phase4 = -1;
		FireTick = 0;
		Token = null;
		bool headListed = false;
		int num;
		// There is no early break, so headListed is true if any entry matches.
		for (num = 0; num < Codes.Length; num++)
		{
			if (EquipHead == Codes[num])
			{
				headListed = true;
			}
		}
		HasMatch = false;
		int num2;
		for (num2 = 0; num2 < Keys.Length; num2++)
		{
			if (HairId == Keys[num2])
			{
				HasMatch = true;
			}
		}
		if (Level2 == 0)
		{
			IsReady = false;
			// An active item beats the three fixed heads, which beat any listed head: 950 with
			// HasActiveItem gives 52, not 72.
			if (HasActiveItem)
			{
				Tier = 0;
				HeightOffset = 52;
			}
			else if (EquipHead == 950 || EquipHead == 963 || EquipHead == 972)
			{
				Tier = 0;
				HeightOffset = 72;
			}
			else if (headListed)
			{
				Tier = -6;
				HeightOffset = 62;
				if (EquipHead == 748)
				{
					IsReady = true;
				}
				if (EquipHead == 798)
				{
					short num3 = FindShirtIndex();
					// A negative index leaves Reading null.
					if (num3 >= 0)
					{
						Reading = new Renderer(num3, Seed);
					}
				}
			}
			else
			{
				Tier = 0;
				HeightOffset = 52;
			}
			if (EquipHead == 810 || EquipHead == 813)
			{
				Phase4 = 1;
			}
			short num4 = MapShirtToId();
			if (num4 != -1)
			{
				Token = Codec.ghv(num4, Codec.ghs, 23000);
			}
		}
		// The log is written even when Level2 is nonzero, and then shows the Tier and HeightOffset
		// held before.
		Logger.Log(string.Concat(new string[6]
		{
			TextTable.tce(TextTable.qaf),
			EquipHead.ToString(),
			TextTable.tce(TextTable.qag),
			Tier.ToString(),
			TextTable.tce(TextTable.qah),
			HeightOffset.ToString()
		}));
	}
}
