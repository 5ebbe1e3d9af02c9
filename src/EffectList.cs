global using EntityList = global::EffectList;

using System.Collections.Generic;

// The code's growable list (a Vector): gcu/Count/Size, gcu(i)/ElementAt/Get/ItemAt, gcu(o)/Add/AddElement, uzu(i), uzq(o).
public class EffectList
{
	private readonly List<object> items = new List<object>();

	public int Count() { return items.Count; }
	public int gcu() => Count();
	public int Size() => Count();
	public object ItemAt(int index) { return items[index]; }
	public object gcu(int index) => ItemAt(index);
	public object ElementAt(int index) => ItemAt(index);
	public object Get(int index) => ItemAt(index);
	public void Add(object item) { items.Add(item); }
	public void gcu(object item) => Add(item);
	public void AddElement(object item) => Add(item);
	public void uzu(int index) { items.RemoveAt(index); }
	public void uzq(object item) { items.Remove(item); }
	public int eyq() => Count();
	public object eyq(int index) => ItemAt(index);
	public void eyq(object item) => Add(item);
	public void qyf(int index) => uzu(index);
	public void qyc() { items.Clear(); }
}
