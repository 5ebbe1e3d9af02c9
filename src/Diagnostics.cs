// Log lines to the engine's console.
public class Diagnostics
{
	public static void bjz(string text) { UnityEngine.Debug.Log(text); }
	public static void qen(string text) { UnityEngine.Debug.LogError(text); }
}
