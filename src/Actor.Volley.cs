/*
 * Two per-frame routines driven by the frame counter dwf. UpdateSprites advances each unit held in
 * Cooldown, retires units whose haf has reached hae, ramps dxm.Facing2 up and back down, and on
 * three set frames launches a unit aimed at Target. ClampViewport sets dxm.IsDead by frame range,
 * moves dxm beside Target and back to dwb/dwc, and adds hit effects on Target. Each routine calls
 * removeEff once dwf reaches dwa; UpdateSprites also waits until Cooldown is empty.
 */
namespace App.Rendering {

    public partial class Actor : ActorBase {

        private void UpdateSprites() {
            int i;
            // After a removal, i is decremented so the item that shifts into slot i is still
            // visited.
            for (i = 0; Cooldown.Count() > i;) {
                Unit unit = (Unit)Cooldown.ItemAt(i);
                unit.vds();
                // A unit retires once haf reaches hae, leaving an effect at its own hab/hac
                // position.
                if (unit.haf >= unit.hae) {
                    bup(5, 5, 10, -1 != 0);
                    Canvas.AddEffect((short)8, 0, unit.hab, unit.hac, dww, dxn);
                    Cooldown.Remove(unit);
                    i--;
                }
                i++;
            }
            // These three ranges form a ramp. For dwf 22 to 25, Facing2 is 10, 20, 30 and 40. It
            // holds at 40 through frame 35, then falls through 30, 20, 10 and 0 over frames 36 to
            // 39.
            if (dwf >= 22 && dwf <= 25 && !bup(1))
            {
                dxm.Facing2 = (dwf - 21) * 10;
            }
            if (dwf >= 26 && dwf <= 35 && !bup(1))
            {
                dxm.Facing2 = 40;
            }
            if (dwf >= 36 && dwf <= 39 && !bup(1))
            {
                dxm.Facing2 = (39 - dwf) * 10;
            }
            if (dwf == 10 || dwf == 20 || dwf == 34)
            {
                if (IsActive)
                {
                    Audio.PlaySound(6, Audio.Volume);
                }
                if (!bup(3))
                {
                    Unit spawned = new Unit(dwb, dwc);
                    int offsetX = Target.PosX - dwb;
                    // Aims at Target's mid-height, measured from a launch point lifted by Facing2.
                    int offsetY = Target.PosY - Target.HeightOffset / 2 - (dwc - dxm.Facing2);
                    spawned = dya(offsetX, offsetY, spawned, dwb, dwc - dxm.Facing2, Target.PosX, Target.PosY - Target.HeightOffset / 2);
                    spawned.hag = MathUtil.Next(4);
                    spawned.had = dww;
                    Cooldown.Count(spawned);
                }
            }
            if (dwf == 1 || dwf == 11 || dwf == 26)
            {
                Canvas.AddEffect((short)30, (int)0, dwb, dwc - dxm.Facing2, 250, dww, dxn);
            }
            // Ending needs both conditions, so the effect lasts until every launched unit has
            // retired.
            if (dwf >= dwa && Cooldown.Count() == 0)
            {
                if (!bup(1))
                {
                    dxm.Facing2 = 0;
                }
                removeEff();
            }
        }

        private void ClampViewport()
        {
            int posX;
            // IsDead is true on frames 0 to 4 and 11 to 15, and false on all other frames.
            if (dwf <= 4 || (dwf >= 11 && dwf <= 15))
            {
                if (!bup(1))
                {
                    dxm.IsDead = 1 != 0;
                }
            }
            else if (!bup(1))
            {
                dxm.IsDead = 0 != 0;
            }
            if (dwf == 2)
            {
                if (!bup(3))
                {
                    int targetX = Target.PosX;
                    posX = targetX;
                    // When dww is 0, dxm is placed 20 to the right of Target. Otherwise it is
                    // placed 20 to the left.
                    if (dww == 0)
                    {
                        posX = targetX + 20;
                    }
                    else
                    {
                        posX = targetX - 20;
                    }
                    dxm.PosX = posX;
                    dxm.PosY = Target.PosY;
                }
            }
            if (dwf == 12 && !bup(1))
            {
                dxm.PosX = dwb;
                dxm.PosY = dwc;
            }
            if (Target != null && Target.HeightOffset > 0 && (dwf == 6 || dwf == 9))
            {
                if (IsActive && dwf == 6)
                {
                    Audio.PlaySound(2, Audio.Volume);
                }
                if (!bup(2))
                {
                    // The vertical spread uses integer math. A HeightOffset of 40 gives 40/4*3 =
                    // 30.
                    Canvas.AddEffect((short)1, 0, Target.PosX + MathUtil.tgi(15), Target.PosY - MathUtil.Next(0, Target.HeightOffset / 4 * 3), dww, dxn);
                    Canvas.AddEffect((short)93, 2, Target.PosX + MathUtil.tgi(15), Target.PosY - MathUtil.Next(0, Target.HeightOffset / 4 * 3), dww, dxn);
                }
            }
            if (dwf >= dwa)
            {
                if (!bup(1))
                {
                    dxm.PosX = dwb;
                    dxm.PosY = dwc;
                }
                removeEff();
            }
        }

    }
}
