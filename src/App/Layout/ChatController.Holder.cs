using System;
using System.IO;
using System.Threading;

namespace App.Layout
{
	public partial class ChatController : ViewBase, IInputHandler
	{
		private sealed partial class Holder
		{
			/// <summary>
			/// Blocks the calling thread for at least five seconds because of its sleeps.
			/// </summary>
			internal void LoadInfoRecords()
			{
				long aho;
				string[] array;
				int num;
				string[] array2;
				Thread.Sleep(2000);
				try
				{
					// Entries are comma-separated, each three slash-separated integers; a
					// malformed entry throws and stops the whole list.
					array = File.ReadAllText("DragonBoy166_Data\\Info\\info" + InfoHelpers.td.ToString()).Split(new char[1]
					{
						','
					});
					for (num = 0; num < array.Length; num++)
					{
						string text = array[num];
						char[] separator = new char[1]
						{
							'/'
						};
						array2 = text.Split(separator);
						if (InfoHelpers.pve(int.Parse(array2[0])))
						{
							PacketWriter.Instance().SendTrade(2, -1, (sbyte)InfoHelpers.IndexOf(int.Parse(array2[0]), int.Parse(array2[1]), int.Parse(array2[2])), InfoHelpers.CountOf(int.Parse(array2[0])));
						}
						Thread.Sleep(5);
					}
				}
				catch (Exception ex)
				{
					PacketWriter.Instance().SendTrade(3, -1, -1, -1);
					Config.byc.rdo();
					ChatController.Hud.Add(ex.Message, 0);
				}
				aho = Game.Instance().Gold;
				if (aho > 899000000)
				{
					aho = 899000000;
				}
				// Example: 1,000,000,000 gold is capped to 899,000,000, then 898,850,000 is
				// offered.
				aho -= 150000;
				if (aho < 0)
				{
					aho = 0;
				}
				PacketWriter.Instance().SendTrade(2, -1, -1, (int)aho);
				PacketWriter.Instance().SendTrade(5, -1, -1, -1);
				Thread.Sleep(3000);
				PacketWriter.Instance().SendTrade(7, -1, -1, -1);
			}
		}
	}
}
