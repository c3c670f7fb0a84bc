namespace Assets.Scripts.GUI.Popups
{
	/// <summary>
	/// The popup buy some constraint.
	/// </summary>
	public class PopupBuySomeConstraint : PopupBase
	{
		public PopupBuySomeConstraint(): base()
		{
		}
	}
}
