// A screen that takes chat input; Shell.avd holds the one that has the chat line.
public interface IInputHandler
{
	void onCancelChat();
}
