// A chat channel's lines (ChatLine), oldest first.
public class ChatLog
{
	public EffectList Lines = new EffectList();

	/// <summary>
	/// New lines go to the end, which keeps Lines oldest first.
	/// </summary>
	public void Add(short senderId, short iconId, string senderName, string text, sbyte kind, long time)
	{
		Lines.Add(new ChatLine(senderId, iconId, senderName, text, kind, time));
	}
	public void Append(short senderId, short iconId, string senderName, string text, sbyte kind, long time) => Add(senderId, iconId, senderName, text, kind, time);
}
