/*
 * A command that opens a loading popup through the UI manager and shows a status text on it.
 * Validate always reports that the command can run.
 */
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.RootElements.Base;
using Assets.Scripts.GUI.Popups;

namespace Assets.Scripts.GUI.Commands
{
	public class CommandCreateLoadingPopup : CommandBase
	{
		internal const string StrDefaultText = "Loading";
		private readonly EQUIElement _parent;
		/// <summary>
		/// The constructor overwrites this initializer, so the status is the text passed in, or
		/// "Loading" when none is given.
		/// </summary>
		private readonly string _strStatus = StrDefaultText;

		public CommandCreateLoadingPopup(string text = StrDefaultText)
		{
			_strStatus = text;
		}

		protected override void RunExecutePart()
		{
			var popUp = UIManager.Instance.CreateNewUIElement<PopupLoading>(UIElementTypeEnum.PopupLoading, _parent);
			popUp.InitText(_strStatus);
		}


		protected override bool Validate(out bool canExecuteFlag)
		{
			canExecuteFlag = true;
			return canExecuteFlag;
		}
	}
}
