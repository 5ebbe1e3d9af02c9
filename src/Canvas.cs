using System.Collections.Generic;

// The project's drawing surface: each drawing call adds one line to a display list that the host prints.
public class Canvas
{
	public List<string> Lines = new List<string>();
}
