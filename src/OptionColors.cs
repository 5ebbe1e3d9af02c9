// Colours of an item's option lines.
public class OptionColors
{
	public const int Normal = 0xFFFFFF;
}
