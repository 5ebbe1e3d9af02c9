// A command button: a caption, the action and parameter it stands for, who handles it, and where it sits.
public class Button
{
	public int xPos;
	public int yPos;
	public int width = 70;
	public int height = 24;
	public int focusState;
	public bool isFocused;

	// A pointer on the button focuses it.
	public void UpdatePointer()
	{
		isFocused = Sea.PointerX >= xPos && Sea.PointerX < xPos + width && Sea.PointerY >= yPos && Sea.PointerY < yPos + height;
		focusState = isFocused ? 1 : 0;
	}
	public void ugi() => UpdatePointer();
}
