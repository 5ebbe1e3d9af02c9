// The effect layers: below the characters, among them and above them.
public class EffectLayers
{
	public static EffectList Low = new EffectList();
	public static EffectList Middle = new EffectList();
	public static EffectList High = new EffectList();

	public static void AddLow(MapEffect effect) { Low.Add(effect); }
	public static void AddMiddle(MapEffect effect) { Middle.Add(effect); }
	public static void AddHigh(MapEffect effect) { High.Add(effect); }
}
