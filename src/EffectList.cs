using System.Collections.Generic;

// The game's growable list (a Java Vector): index access, add and count under several names.
public class EffectList
{
	private readonly List<object> items = new List<object>();

	public int Count() => items.Count;
	public int gcu() => Count();
	public int Size() => Count();
	public object ElementAt(int i) => items[i];
	public object gcu(int i) => ElementAt(i);
	public void Add(object o) { items.Add(o); }
	public void gcu(object o) => Add(o);
	public void AddElement(object o) => Add(o);
}
