/*
 * A component that turns a click or mouse press on its object into a Click event carrying the
 * GameObject itself.
 */
using System;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GUI.Engine
{
	public class UIEventRaiserGameObject : MonoBehaviour
	{
		public event EventHandler<EventArgsGameObject> Click;

		private void OnClick()
		{
			OnClick(base.gameObject);
		}

		private void OnMouseDown()
		{
			OnClick(base.gameObject);
		}

		private void OnClick(GameObject sender)
		{
			// Presses made while more than one touch is down are ignored.
			if (Input.touchCount > 1)
				return;

			if (null != Click)
			{
				Click(this, new EventArgsGameObject
				{
					GameObject = sender
				});
			}
		}
	}
}
