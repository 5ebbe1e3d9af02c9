global using EntityList = global::EffectList;

using System.Collections.Generic;

// The code's growable list (a Vector): Count/Size, ItemAt/ElementAt, Add/AddElement, RemoveAt, Remove, Clear.
public class EffectList
{
	private readonly List<object> items = new List<object>();

	public int Count() { return items.Count; }
	public int Size() => Count();
	/// <summary>
	/// An index outside 0 to Count() - 1 throws ArgumentOutOfRangeException.
	/// </summary>
	public object ItemAt(int index) { return items[index]; }
	public object ElementAt(int index) => ItemAt(index);
	public void Add(object item) { items.Add(item); }
	public void AddElement(object item) => Add(item);
	public void RemoveAt(int index) { items.RemoveAt(index); }
	/// <summary>
	/// Removes only the first equal item; an absent item is ignored.
	/// </summary>
	public void Remove(object item) { items.Remove(item); }
	public void Clear() { items.Clear(); }
}
