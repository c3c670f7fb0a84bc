/*
 * A command that asks the UI manager to create an element of a given type under an optional
 * parent. The created element is not kept.
 */
using Assets.Scripts.GUI.Engine;
using Assets.Scripts.GUI.RootElements.Base;

namespace Assets.Scripts.GUI.Commands
{
	public class CommandCreateUIElement : CommandBase
	{
		private readonly EQUIElement _parent;
		private readonly UIElementTypeEnum _typeEnum;

		public CommandCreateUIElement(UIElementTypeEnum typeEnum, EQUIElement parent = null)
		{
			_parent = parent;
			_typeEnum = typeEnum;
		}

		protected override void RunExecutePart()
		{
			UIManager.Instance.CreateNewUIElement<EQUIElement>(_typeEnum, _parent);
		}

		protected override bool Validate(out bool canExecuteFlag)
		{
			// Undefined is the only type that fails validation.
			canExecuteFlag = _typeEnum != UIElementTypeEnum.Undefined;
			return canExecuteFlag;
		}
	}
}
