using System.Collections.Generic;

// The audio device: each sound call adds a line "Sound id" to Lines, printed with the frame's display list.
public class Audio
{
	public static int Volume = 100;
	public static List<string> Lines = new List<string>();

	public static void PlaySound(int id, int volume)
	{
		Lines.Add("Sound " + id);
	}

}
