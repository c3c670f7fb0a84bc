/*
 * A Unity component that turns a click or mouse press on its object into a Click event carrying
 * the object's name.
 */
using System;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GUI.Engine
{
	public class UIEventRaiser : MonoBehaviour
	{
		public event EventHandler<EventArgsSimple> Click;

		private void OnClick()
		{
			OnClick(gameObject.name);
		}

		private void OnMouseDown()
		{
			OnClick(gameObject.name);
		}

		private void OnClick(string info)
		{
			if (null != Click)
			{
				Click(this, new EventArgsSimple
				{
					Info = info
				});
			}
		}
	}
}
