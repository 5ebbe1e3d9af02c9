/*
 * Per-call effect routines for a partial Actor. Each private method compares the inherited dwf
 * against fixed values and against dwa, adds visuals through Canvas.AddEffect at points taken from
 * Player, Target or dwb/dwc, and calls removeEff once dwf reaches dwa. Several also change Player
 * state such as IsDead, PathLength and eno, or move Player beside Target. savedX and savedY carry
 * Player's position between separate calls of SyncBodies, and of ApplyFlip, on different dwf
 * values.
 */
namespace App.Rendering
{
    public partial class Actor : ActorBase
    {
        public Avatar Target;
        public EffectList Cooldown;
        /// <summary>
        /// Written when dwf is 2 in SyncBodies or ApplyFlip; only SyncBodies writes them back to
        /// Player, when dwf is 11.
        /// </summary>
        private int savedX;
        private int savedY;
        public int[] Samples;
        public int Speed;
        public int Phase;
        public int Drift;

        /// <summary>
        /// Speed rises by one on every call, so the ring of effects spreads outward. For example,
        /// if tgc returns 512 and Speed is 10, f = 2*512*10/1024 + dwb = dwb + 10, so horizontal
        /// spread is twice the vertical.
        /// </summary>
        private void MoveAndWrap()
        {
            Speed += 1;
            Drift += 1;
            // Drift is incremented before the test, so effects are added on every second call.
            if (Drift % 2 == 0)
            {
                for (int j = 0; j < Samples.Length; j++)
                {
                    int f = (2 * (MathUtil.tgc(Samples[j]) * Speed)) / 1024 + dwb;
                    int g = (MathUtil.ash(Samples[j]) * Speed) / 1024 + dwc;
                    Canvas.AddEffect((short)166, 0, f, g, dww, dxn);
                    Samples[j] += 15;
                    // A sample that reaches 360 gets +15 each later pass and is pulled back, so it
                    // stays at 360.
                    if (Samples[j] > 360)
                    {
                        Samples[j] = 360;
                    }
                }
            }
            Phase += 1;
            // removeEff runs on every call where Phase becomes a multiple of 5, such as the fifth
            // call when Phase starts at 0.
            if (Phase % 5 == 0)
            {
                removeEff();
            }
        }

        private void DrawHud()
        {
            if (dwf == 3 && !this.bup(1))
            {
                // The effect sits 20 units to one side of dwb; dww of 0 flips it to the other
                // side.
                int b = 20;
                if (dww == 0)
                {
                    b = -20;
                }
                int o = dwb + b;
                int p = Player.PosY - (Player.HeightOffset / 2);
                Canvas.AddEffect((short)72, 2, o, p, dww, dxn);
            }
            if (dwf >= dwa)
            {
                if (!this.bup(1))
                {
                    Player.eno = true;
                }
                int s = dwd;
                // tgi(15) adds separate jitter on each axis.
                int t = MathUtil.tgi(15);
                int w = dwe;
                int x = MathUtil.tgi(15);
                Canvas.AddEffect((short)1, 0, s + t, w + x, dww, dxn);
                removeEff();
            }
        }

        private void UpdateTarget()
        {
            if (dwf == 5 && !this.bup(2))
            {
                int h = Target.PosX;
                int i = Target.PosY - (Target.HeightOffset / 2);
                Canvas.AddEffect((short)57, 0, h, i, dww, dxn);
                dya(1, Target);
            }
            if (dwf == 8)
            {
                dwj = 0;
            }
            if (dwf >= dwa)
            {
                removeEff();
            }
        }

        private void ResolveCollision()
        {
            if (!this.bup(1))
            {
                // PathLength is nonzero only for dwf 4 to 10 inclusive. For example, dwi 3 and dwq
                // -1 give -3.
                bool g = dwf >= 4 && dwf <= 10;
                if (g)
                {
                    Player.PathLength = dwi * dwq;
                }
                else
                {
                    Player.PathLength = 0;
                }
            }
            if (dwf >= dwa)
            {
                if (!this.bup(2))
                {
                    int r = Target.PosX;
                    // Facing2 and half of HeightOffset are both subtracted from Target.PosY.
                    int s = Target.PosY - Target.Facing2;
                    int t = Target.HeightOffset;
                    Canvas.AddEffect((short)10, 0, r, s - (t / 2), dww, dxn);
                }
                removeEff();
            }
        }

        private void SyncBodies()
        {
            // IsDead is true for dwf 0 to 3 and 9 to 12, and false otherwise.
            bool b = dwf < 4 || (dwf >= 9 && dwf < 13);
            if (b)
            {
                Player.IsDead = true;
            }
            else
            {
                Player.IsDead = false;
            }
            if (dwf == 2 && !this.bup(3))
            {
                savedX = Player.PosX;
                savedY = Player.PosY;
                // Player is placed dwq*30 units from Target horizontally. dwb and dwc are updated
                // so later effects start from the new spot.
                Player.PosX = Target.PosX - dwq * 30;
                Player.PosY = Target.PosY;
                dwb = Player.PosX;
                dwc = Player.PosY;
            }
            if (dwf == 11 && !this.bup(3))
            {
                Player.PosX = savedX;
                Player.PosY = savedY;
                dwb = Player.PosX;
                dwc = Player.PosY;
            }
            if (dwf == 7)
            {
                int l = Target.PosX + MathUtil.tgi(15);
                int g = Target.PosY - (Target.HeightOffset / 2) - 10;
                Canvas.AddEffect((short)123, 1, l, g + MathUtil.tgi(15), dww, dxn);
                dya(2, Target);
            }
            if (dwf >= dwa)
            {
                removeEff();
            }
        }

        private void ApplyFlip()
        {
            // Unlike SyncBodies, IsDead here is true only while dwf is below 4.
            if (dwf < 4)
            {
                Player.IsDead = true;
            }
            else
            {
                Player.IsDead = false;
            }
            if (dwf == 2 && !this.bup(3))
            {
                savedX = Player.PosX;
                savedY = Player.PosY;
                // The position is saved even when the move is skipped. The effect below then uses
                // the old dwb/dwc.
                if (!this.bup(2))
                {
                    Player.PosX = Target.PosX - dwq * 30;
                    Player.PosY = Target.PosY;
                    dwb = Player.PosX;
                    dwc = Player.PosY;
                }
                int o = dwb;
                int p = dwc - (Player.HeightOffset / 2) - 10;
                Canvas.AddEffect((short)30, 0, o, p, 140, dww, dxn);
            }
            if (dwf == 14)
            {
                int j = Target.PosX + MathUtil.tgi(15);
                int k = Target.PosY - (Target.HeightOffset / 2) - 15;
                Canvas.AddEffect((short)123, 0, j, k + MathUtil.tgi(15), dww, dxn);
                dya(2, Target);
            }
            if (dwf >= dwa)
            {
                removeEff();
            }
        }

        private void UpdateTimers()
        {
            // After RemoveAt, j is stepped back so the item that shifts into slot j is not
            // skipped.
            for (int j = 0; j < Cooldown.Count(); j++)
            {
                Countdown h = (Countdown)Cooldown.ItemAt(j);
                h.gzk += 1;
                if (h.gzk >= h.gzl)
                {
                    Cooldown.RemoveAt(j);
                    j -= 1;
                }
            }
            // While dwf is below dwa, each call queues one Countdown at dwb/dwc with gzl 5.
            if (dwf < dwa)
            {
                Countdown f = new Countdown(dwb, dwc);
                f.gzl = 5;
                Cooldown.Count(f);
            }
            if (dwf == dwa)
            {
                Canvas.AddEffect((short)25, 4, dwd, dwe, dww, dxn);
            }
            // After dwa, removal waits until every queued Countdown has expired.
            if (dwf >= dwa && Cooldown.Count() == 0)
            {
                removeEff();
            }
        }

        public void OnLoaded()
        {
        }
    }
}
