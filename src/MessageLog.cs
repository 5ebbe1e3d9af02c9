using System.Collections.Generic;

// A list of info messages shown on the screen; czz asks for a refresh.
public class MessageLog
{
	public List<string> Texts = new List<string>();
	public bool czz;

	public void Add(string text, int kind) { Texts.Add(text); }
}
