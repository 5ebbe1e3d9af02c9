/*
 * Shop screen code that builds an options dialog, picks the left command and a cursor overlay from
 * faq, and animates the shared static Cursor avatar on ticks in some shop states.
 */
namespace App.Rendering
{
	public class ShopMenu : ShopScreen
	{
		private void  ShowOptionsMenu()
		{
			EffectList Vector = new EffectList();
			
			// All four options pass 17, and differ only in label and third argument.
			Vector.Add(new Button(StringTable.Text297, 17, 9, this));
			Vector.Add(new Button(StringTable.Text301, 17, 12, this));
			Vector.Add(new Button(StringTable.Text298, 17, 10, this));
			Vector.Add(new Button(StringTable.Text300, 17, 13, this));
			
			Sea.dialogService.ShowMenu(Vector, 2, StringTable.Text022);
		}
		
		public static Button TitleButton;

		public static Button HelpButton;

		public static Button BackButton;

		public static Button NextButton;

		public static Button ConfirmButton;

		public static Button ResetButton;

		public static Button SkipButton;

		public static Button CloseButton;

		public static Button LeftButton;

		public static Button RightButton;

		public override void  paintItemCur(Canvas g, ItemData2 Item, int x, int y)
		{
			// The overlay is drawn only for the item matching fao on both ecy and ebi while faq is
			// 101. When fao is null, nothing is drawn.
			if (fao != null && Item.ecy == fao.ecy && Item.ebi == fao.ebi && faq == 101)
			{
				// Anchored right and bottom, so the image ends at (x, y).
				g.DrawImage(TerrainBuilder.vb, x, y, Canvas.Right | Canvas.Bottom);
			}
		}
		
		public override Button getCmdLeft()
		{
			// Only faq 6 and 111 supply a command. All other states get null.
			if (faq == 6)
				return LeftButton;
			if (faq == 111)
				return RightButton;
			return null;
		}
		
		public bool IsActive;
		
		private int[] faceIds
			;
		
		private short baseFaceId;
		
		private short faceStep;
		
		public static Avatar Cursor = new Avatar();
		
		public override void  updateInshop()
		{
			// The body runs only when faq is 103, 105, 112, 113 or 114.
			if (!(faq != 103 && faq != 105 && faq != 112 && faq != 113 && faq != 114))
			{
				if (Cursor == null)
					return ;
				
				// Mode2 flips every 100 counts of Sea.Tick; any value other than 1 becomes 1.
				if (Sea.Tick % 100 == 0)
				{
					if (Cursor.Mode2 == 1)
						Cursor.Mode2 = 0;
					else
						Cursor.Mode2 = 1;
				}

				if (faq == 103)
				{
					// Every 60 ticks the face cycles 772, 773, 774 by faceStep modulo 3. For
					// example, faceStep 4 gives 773.
					if (baseFaceId == 772)
					{
						if (Sea.Tick % 60 == 0)
						{
							Cursor.SetFaceId((short) (baseFaceId + faceStep % 3));
							Cursor.Phase5 = 0;
							faceStep = (short) (faceStep + 1);
						}
					}
				}
			}
		}
	}
}
