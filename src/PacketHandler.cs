/*
 * Packet handlers that each read fields from a PacketReader's stream in a fixed order and write
 * the results into shared static state or pass them on to other components. Every handler wraps
 * its body in a try/catch that discards any exception, so a short or malformed packet stops the
 * handler partway and keeps whatever state it had already changed. Several handlers compare
 * incoming values with cached fields on PacketWriter and either call SendRequest with a section
 * code or reload cached data through Lookup.vnv. Others size arrays from a count in the packet, or
 * take every remaining byte through Available and ReadFully.
 */
using System;

namespace App.Rendering
{
    public partial class PacketHandler : TerrainBuilder
    {
        #region MESSAGE STUFF

        /// <summary>
        /// Reads a fixed sequence of shorts. Every value must be read in packet order even when
        /// unused, or all later reads shift. On a mismatch with the cached PacketWriter field, SendRequest
        /// is called with that section's code. On a match, the cached copy is loaded through
        /// Lookup.vnv.
        /// </summary>
        public void HandleEquipUpdate(PacketReader reader)
        {
            try
            {
                Logger.Log(TextTable.tce(TextTable.qmh));
                short num = reader.Stream().ReadShort();
                short maxSignList = reader.Stream().ReadShort();
                // When Sea.bxk is true, both shorts above have already been read but neither is
                // compared, and only StateFlags.dod is set. The later sections run either way.
                if (!Sea.bxk)
                {
                    if (num != PacketWriter.ckn)
                    {
                        PacketWriter.Instance().SendRequest(15);
                    }
                    else
                    {
                        ActionSender.aew(Lookup.vnv(TextTable.tce(TextTable.qld)), false);
                    }
                    if (maxSignList != PacketWriter.cko)
                    {
                        PacketWriter.Instance().SendRequest(28);
                    }
                    else
                    {
                        EffectSender.vdx(Lookup.vnv(TextTable.tce(TextTable.qlb)), false, 4);
                    }
                }
                else
                {
                    StateFlags.dod = true;
                }

                short snowBeginDateIndex = reader.Stream().ReadShort();
                if (snowBeginDateIndex != PacketWriter.ckp)
                {
                    PacketWriter.Instance().SendRequest(2);
                }
                else
                {
                    ItemData2.eed(Lookup.vnv(TextTable.tce(TextTable.qla)), false);
                }
                short snowEndDateIndex = reader.Stream().ReadShort();
                short year = reader.Stream().ReadShort();
                if (year != PacketWriter.ckq)
                {
                    PacketWriter.Instance().SendRequest(6);
                }
                else
                {
                    Globals.dob(Lookup.vnv(TextTable.tce(TextTable.qky)), false);
                }

                short month = reader.Stream().ReadShort();
                if (month != PacketWriter.cks)
                {
                    PacketWriter.Instance().SendRequest(7);
                }
                else
                {
                    Sprite.ewg(Lookup.vnv(TextTable.tce(TextTable.qkx)), false);
                }
                short iconId = reader.Stream().ReadShort();
                short selfIconId = reader.Stream().ReadShort();
                // Unlike the other sections, a mismatch here sends no request. The new id replaces
                // the cache, and Cleaner.tzt runs first only when the old cached id was not -1.
                // Example: cache -1, received 5 gives no tzt, and cku becomes 5 before Lookup.htu
                // runs.
                if (selfIconId != PacketWriter.cku)
                {
                    short b3 = PacketWriter.cku;
                    if (b3 != -1)
                    {
                        Cleaner.tzt();
                    }
                    PacketWriter.cku = selfIconId;
                    Lookup.htu(PacketWriter.cku, TextTable.tce(TextTable.qmi));
                }
                short reShowTimeIndex = reader.Stream().ReadShort();
                if (reShowTimeIndex != PacketWriter.ckv)
                {
                    PacketWriter.Instance().SendRequest(12);
                }
                else
                {
                    ei.dvo(Lookup.vnv(TextTable.tce(TextTable.qkw)), false);
                }
                short tavernLevel = reader.Stream().ReadShort();
                if (tavernLevel != PacketWriter.ckw)
                {
                    PacketWriter.Instance().SendRequest(29);
                }
                else
                {
                    EffectSender.vdx(Lookup.vnv(TextTable.tce(TextTable.qlc)), false, 8);
                }
                // These steps run only after every section has been read. The dialog is closed
                // first, and then whichever of bzi or bzj is the active dialog is refreshed.
                Display.dos = true;
                Sea.CloseDialog();
                if (Sea.ActiveDialog == Sea.bzi)
                {
                    Sea.bzi.dqf(false, 0, Positions.jvx, Positions.jvy);
                }
                else if (Sea.ActiveDialog == Sea.bzj)
                {
                    Sea.bzj.bxb(true);
                }
                return;
            }
            catch (Exception)
            {
                // An exception from any read or call ends the handler here, and cached fields or
                // requests already changed or sent stay in effect.
                return;
            }
        }




        /// <summary>
        /// The leading signed byte acts as a gate: any value other than 0 returns before the rest
        /// of the packet is read. Otherwise the fields go to ItemData.cvk in read order, with the
        /// constant 3 and StringTable.Text128 placed between them.
        /// </summary>
        public void HandleAreaEffect(PacketReader reader)
        {
            try
            {
                sbyte num = reader.Stream().ReadSByte();
                if (num != 0)
                {
                    return;
                }
                short length = reader.Stream().ReadShort();
                string playerName = reader.Stream().ReadUTF();
                short power = reader.Stream().ReadShort();
                sbyte isInCityType = 0;
                // The last field is optional. It is read only when Available reports more than zero;
                // otherwise 0 is passed.
                if (reader.Stream().Available() > 0)
                {
                    isInCityType = reader.Stream().ReadSByte();
                }
                ItemData.cvk(length, 3, playerName, StringTable.Text128, power, isInCityType);
            }
            catch (Exception) { }
        }




        /// <summary>
        /// A signed byte gives the count, so at most 127 shorts are read. A negative count makes
        /// the array allocation throw, which the catch absorbs. If Avatar.Find returns null,
        /// setting eoe throws and nothing is stored. Otherwise the avatar's eoe is replaced, not
        /// appended to.
        /// </summary>
        public void HandleItemList(PacketReader reader)
        {
            try
            {
                short num = reader.Stream().ReadShort();
                sbyte num2 = reader.Stream().ReadSByte();
                Avatar playerMessage = Avatar.Find((int)num, 0);
                playerMessage.eoe = new short[num2];
                for (int i = 0; i < num2; i += 1)
                {
                    playerMessage.eoe[i] = reader.Stream().ReadShort();
                }
            }
            catch (Exception) { }
        }




        /// <summary>
        /// The count is a signed byte, with the same 127-entry limit and negative-count failure as
        /// HandleItemList. The bytes are copied into a new ByteBuffer at offset 0 and handed to
        /// Sea.tyu.
        /// </summary>
        public void HandleByteData(PacketReader reader)
        {
            try
            {
                sbyte num = reader.Stream().ReadSByte();
                sbyte[] array = new sbyte[num];
                for (int i = 0; i < num; i += 1)
                {
                    array[i] = reader.Stream().ReadSByte();
                }
                ByteBuffer buffer = new ByteBuffer();
                buffer.fsn(array, 0);
                Sea.tyu(buffer);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every actor whose Facing equals the id read is updated, and each match reads its own
        /// fields from the stream. Two matching actors therefore consume two sets of fields in
        /// actor order. A nonzero emn is followed by an int for Elapsed. A zero emn reads nothing
        /// more and resets Elapsed to 0. An actor that is not an Avatar makes the cast throw and
        /// ends the loop.
        /// </summary>
        public void HandleEntityUpdate(PacketReader reader)
        {
            try
            {
                int length = reader.Stream().ReadShort();
                for (int i = 0; i < Canvas.Actors.Count(); i += 1)
                {
                    Avatar playerMessage = (Avatar)Canvas.Actors.ItemAt(i);
                    if (playerMessage.Facing == length)
                    {
                        playerMessage.emn = reader.Stream().ReadSByte();
                        if (playerMessage.emn != 0)
                        {
                            playerMessage.Elapsed = reader.Stream().ReadInt();
                        }
                        else
                        {
                            playerMessage.Elapsed = 0;
                        }
                    }
                }
            }
            catch (Exception) { }
        }




        /// <summary>
        /// The death starts only when the avatar exists and its PosX lies outside the range from
        /// adu to adu + frp. Example: adu 100 and frp 200 trigger it for PosX 50 or 350 but not for
        /// 150. BaseSpeed is zeroed before beginDie is called with null.
        /// </summary>
        public void HandleDeath(PacketReader reader)
        {
            try
            {
                short length = reader.Stream().ReadShort();
                Avatar playerMessage = Avatar.Find((int)length, 1);
                bool flag;
                if (playerMessage != null)
                {
                    flag = (playerMessage.PosX < InputState.ewj.adu || playerMessage.PosX > InputState.ewj.adu + GridMetrics.frp);
                }
                else
                {
                    flag = false;
                }
                if (flag)
                {
                    playerMessage.BaseSpeed = 0;
                    playerMessage.beginDie(null);
                }
            }
            catch (Exception) { }
        }




        /// <summary>
        /// mapType is fmd when posX &gt;= posY and fmc otherwise, so 10,10 gives fmd and 3,8 gives
        /// fmc. Type 1 takes the name from ItemFactory.egp(...).aet. Type 5 indexes Labels.ath,
        /// where only the upper bound is checked, so a negative index throws into the catch. Any
        /// other type reads the fields and shows nothing.
        /// </summary>
        public void HandleChatMessage(PacketReader reader)
        {
            try
            {
                short introductionType = reader.Stream().ReadShort();
                sbyte difficultyLevel = reader.Stream().ReadSByte();
                short posX = reader.Stream().ReadShort();
                short posY = reader.Stream().ReadShort();
                Hasher mapType = Hasher.fmc;
                if (posX >= posY)
                {
                    mapType = Hasher.fmd;
                }
                if (difficultyLevel == 1)
                {
                    ActionSender localization = ItemFactory.egp(introductionType);
                    string s = string.Concat(new string[]
                    {
                        StringTable.Text059,
                        TextTable.tce(TextTable.pdv),
                        localization.aet,
                        TextTable.tce(TextTable.peb),
                        posX.ToString(),
                        TextTable.tce(TextTable.pef),
                        posY.ToString()
                    });
                    GridPainter.ddy(s, mapType);
                }
                else if (difficultyLevel == 5)
                {
                    if (introductionType >= Labels.ath.Length)
                    {
                        return;
                    }
                    string s2 = string.Concat(new string[]
                    {
                        StringTable.Text058,
                        TextTable.tce(TextTable.pdv),
                        Labels.ath[(int)introductionType],
                        TextTable.tce(TextTable.peb),
                        posX.ToString(),
                        TextTable.tce(TextTable.pef),
                        posY.ToString()
                    });
                    GridPainter.ddy(s2, mapType);
                }
            }
            catch (Exception) { }
        }




        /// <summary>
        /// The difficulty byte is passed to Avatar.Find as its second argument. Effect 56 is added
        /// only when the avatar exists and IsMovementBlocked returns false. The avatar's Direction
        /// is narrowed to sbyte for AddEffect.
        /// </summary>
        public void HandleSpawn(PacketReader reader)
        {
            try
            {
                short length = reader.Stream().ReadShort();
                sbyte difficultyLevel = reader.Stream().ReadSByte();
                short posX = reader.Stream().ReadShort();
                short posY = reader.Stream().ReadShort();
                Avatar playerMessage = Avatar.Find((int)length, difficultyLevel);
                bool flag;
                if (playerMessage != null)
                {
                    bool flag2 = playerMessage.IsMovementBlocked();
                    flag = (flag2 == false);
                }
                else
                {
                    flag = false;
                }
                if (flag)
                {
                    Canvas.AddEffect(56, 0, posX, posY, length, difficultyLevel, (sbyte)playerMessage.Direction, playerMessage);
                }
            }
            catch (Exception) { }
        }

        public void HandleFileTransfer(PacketReader reader)
        {
            try
            {
                // The counter rises before anything is read, so it also counts packets whose reads
                // later fail.
                Client.jxz++;
                string s = reader.Stream().ReadUTF();
                // Every byte left after the name becomes the file's content. The array is sized
                // from Available and filled completely by ReadFully.
                sbyte[] left = new sbyte[reader.Stream().Available()];
                reader.Stream().ReadFully(ref left);
                Outbox.Files.Add(new FileData(s, left));
            }
            catch (Exception) { }
        }

        public void HandleLookup(PacketReader reader)
        {
            try
            {
                string s = reader.Stream().ReadUTF();
                int num;
                // A match at index i is replaced by the entry at i + 1; the last entry has none
                // and is not matched. With no match, the received text is used unchanged.
                for (int i = 0; i < StringTable.TextList020.Length - 1; i = num + 1)
                {
                    if (s.CompareTo(StringTable.TextList020[i]) == 0)
                    {
                        s = StringTable.TextList020[i + 1];
                        break;
                    }
                    num = i;
                }
                Client.jyx(string.Concat(new string[]
                {
                    StringTable.Text170,
                    s
                }));
                // This short is read only after the first jyx call returns, so an exception there
                // leaves it unread.
                Client.jyx(0, (int)reader.Stream().ReadShort());
            }
            catch (Exception)
            {
            }
        }

        public void HandleMapData(PacketReader reader)
        {
            try
            {
                sbyte b = reader.Stream().ReadSByte();
                // A count of zero or less turns off NeedsRedraw and resets gvm and SplitRow, and
                // it leaves the previous guo array in place.
                if (b <= 0)
                {
                    GridPainter.NeedsRedraw = false;
                    GameRegistry.gvm = -1;
                    GridPainter.SplitRow = -1;
                    return;
                }
                GridPainter.NeedsRedraw = true;
                GameRegistry.gvm = -1;
                // A positive count replaces guo with exactly that many shorts. gvm is set to -1 in
                // both branches, and PendingRows is set to 30 only in this one.
                GameRegistry.guo = new short[(int)b];
                for (int i = 0; i < (int)b; i++)
                {
                    GameRegistry.guo[i] = reader.Stream().ReadShort();
                }
                GridPainter.PendingRows = 30;
                GridPainter.SplitRow = -1;
            }
            catch (Exception)
            {
            }
        }

        public void HandleBlob(PacketReader reader)
        {
            try
            {
                // Allocates Available() bytes, then ReadFully fills the whole array, and it is passed to
                // Receiver.avk unchanged.
                sbyte[] array = new sbyte[reader.Stream().Available()];
                reader.Stream().ReadFully(ref array);
                Receiver.avk(array, true);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
