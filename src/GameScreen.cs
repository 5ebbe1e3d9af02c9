/*
 * Draws and drives a two-tab screen: tab 0 shows scrollable info content and tab 1 shows a
 * selectable item list. update advances the active tab's scroll bounds and cursor, counts down a
 * delay timer and animates a horizontal slide between tabs. updatekey turns key presses into
 * scrolling, selection or tab switches, each of which sets slideTarget, slideSpeed and slideOffset
 * and calls RefreshContent. paint draws the header tabs, then clips and translates the canvas by
 * slideOffset and the active tab's scroll before drawing content. LoadItems swaps
 * GameRegistry.items, whose length bounds the list selection.
 */
namespace App.Rendering {
    public partial class GameScreen : ShopView {
        ///////////////////////////////////////////////////////////////////////////
        //constructors/destructors
        ///////////////////////////////////////////////////////////////////////////
        static GameScreen() {
            // Runs before any LoadItems call, so the flag starts true.
            isInitialized = true;
        }

        public override void paint(Canvas g) {
            
            g.SetColor(14203529);
            var a = 0;
            // The active tab is highlighted only while input flag 1 is set; otherwise both labels
            // are drawn plain and a stays 0.
            if (Sea.input.HasFlag(1)) {
                if (currentTab == 1) {
                    // The header centre is headerX + 22 + (headerWidth - 22) / 2, and the box ends
                    // at that centre. With headerWidth 122 the centre is headerX + 72, the width
                    // is 122 / 4 * 3 / 2 = 45 after integer truncation, and the left edge is
                    // headerX + 27.
                    g.FillRoundRect(ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2 - ShopView.headerWidth / 4 * 3 / 2,
                        ShopView.headerY + 7, ShopView.headerWidth / 4 * 3 / 2, 16, 4, 4);
                    // a tells DrawTabs which tab to mark: 2 for tab 1, 1 for tab 0, 0 when nothing
                    // is highlighted.
                    a = 2;
                    // The selected tab's label goes through DrawLabel with the extra 6, 5
                    // arguments, and the other label goes through the plain DrawText. Labels sit
                    // 15 pixels either side of the header centre.
                    TerrainBuilder.DrawLabel(g, StringTable.Text179, ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2 + 15,
                        ShopView.headerY + 9, 0, 6, 5);
                    Hasher.instance.DrawText(g, StringTable.Text034, ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2 - 15,
                        ShopView.headerY + 9, 1);
                }
                else if (currentTab == 0) {
                    g.FillRoundRect(ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2 - ShopView.headerWidth / 4 * 3 / 2,
                        ShopView.headerY + 7, ShopView.headerWidth / 4 * 3 / 2, 16, 4, 4);
                    a = 1;
                    Hasher.instance.DrawText(g, StringTable.Text179, ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2 + 15,
                        ShopView.headerY + 9, 0);
                    TerrainBuilder.DrawLabel(g, StringTable.Text034, ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2 - 15,
                        ShopView.headerY + 9, 1, 6, 5);
                }
            }
            else {
                Hasher.instance.DrawText(g, StringTable.Text179, ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2 + 15,
                    ShopView.headerY + 9, 0);
                Hasher.instance.DrawText(g, StringTable.Text034, ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2 - 15,
                    ShopView.headerY + 9, 1);
            }
            TerrainBuilder.renderer.DrawTabs(a, ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2,
                ShopView.headerY + 9 + 6, 0, 3, g);

            //draw arrow
            if (GameRegistry.pendingCount > 0 && Sea.tick % 10 < 8) {
                // While items are pending, the arrow blinks: it shows on 8 of every 10 ticks.
                g.DrawGlyph(Assets.arrowGlyph, ShopView.headerX + 22 + (ShopView.headerWidth - 22) / 2 + 9, 
                    ShopView.headerY + 9, 3);
            }

            Sea.ResetClip(g);
            TerrainBuilder.EmitGlyphs(g, contentX, contentY, contentWidth, contentHeight - contentPadding, 0, 4);

            // The clip is one pixel wider on each side and contentHeight - contentPadding - 2
            // tall, which keeps content off the padded bottom.
            g.ClipRect(contentX - 1, contentY + 1, contentWidth + 2, contentHeight - 1 - contentPadding - 1);

            // Save and Restore bracket the clip and the translations, so header drawing on later
            // frames is unaffected.
            g.Save();
            g.SetClip(contentX - 1, contentY + 1, contentWidth + 2, contentHeight - 1 - contentPadding - 1);
            g.Translate(contentX, contentY);
            
            if (currentTab == 1) {
                // Content is shifted left by the slide position and up by the list's scroll.
                g.Translate(-slideOffset, -listBounds.scrollY);
                this.DrawItemList(g);
            } else if (currentTab == 0) {
                g.Translate(-slideOffset, -infoBounds.scrollY);
                this.DrawInfo(g);
            }
            
            Canvas.ResetTranslate(g);
            g.Restore();
        }

#pragma warning disable
        /// <summary>
        /// Draws a one-pixel rectangle outline around the selected row, with its x coordinates
        /// starting at contentWidth. With contentPadding 8, FontHeight 12, rowHeight 20 and
        /// selectedIndex 2, b is 4 + 18 = 22 and the row's top is 62.
        /// </summary>
        public void DrawRowHighlight(Canvas a){
            int b = contentPadding / 2 + Sea.FontHeight * 3 / 2;
            int c = contentWidth;
            a.SetColor(16446420);
            a.FillRect(c + contentPadding / 2, b + selectedIndex * rowHeight, 1, rowHeight);
            a.FillRect(c + contentWidth - contentPadding / 2 - 1, b + selectedIndex * rowHeight, 1, rowHeight);
            a.FillRect(c + contentPadding / 2 + 1, b + selectedIndex * rowHeight - 1, contentWidth - contentPadding - 1, 1);
            a.FillRect(c + contentPadding / 2 + 1, b + selectedIndex * rowHeight + rowHeight, contentWidth - contentPadding - 1, 1);
        }
#pragma warning restore
        
        ///////////////////////////////////////////////////////////////////////////
        //methods
        ///////////////////////////////////////////////////////////////////////////
        public override void update() {
            // Only the visible tab's scroll bounds and cursor advance.
            if (currentTab == 0) {
                infoBounds.Update();
                infoCursor.Update(infoBounds.scrollY, infoBounds.scrollLimit);
            }
            else if (currentTab == 1) {
                listBounds.Update();
                listCursor.Update(listBounds.scrollY, listBounds.scrollLimit);
            }
            if (delayTimer > 0) {
                delayTimer -= 1;
            }
            // The slide accelerates: starting from offset 0 and speed 20, the offsets run 20, 50,
            // 90 and so on until clamped to the target. Tab 1 moves up toward slideTarget and tab
            // 0 moves down toward it.
            if (slideOffset < slideTarget && currentTab == 1) {
                slideOffset += slideSpeed;
                slideSpeed += 10;
                if (slideOffset > slideTarget) {
                    slideOffset = slideTarget;
                }
            }
            else if (slideOffset > slideTarget && currentTab == 0) {
                slideOffset -= slideSpeed;
                slideSpeed += 10;
                if (slideOffset < slideTarget) {
                    slideOffset = slideTarget;
                }
            }
        }

        public override void updatekey() {
            if (currentTab == 0) {
                // Keys 1 and 3 step from targetY rather than the current scroll, so repeated
                // presses add up before the animation settles.
                if (Sea.IsKeyPressed(1)) {
                    // Releasing the key makes each press act once.
                    Sea.ReleaseKey(1);
                    infoBounds.ScrollTo(infoBounds.targetY - ShopView.scrollStep);
                    infoScroll = infoBounds.targetY;
                } 
                else if (Sea.IsKeyPressed(3)) {
                    infoBounds.ScrollTo(infoBounds.targetY + ShopView.scrollStep);
                    infoScroll = infoBounds.targetY;
                    Sea.ReleaseKey(3);
                } 
                else if (Sea.IsKeyPressed(0)) {
                    // Key 0 on the info tab is passed on to the input handler.
                    Sea.input.Dispatch(0);
                    Sea.ReleaseKey(0);
                } 
                else if (Sea.IsKeyPressed(2)) {
                    Sea.ReleaseKey(2);
                    currentTab = 1;
                    // The list slides in from offset 0 up to contentWidth.
                    slideTarget = contentWidth;
                    slideSpeed = 20;
                    slideOffset = 0;
                    this.RefreshContent();
                }
            }
            else if (currentTab == 1){
                var b = false;
                if (Sea.IsKeyPressed(1)) {
                    Sea.ReleaseKey(1);
                    selectedIndex -= 1;
                    b = true;
                } else if (Sea.IsKeyPressed(3)) {
                    Sea.ReleaseKey(3);
                    selectedIndex += 1;
                    b = true;
                } else if (Sea.IsKeyPressed(0)) {
                    Sea.ReleaseKey(0);
                    // Returning to info reverses the slide, from contentWidth down to 0.
                    slideTarget = 0;
                    slideSpeed = 20;
                    slideOffset = contentWidth;
                    currentTab = 0;
                    this.RefreshContent();
                }
                if (b) {
                    // The selection is kept within 0 and the last item index by Wrap.
                    selectedIndex = TerrainBuilder.Wrap(selectedIndex, GameRegistry.items.Length - 1, true);
                    if (Sea.IsTouchInput()){
                        // On touch input, the list scrolls to centre the selected row: with
                        // selectedIndex 4, rowHeight 20 and contentHeight 200 the target is 100 -
                        // 100 = 0.
                        listBounds.ScrollTo((selectedIndex + 1) * rowHeight - contentHeight / 2);
                    }
                }
            }
            // The base handler and then the PC handler run after the tab-specific keys on every
            // call.
            base.updatekey();

            updatekeyPC();
        }

        ///////////////////////////////////////////////////////////////////////////
        //fields
        ///////////////////////////////////////////////////////////////////////////
        private Button childEntity;
        private HudLayer hudLayer;
        private LayoutBounds infoBounds;
        private LayoutBounds listBounds;
        /// <summary>
        /// Holds the info tab's last scroll target, taken from infoBounds.targetY after each step.
        /// </summary>
        private int infoScroll;
        private int listScroll;
        private CursorRenderer infoCursor;
        private CursorRenderer listCursor;
        public const int ModeActive = 1;
        public const int ModeInactive = 0;
        /// <summary>
        /// slideOffset is moved toward slideTarget by slideSpeed, which grows by 10 per frame.
        /// </summary>
        private int slideTarget;
        private int slideOffset;
        private int slideSpeed;
        private int rowHeight;
        private int delayTimer;
        private int[] rowOffsets;
        public static bool isInitialized;
        ///////////////////////////////////////////////////////////////////////////
        //methods
        ///////////////////////////////////////////////////////////////////////////
        public static void LoadItems(ItemEntry[] a)
        {
            // The flag is false only while items are being replaced.
            isInitialized = false;
            GameRegistry.items = a;
            isInitialized = true;
        }
        
        /// <summary>
        /// Toggles the tab but always sets up the slide from 0 toward contentWidth. In update, that
        /// motion advances only while the tab is 1.
        /// </summary>
        public override void updateChangeTabInfo() {
            if (currentTab == 0) {
                this.currentTab = 1;
            }
            else {
                this.currentTab = 0;
            }
            slideTarget = contentWidth;
            slideSpeed = 20;
            slideOffset = 0;
            this.RefreshContent();
        }
    }
}
