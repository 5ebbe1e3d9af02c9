// One chat line: who sent it (id, icon, name), its text, kind and time.
public class ChatLine
{
	public short SenderId;
	public short IconId;
	public string SenderName;
	public string Text;
	public sbyte Kind;
	public long Time;

	public ChatLine(short senderId, short iconId, string senderName, string text, sbyte kind, long time)
	{
		SenderId = senderId;
		IconId = iconId;
		SenderName = senderName;
		Text = text;
		Kind = kind;
		Time = time;
	}
}
