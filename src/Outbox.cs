// The files the server sent, queued in arrival order.
public class Outbox
{
	public static EffectList Files = new EffectList();
}
