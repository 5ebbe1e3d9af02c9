// A shop page's extra data; the shop layout only keeps a reference to one.
public class fk
{
}
