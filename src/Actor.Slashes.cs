/*
 * Two draw methods queue Canvas effects according to the current value of dwf, using the shared
 * fields dww, dxn, dxm and Target for position and direction. Each can play a sound when the actor
 * is active. Each ends by queuing effect 1 and calling removeEff once dwf reaches dwa and Cooldown
 * is empty.
 */
namespace App.Rendering
{
	public partial class Actor : ActorBase
	{
		public void DrawPrimary()
		{
			if (dwf == 1 && !bup(1))
			{
				Canvas.AddEffect(30, 0, dxm.PosX, dxm.PosY - dxm.HeightOffset / 2, 300, dww, dxn);
			}
			switch (dwf)
			{
				case 11:
				{
					if (this.IsActive)
					{
						Audio.PlaySound(12, Audio.Volume);
					}
					// eft is the x offset of the second effect 16 from dwb: 20 by default, -20
					// when dww is 0. For example, dwb = 100 and dww = 0 places it at 80.
					int eft = 0x14;
					switch (dww)
					{
						case 0:
							eft = -0x14;
							break;
					}
					if (this.bup(1) == false)
					{
						Canvas.AddEffect(0x10, 0, dwb, dxm.PosY - dxm.HeightOffset / 2 - 10, dww, dxn);
						Canvas.AddEffect(0x10, 1, dwb + eft, dxm.PosY - dxm.HeightOffset / 2 - 10, dww, dxn);
					}
					break;
				}
			}
			if (this.bup(3) == false && dwf == 12)
			{
				sbyte ehs = 0;
				// ehs stays 0 unless dxm is left of Target, in which case it becomes 2 and is
				// passed to effect 27.
				if (dxm.PosX < this.Target.PosX)
				{
					ehs = 2;
				}
				// ekq moves effect 27 by 18 along x, and the sign flips to -18 when dww is 0.
				sbyte ekq = 18;
				switch (dww)
				{
					case 0:
						ekq = -18;
						break;
				}
				sbyte enr = 0;
				Canvas.AddEffect(27, enr, dxm.PosX + ekq, dxm.PosY - dxm.Facing2 - dxm.HeightOffset / 2, Target.Facing, Target.Level2, ehs, dxn);
			}
			// Removal needs both conditions: dwf at or past dwa and Cooldown.Count() returning 0. If
			// Count() is nonzero, nothing is removed on this call.
			if (this.dwf >= this.dwa)
			{
				if (this.Cooldown.Count() == 0)
				{
					Canvas.AddEffect(1, 0, dwd, dwe, dww, dxn);
					this.removeEff();
				}
			}
		}

		public void DrawSecondary()
		{
			if (dwf == 7 && !this.bup(1))
			{
				Canvas.AddEffect(30, 0, dxm.PosX, dxm.PosY - dxm.HeightOffset, 250, dww, dxn);
			}
			switch (dwf)
			{
				// Cases 4 and 16 share one block, so the sound and the effect pair fire at either
				// value.
				case 4:
				case 16:
				{
					if (this.IsActive)
					{
						Audio.PlaySound(12, Audio.Volume);
					}
					if (this.bup(1) == false)
					{
						int eft = 0x14;
						switch (dww)
						{
							case 0:
								eft = -0x14;
								break;
						}
						if (this.bup(1) == false)
						{
							Canvas.AddEffect(0x10, 0, dwb, dxm.PosY - dxm.HeightOffset / 2 - 10, dww, dxn);
							Canvas.AddEffect(0x10, 1, dwb + eft, dxm.PosY - dxm.HeightOffset / 2 - 10, dww, dxn);
						}
					}
					break;
				}
			}
			if (this.bup(3) == false && (dwf == 5 || dwf == 17))
			{
				sbyte ehs = 0;
				if (dxm.PosX < this.Target.PosX)
				{
					ehs = 2;
				}
				sbyte ekq = 18;
				switch (dww)
				{
					case 0:
						ekq = -18;
						break;
				}
				// This passes 1 where DrawPrimary passes 0 for effect 27.
				sbyte enr = 1;
				Canvas.AddEffect(27, enr, dxm.PosX + ekq, dxm.PosY - dxm.Facing2 - dxm.HeightOffset / 2, this.Target.Facing, Target.Level2, ehs, dxn);
			}
			// The removal condition is the same as in DrawPrimary.
			if (dwf >= dwa)
			{
				if (this.Cooldown.Count() == 0)
				{
					Canvas.AddEffect(1, 0, dwd, dwe, dww, dxn);
					this.removeEff();
				}
			}
		}
	}
}
