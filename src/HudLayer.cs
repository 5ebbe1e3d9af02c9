// A dialog layer over the play screen; these screens only keep a reference to one.
public class HudLayer
{
}
