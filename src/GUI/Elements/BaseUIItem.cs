/*
 * A base UI element that holds one item of type T, set through an overridable method and read back
 * through Item.
 */
using Assets.Scripts.GUI.RootElements.Base;

namespace Assets.Scripts.GUI.Elements
{
	public abstract class BaseUIItem<T> : EQUIElement
	{
		protected T _Item;

		protected BaseUIItem() : base()
		{
		}

		public T Item { get { return _Item; } }

		public virtual void SetUIDependenciesByItem(T item)
		{
			_Item = item;
		}
	}
}
