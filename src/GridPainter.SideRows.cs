using UnityEngine;
namespace App.Rendering {
	public partial class GridPainter {
		public void PaintRows ( global::Canvas canvas ) {
			int rowHeight , leftX , rightX , topY , index ;
			Avatar avatar ;
			rowHeight = 30 ;
			leftX = 20 ;
			rightX = GridMetrics.frp - 20 ;
			topY = 15 ;
			for ( index = 0 ; index < Canvas.Actors.Count ( ) ; index += 1 ) {
				// Entries that are not Avatar throw InvalidCastException; emp values other than 1
				// or 2 draw nothing.
				avatar = (Avatar) Canvas.Actors.ItemAt ( index ) ;
				if ( avatar.emp == 1 ) {
					// Rows sit at topY + emq * rowHeight; for emq 2 that is 75, so this bar goes
					// at 67 and the next at 78.
					LayoutLine ( canvas , 1 , avatar.BaseSpeed , avatar.Phase2 , leftX + 7 , topY + avatar.emq * rowHeight - 8 , 0 , 9 , 66 , 0 , false , avatar.CurSpeed , false , 0 ) ;
					LayoutLine ( canvas , 2 , avatar.ekb , avatar.ekd , leftX + 7 , topY + avatar.emq * rowHeight + 7 - 4 , 0 , 9 , 66 , 0 , false , 0 , false , 0 ) ;
					// The icon renderer is created lazily, and the frame that creates it draws no
					// icon, since drawing happens only in the else branch.
					if ( TerrainBuilder.xj == null ) {
						TerrainBuilder.xj = new Renderer ( Glyph.Load ( TextTable.tce ( TextTable.pem ) ) , 26 , 26 ) ;
					} else {
						TerrainBuilder.xj.bwl ( 0 , leftX - 2 , topY + avatar.emq * rowHeight + 2 , 0 , 3 , canvas ) ;
					}
					avatar.paintHead ( canvas , leftX - 2 , topY + avatar.emq * rowHeight - 2 , 2 ) ;
					Hasher.flt.DrawText ( canvas , string.Concat ( string.Empty , avatar.Limit.ToString ( ) ) , leftX + 6 , topY + avatar.emq * rowHeight + 2 , 2 ) ;
				} else if ( avatar.emp == 2 ) {
					// The 66-wide bars start at rightX - 73 so they end 7 pixels before rightX.
					LayoutLine ( canvas , 1 , avatar.BaseSpeed , avatar.Phase2 , rightX - 7 - 66 , topY + avatar.emq * rowHeight - 8 , 0 , 9 , 66 , 0 , true , avatar.CurSpeed , false , 0 ) ;
					LayoutLine ( canvas , 2 , avatar.ekb , avatar.ekd , rightX - 7 - 66 , topY + avatar.emq * rowHeight + 7 - 4 , 0 , 9 , 66 , 0 , true , 0 , false , 0 ) ;
					if ( TerrainBuilder.xj == null ) {
						TerrainBuilder.xj = new Renderer ( Glyph.Load ( TextTable.tce ( TextTable.pem ) ) , 26 , 26 ) ;
					} else {
						TerrainBuilder.xj.bwl ( 0 , rightX + 2 , topY + avatar.emq * rowHeight + 2 , 0 , 3 , canvas ) ;
					}
					avatar.paintHead ( canvas , rightX + 2 , topY + avatar.emq * rowHeight - 2 , 0 ) ;
					Hasher.flt.DrawText ( canvas , string.Concat ( string.Empty , avatar.Limit.ToString ( ) ) , rightX - 6 , topY + avatar.emq * rowHeight + 2 , 2 ) ;
				}
			}
		}
	}
}
