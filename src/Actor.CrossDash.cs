/*
 * Two frame-driven effect routines for this actor, both keyed on the frame counter dwf and both
 * calling removeEff once dwf reaches dwa. RenderTarget moves dxm beside Target on frames 6 and 21
 * and back to dwb, dwc on frame 37 and at the end. While Target is above the ground, it also
 * spawns hit effects on four frames. RenderEffects applies dya, on frame 1, to every nearby avatar
 * whose Level2 is zero.
 */
using UnityEngine;

namespace App.Rendering
{
	public partial class Actor : ActorBase
	{
		private void RenderTarget()
		{
			// dxm.IsDead is true during three five-frame windows (4–8, 19–23, 35–39) and false
			// otherwise, each time bup(1) is false.
			if ((dwf >= 4 && dwf <= 8) || (dwf >= 19 && dwf <= 23) || (dwf >= 35 && dwf <= 39))
			{
				if (!bup(1))
				{
					dxm.IsDead = true;
				}
			}
			else if (!bup(1))
			{
				dxm.IsDead = false;
			}
			if (dwf == 6 && !bup(3))
			{
				int x;
				x = Target.PosX - 25;
				// With dww 0, dxm goes 25 to Target's right, otherwise 25 to its left. Frame 21
				// mirrors this side and swaps direction between 0 and 2.
				if (dww == 0)
				{
					x = Target.PosX + 25;
				}
				dxm.PosX = x;
				dxm.PosY = Target.PosY;
				dxm.Direction = dww;
			}
			if (dwf == 21 && !bup(3))
			{
				int x2;
				x2 = Target.PosX + 25;
				if (dww == 0)
				{
					x2 = Target.PosX - 25;
				}
				dxm.PosX = x2;
				dxm.PosY = Target.PosY;
				dxm.Direction = ((dww != 0) ? 0 : 2);
			}
			if (dwf == 37 && !bup(1))
			{
				dxm.PosX = dwb;
				dxm.PosY = dwc;
				dxm.Direction = dww;
			}
			if (Target != null && Target.HeightOffset > 0 && (dwf == 11 || dwf == 15 || dwf == 25 || dwf == 29))
			{
				if (IsActive && (dwf == 11 || dwf == 25))
				{
					Audio.PlaySound(14, Audio.Volume);
				}
				if (!bup(3))
				{
					if (dxm.HeightOffset > 0)
					{
						int num = 30;
						if (dxm.Direction == 0)
						{
							num = -30;
						}
						int x3 = dxm.PosX + num;
						int num2 = dxm.PosY - dxm.Facing2;
						int num3 = dxm.HeightOffset / 3;
						// Example: PosY 200, Facing2 10 and HeightOffset 60 give num2 190, num3 20
						// and an effect y of 160.
						int num4 = num2 - num3 * 2 + 10;
						Canvas.AddEffect(36, 0, x3, num4, dww, dxn);
					}
					int x4 = Target.PosX + MathUtil.tgi(15);
					// The effect y sits 10 above Target, minus a random amount below three
					// quarters of Target's HeightOffset.
					int y = Target.PosY - MathUtil.Next(0, Target.HeightOffset / 4 * 3) - 10;
					Canvas.AddEffect(4, 0, x4, y, dww, dxn);
					bup(5, 5, 10, true);
				}
			}
			if (dwf >= dwa)
			{
				if (!bup(1))
				{
					dxm.PosX = dwb;
					dxm.PosY = dwc;
					dxm.Direction = dww;
				}
				removeEff();
			}
		}

		private void RenderEffects()
		{
			int num;
			if (dwf == 1 && !bup(1))
			{
				num = 0;
				while (num < Canvas.Actors.Count())
				{
					Avatar avatar = (Avatar)Canvas.Actors.ItemAt(num);
					// The 60-unit radius is inclusive.
					if (avatar.Level2 == 0 && Avatar.DistanceBetween(avatar.PosX, avatar.PosY, dxm.PosX, dxm.PosY) <= 60)
					{
						dya(-1, avatar);
						Canvas.AddEffect(3, 0, avatar.PosX, avatar.PosY - avatar.HeightOffset / 2, dww, dxn);
					}
					num++;
				}
			}
			if (dwf >= dwa)
			{
				removeEff();
			}
		}
	}
}
