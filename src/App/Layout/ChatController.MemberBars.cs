namespace App.Layout
{
    public partial class ChatController : ViewBase, IInputHandler
    {
        private void DrawItem(
            Canvas a,
            bool b,
            Game c)
        {
            if (c != null)
            {
                int g, h, i, n, r;
                short amount;

                if (c.aer == Game.Instance().aer)
                {
                    // The local player scales from the view size, everyone else from aru and art.
                    // Multiplying before the integer division keeps precision, e.g. 50 * 100 / 200
                    // = 25. afn and afo must not be zero.
                    g = (ViewWidth * (App.Layout.ChatController.BaseWidth)) / c.afn;

                    h = (HeightUnits * (App.Layout.ChatController.BaseHeight)) / c.afo;

                    i = (c.afd * (App.Layout.ChatController.BaseWidth)) / c.afn;

                    n = (c.afc * (App.Layout.ChatController.BaseHeight)) / c.afo;
                }
                else
                {
                    g = (c.aru * (App.Layout.ChatController.BaseWidth)) / c.afn;

                    // art is used as a percentage, so h and n get the same length.
                    h = (c.art * (App.Layout.ChatController.BaseHeight)) / 100;
                    i = (c.afd * (App.Layout.ChatController.BaseWidth)) / c.afn;

                    n = (c.art * (App.Layout.ChatController.BaseHeight)) / 100;
                }

                amount = Game.Instance().amy;

                if (amount > 0)
                {
                    // Only amy is checked here, so amx must not be zero.
                    r = (Game.Instance().amw * (App.Layout.ChatController.PanelY2)) / Game.Instance().amx;

                    a.DrawImage(FrameSprite, 58, 29, 0);

                    a.SetClip(83, 31, r, 10);

                    a.DrawImage(IconSprite, 83, 31, 0);

                    // Each bar first sets a rectangle of its own size at the sprite's origin, and
                    // this full-size call resets it before the next bar.
                    a.SetClip(0, 0, Config.bxo, Config.bxp);
                    FontRenderer.dtw.DrawText(a, string.Concat(Game.Instance().amv, Localizer.prw(Localizer.mlg), Game.Instance().amw.ToString(), Localizer.prw(Localizer.lsu),
                                 Game.Instance().amx.ToString()), 115, 29, 2);
                }

                if (c.aer != Game.Instance().aer)
                {
                    a.SetClip(Canvas.GetWidth(CounterSprite) - 95, 0, 95, 100);
                }
                a.DrawImage(CounterSprite, 0, 0, 0);

                if (b)
                {
                    a.SetClip(83, 5, g, 10);
                }
                else
                {
                    // Mirrored bars keep their right end fixed and grow leftward, e.g. BaseWidth
                    // 100 and g 30 start at 83 + 70 = 153 and end at 183.
                    a.SetClip(83 + (App.Layout.ChatController.BaseWidth) - g, 5, g, 10);
                }

                a.DrawImage(BorderSprite, 83, 5, 0);

                a.SetClip(0, 0, Config.bxo, Config.bxp);

                if (b)
                {
                    a.SetClip(83, 5, i, 10);
                }
                else
                {
                    a.SetClip(83 + (App.Layout.ChatController.BaseWidth) - i, 5, i, 10);
                }

                a.DrawImage(Body, 83, 5, 0);

                a.SetClip(0, 0, Config.bxo, Config.bxp);

                if (b)
                {
                    a.SetClip(83, 20, h, 6);
                }
                else
                {
                    a.SetClip(83 + (App.Layout.ChatController.BaseHeight) - h, 20, h, 6);
                }

                a.DrawImage(MarkerSprite, 83, 20, 0);

                a.SetClip(0, 0, Config.bxo, Config.bxp);

                if (b)
                {
                    a.SetClip(83, 20, n, 6);
                }
                else
                {
                    a.SetClip(83 + (App.Layout.ChatController.BaseHeight) - n, 20, n, 6);
                }

                a.DrawImage(Footer, 83, 20, 0);

                a.SetClip(0, 0, Config.bxo, Config.bxp);

                // Blinks only while afc is zero: the remainder of bxi by ten shows the marker for
                // 6 to 9, so four of every ten values when bxi is non-negative.
                if (Game.Instance().afc == 0 && (Config.bxi % 10) > 5)
                {
                    a.SetClip(83, 20, 2, 6);

                    a.DrawImage(MarkerSprite, 83, 20, 0);

                    a.SetClip(0, 0, Config.bxo, Config.bxp);
                }
            }
        }

        public void OnHide()
        {
        }

        public void Initialize2()
        {
            spawnTicks = lastTicks = Clock.CurrentTimeMillis();

            this.initialIndex = 180;
        }

        private Game FindFirstActive()
        {
            int a = 0;
            Game b;

            for (a = 0; a < App.Layout.ChatController.Entities.Count(); )
            {
                b = (Game)App.Layout.ChatController.Entities.ItemAt(a);

                if (b.air != 0)
                {
                    return b;
                }

                a += 1;
            }

            return null;
        }

        private Game FindNextSelectable()
        {
            int a = 0;
            Game b;

            for (a = 0; a < App.Layout.ChatController.Entities.Count(); )
            {
                b = (Game)App.Layout.ChatController.Entities.ItemAt(a);

                // Returns the second active entry, compared by reference, or null when fewer than
                // two are active.
                if (b.air != 0 && (object)b != (object)this.FindFirstActive())
                {
                    return b;
                }

                a += 1;
            }

            return null;
        }

        public bool CanConfirm()
        {
            if (Geometry.rvc())
            {
                if (Game.Instance().air == 0)
                {
                    // With air at zero, confirming also needs gvn to equal 130 and two active
                    // entries.
                    return Geometry.gvn == 130 && this.FindFirstActive() != null && this.FindNextSelectable() != null;
                }

                return true;
            }

            return false;
        }

        public void DrawFrame(Canvas a)
        {
            if (isVisible)
            {
                a.Translate(-a.TranslateX, -a.TranslateY);

                a.FillRect(0, 0, Config.bxo, this.originX);

                a.SetColor(10275899);

                a.FillRect(0, this.originX - 1, Config.bxo, 1);

                a.FillRect(0, this.originY + 1, Config.bxo, 1);
            }
        }
    }
}
