/*
 * A mediator that keeps a list of registered elements and forwards a command from one element to
 * every other element.
 */
using System.Collections.Generic;
using Assets.Scripts.GUI.Commands.Interfaces;
using Assets.Scripts.GUI.RootElements.Base;

namespace Assets.Scripts.GUI.Intefraces
{
	public class UiMediator<T> : IUiElementsMediator<T> where T : EQUIElement, IMediatorSupported<T>
	{
		private readonly List<T> _elements = new List<T>();

		public List<T> ListUiElements
		{
			get
			{
				return _elements;
			}
		}

		public void Register(T element)
		{
			_elements.Add(element);
		}

		public void Notify(T sender, ICommand comandToExecute)
		{
			foreach (var element in ListUiElements)
			{
				// The sender is skipped by Equals. An element registered twice receives the
				// command twice.
				if (false == element.Equals(sender))
				{
					element.Receive(comandToExecute);
				}
			}
		}
	}
}
