/*
 * Shows tutorial popups one at a time in the given order. Each popup's Learned event opens the
 * next one, and the last popup raises AllTulorialsLearned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Assets.Scripts.GUI.Popups;

namespace Assets.Scripts.GUI.Engine
{
	public class TutorialQueue
	{
		private readonly Queue<UIElementTypeEnum> _queueOfTutorialsTypes;

		public TutorialQueue(ReadOnlyCollection<UIElementTypeEnum> collectionTypesTutorial)
		{
			_queueOfTutorialsTypes = new Queue<UIElementTypeEnum>(collectionTypesTutorial);
		}

		public event Action AllTulorialsLearned;

		protected void OnAllTulorialsLearned()
		{
			if (null != AllTulorialsLearned) AllTulorialsLearned();
		}

		public void Start()
		{
			// Start must not run on an empty queue, because Dequeue would throw.
			var mType = _queueOfTutorialsTypes.Dequeue();

			var tutorial = UIManager.Instance.CreateNewUIElement<PopupTutorial>(mType, null);

			// With three types, Start opens the first popup and chains itself twice, and the third
			// popup's Learned raises the final event.
			if (_queueOfTutorialsTypes.Count > 0)
			{
				tutorial.Learned += Start;
			}
			else
			{
				tutorial.Learned += RiseAllTutorialsLearnedEvent;
			}
		}

		private void RiseAllTutorialsLearnedEvent()
		{
			OnAllTulorialsLearned();
		}
	}
}
