// The quest list layer: the quests it shows.
public class Message : HudLayer
{
	public EffectList Quests;
}
