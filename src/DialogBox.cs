using System.Collections.Generic;
using App.Rendering;

// The two-party dialog: the other party, each side's acceptance, its text lines and the amount.
public class DialogBox : InputState
{
	public static DialogBox Current;
	public TransportVehicle Speaker;
	public bool LeftAccepted;
	public bool RightAccepted;
	public List<string> Lines = new List<string>();
	public short Amount;
	public sbyte State;

	public void SetSpeaker(TransportVehicle speaker)
	{
		Speaker = speaker;
	}

	public void AddText(string text)
	{
		Lines.Add(text);
	}

	public void Open(sbyte action)
	{
		State = action;
		Show();
	}
}
