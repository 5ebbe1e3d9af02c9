namespace App.Rendering {
    public partial class GameScreen {
        public GameScreen() {
            rowHeight = 20;
            slideSpeed = 20;
            infoBounds = new LayoutBounds(contentX, contentY, contentWidth, contentHeight, 0, 0, 0, true);
            listBounds = new LayoutBounds(contentX, contentY, contentWidth, contentHeight, 0, 0, 0, true);
            infoCursor = new CursorRenderer();
            listCursor = new CursorRenderer();
        }

        // Sizes both scroll areas from what the pages hold now: the info page's two lines and the
        // list's rows below its top margin. The scroll bars sit right of the content.
        public override void RefreshContent() {
            infoBounds.scrollLimit = Sea.FontHeight * 2 + contentPadding * 2 - contentHeight;
            listBounds.scrollLimit = contentPadding / 2 + Sea.FontHeight * 3 / 2 + GameRegistry.items.Length * rowHeight + contentPadding - contentHeight;
            infoCursor.SetBounds(contentX + contentWidth + contentPadding, contentY + contentPadding / 2, contentHeight - contentPadding * 2, 8809550);
            listCursor.SetBounds(contentX + contentWidth + contentPadding, contentY + contentPadding / 2, contentHeight - contentPadding * 2, 8809550);
        }

        // The list sits one content width right of the info page, each name centred in its row.
        public void DrawItemList(Canvas g) {
            DrawRowHighlight(g);
            if (!isInitialized) {
                return;
            }
            int y = contentPadding / 2 + Sea.FontHeight * 3 / 2 + (rowHeight - Sea.FontHeight) / 2;
            for (int i = 0; i < GameRegistry.items.Length; i++) {
                Hasher.instance.DrawText(g, GameRegistry.items[i].name, contentWidth + contentPadding, y + i * rowHeight, 0);
            }
            if (Sea.input.HasFlag(1) && listBounds.scrollLimit > 0) {
                listCursor.ibd(g);
            }
        }

        // The info page shows the selected item's name and info text.
        public void DrawInfo(Canvas g) {
            if (!isInitialized || selectedIndex < 0 || selectedIndex >= GameRegistry.items.Length) {
                return;
            }
            ItemEntry item = GameRegistry.items[selectedIndex];
            TerrainBuilder.DrawLabel(g, item.name, contentPadding, contentPadding, 0, 6, 5);
            Hasher.instance.DrawText(g, item.info, contentPadding, contentPadding + Sea.FontHeight, 0);
            if (Sea.input.HasFlag(1) && infoBounds.scrollLimit > 0) {
                infoCursor.ibd(g);
            }
        }
    }
}
