/*
 * A popup with no content of its own: its constructor and Close only defer to PopupBase, so it
 * behaves as the base popup.
 */
namespace Assets.Scripts.GUI.Popups
{
	using AppEngine.Infrascructure.User;

	using Extensions;

	using Game;

	using GameObjects;

	using Interfaces;

	using GameObjects.BaseGameObjects;

	using Shared;

	using Animation.PlayerObjects;

	/// <summary>
	/// The popup empty.
	/// </summary>
	public class PopupEmpty : PopupBase
	{
		public PopupEmpty(): base()
		{
		}

		#region Member Methods (2) 

		public override void Close ()
		{ 
			base.Close();
		}
		
		#endregion Member Methods 
	}
}
