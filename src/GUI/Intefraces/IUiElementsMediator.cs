/*
 * Mediator that keeps a list of registered UI elements of type T and relays a sender's command
 * through Notify.
 */
using System.Collections.Generic;
using Assets.Scripts.GUI.Commands.Interfaces;
using Assets.Scripts.GUI.RootElements.Base;

namespace Assets.Scripts.GUI.Intefraces
{
    public interface IUiElementsMediator<T> where T : EQUIElement, IMediatorSupported<T>
    {
        List<T> ListUiElements { get; }
        void Register(T element);
        void Notify(T sender, ICommand comandToExecute);
    }
}
