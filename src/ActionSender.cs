public class ActionSender
{
}
