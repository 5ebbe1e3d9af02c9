// The effect layers: below the characters, among them and above them.
public class bo
{
	public static EffectList Low = new EffectList();
	public static EffectList Middle = new EffectList();
	public static EffectList High = new EffectList();

	public static void qge(bs effect) { Low.Add(effect); }
	public static void qgg(bs effect) { Middle.Add(effect); }
	public static void qgi(bs effect) { High.Add(effect); }
}
