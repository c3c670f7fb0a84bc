/*
 * A UI element of type T sends a command through a mediator with Raise and takes one in Receive.
 */
using Assets.Scripts.GUI.Commands.Interfaces;
using Assets.Scripts.GUI.RootElements.Base;

namespace Assets.Scripts.GUI.Intefraces
{
    public interface IMediatorSupported<T> where T : EQUIElement, IMediatorSupported<T>
    {
         void Raise(IUiElementsMediator<T> mediator, ICommand callback);
         void Receive(ICommand callback);
    }
}
