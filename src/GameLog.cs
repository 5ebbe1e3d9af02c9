/*
 * Sends messages to Unity's console after a TextTable prefix; exceptions are logged as errors.
 */
global using Logger = App.Rendering.GameLog;
namespace App.Rendering
{
public class GameLog{	
public static void Log(string a)
{
UnityEngine.Debug.Log(TextTable.tce(TextTable.qij)+a);
}
public static void Log(System.Exception a)
{
UnityEngine.Debug.LogError(a);
}
}
}
