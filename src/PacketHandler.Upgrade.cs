/*
 * Reads a one-byte command from the packet stream and, depending on it, shows a message or price
 * dialog or updates the shared InventoryPanel instance held in InventoryPanel.hzn and the static
 * slot array InventoryPanel.hyy. Commands 4, 5, 6 and 14 fill numbered slots of hyy from items
 * found through ItemData2.eed or templates found through ItemData2.edc.gdb. Commands 5, 6 and 14
 * then call getMenuActionItem on the panel. Any exception thrown while reading or handling is
 * caught and ignored, so a short or malformed packet leaves whatever state was set before the
 * failure.
 */
using System;
using UnityEngine; 


namespace App.Rendering
{
  public partial class PacketHandler : TerrainBuilder
  {
    public void Dispatch(PacketReader reader)
    {
      try
      {          
        // Every case reads its own fields after this byte in a fixed order, so the reads in each
        // case must match the sender's layout exactly.
        sbyte command = reader.Stream().ReadSByte();
        // Command 7 builds a fresh panel itself; every other command may write to hzn, so the
        // panel is created here if missing before the switch runs.
        if (command != 7 && InventoryPanel.hzn == null)
        {
          InventoryPanel.hzn = new InventoryPanel(15, -1);
        }
        switch (command)
        {
          case 0:
            {
              string message = reader.Stream().ReadUTF();
              Sea.ShowMessage(message);
              break;
            }
          case 1:
            {
              string title = reader.Stream().ReadUTF();
              // The first price is read as an int and the second as a short, and the short after
              // them is kept in the static LastReadValue.
              int firstPrice = reader.Stream().ReadInt();
              short secondPrice = reader.Stream().ReadShort();
              PacketHandler.LastReadValue = reader.Stream().ReadShort();
              EffectList buttons = new EffectList();
              // A price of zero or less adds no button, so the dialog can end up with only the
              // close button. For example, prices 500 and 0 give a "500" button and the close
              // button.
              if (firstPrice > 0)
              {
                Button firstButton = new Button(string.Concat(firstPrice), 12, 1, this);
                firstButton.cri(TerrainBuilder.xs, 1, 0, 0);
                buttons.Add(firstButton);
              }
              if (secondPrice > 0)
              {
                Button secondButton = new Button(string.Concat(secondPrice), 12, 2, this);
                secondButton.cri(TerrainBuilder.xs, 1, 1, 0);
                buttons.Add(secondButton);
              }
              Button closeButton = new Button(StringTable.Text005, 1, 0, this);
              buttons.Add(closeButton);
              Sea.ShowDialog(title, buttons, false);
              break;
            }
          case 2:
            {
              string statusText = reader.Stream().ReadUTF();
              // Commands 2 and 3 store the same kind of text in hzc and differ only in the hzd
              // value, 1 or 2.
              InventoryPanel.hzn.hzc = statusText;
              InventoryPanel.hzn.hzd = 1;
              break;
            }
          case 3:
            {
              string statusText = reader.Stream().ReadUTF();
              InventoryPanel.hzn.hzc = statusText;
              InventoryPanel.hzn.hzd = 2;
              break;
            }
          case 4:
            {
              short itemIndex = reader.Stream().ReadShort();
              // If the lookup returns null, slot 0 keeps its previous contents, but the four
              // shorts that follow are still read, so later reads stay aligned.
              ItemData2 sourceItem = ItemData2.eed(3, itemIndex, GameRegistry.guc);
              if (sourceItem != null)
              {
                ItemData2 slotItem = new ItemData2(3, sourceItem.ebi, sourceItem.ebj, 1, sourceItem.ecx, sourceItem.ebw);
                InventoryPanel.hyy[0] = slotItem;
              }
              short firstTemplateId = reader.Stream().ReadShort();
              short firstAmount = reader.Stream().ReadShort();
              // The template id is used as a string key, so id 42 is looked up as "42"; a missing
              // template leaves slot 4 unchanged.
              ItemTemplate firstTemplate = (ItemTemplate)ItemData2.edc.gdb(string.Concat("", firstTemplateId));
              if (firstTemplate != null)
              {
                ItemData2 firstMaterial = new ItemData2(7, firstTemplate.ebj, firstTemplateId);
                firstMaterial.ebm = firstAmount;
                InventoryPanel.hyy[4] = firstMaterial;
              }
              short secondTemplateId = reader.Stream().ReadShort();
              short secondAmount = reader.Stream().ReadShort();
              ItemTemplate secondTemplate = (ItemTemplate)ItemData2.edc.gdb(string.Concat("", secondTemplateId));
              if (secondTemplate != null)
              {
                ItemData2 secondMaterial = new ItemData2(7, secondTemplate.ebj, secondTemplateId);
                secondMaterial.ebm = secondAmount;
                InventoryPanel.hyy[5] = secondMaterial;
              }
              break;
            }
          case 5:
            {
              sbyte flag = reader.Stream().ReadSByte();
              short itemIndex = reader.Stream().ReadShort();
              // A flag of 0 clears slot 1 and sets hzw to 1. Otherwise hzw becomes 10 when ebv is
              // 4 and 20 when ebv is 2, and keeps its old value for any other ebv or when the item
              // is not found.
              if (flag == 0)
              {
                InventoryPanel.hyy[1] = null;
                InventoryPanel.hzw = 1;
              }
              else
              {
                ItemData2 sourceItem = ItemData2.eed(7, itemIndex, GameRegistry.guc);
                if (sourceItem != null)
                {
                  if (sourceItem.ebv == 4)
                  {
                    InventoryPanel.hzw = 10;
                  }
                  else if (sourceItem.ebv == 2)
                  {
                    InventoryPanel.hzw = 20;
                  }
                  ItemData2 slotItem = new ItemData2(7, sourceItem.ebi, sourceItem.ebj, 1, sourceItem.ecx, sourceItem.ebw);
                  InventoryPanel.hyy[1] = slotItem;
                }
              }
              InventoryPanel.hzn.getMenuActionItem();
              break;
            }
          case 6:
            {
              sbyte flag = reader.Stream().ReadSByte();
              short itemIndex = reader.Stream().ReadShort();
              // The amount byte is read even when the flag is 0, which keeps the stream aligned;
              // as an sbyte it ranges from -128 to 127.
              sbyte amount = reader.Stream().ReadSByte();
              if (flag == 0)
              {
                InventoryPanel.hyy[2] = null;
              }
              else
              {
                ItemData2 sourceItem = ItemData2.eed(7, itemIndex, GameRegistry.guc);
                if (sourceItem != null)
                {
                  ItemData2 slotItem = new ItemData2(7, sourceItem.ebi, sourceItem.ebj, 1, sourceItem.ecx, sourceItem.ebw);
                  slotItem.ebm = amount;
                  InventoryPanel.hyy[2] = slotItem;
                }
              }
              InventoryPanel.hzn.getMenuActionItem();
              break;
            }
          case 14:
            {
              sbyte flag = reader.Stream().ReadSByte();
              short itemIndex = reader.Stream().ReadShort();
              // Command 14 follows the same pattern as command 5, but it writes slot 3 and leaves
              // hzw untouched.
              if (flag == 0)
              {
                InventoryPanel.hyy[3] = null;
              }
              else
              {
                ItemData2 sourceItem = ItemData2.eed(7, itemIndex, GameRegistry.guc);
                if (sourceItem != null)
                {
                  ItemData2 slotItem = new ItemData2(7, sourceItem.ebi, sourceItem.ebj, 1, sourceItem.ecx, sourceItem.ebw);
                  InventoryPanel.hyy[3] = slotItem;
                }
              }
              InventoryPanel.hzn.getMenuActionItem();
              break;
            }
          case 7:
            {
              // This replaces any existing panel instance, then shows it using Sea.bzf cast to
              // InputState.
              InventoryPanel.hzn = new InventoryPanel(15, -1);
              InventoryPanel.hzn.Show((InputState)Sea.bzf);
              break;
            }
        }
      }
      catch (Exception)
      {
      }
    }
  }
}
