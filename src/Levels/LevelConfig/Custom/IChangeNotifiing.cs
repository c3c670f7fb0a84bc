/*
 * Uses the plain non-generic EventHandler, so subscribers receive no change details beyond the
 * sender.
 */
using System;

namespace Assets.Scripts.Levels.LevelConfig.Custom
{
    /// <summary>
    /// Клаcс объекта, способного уведомлять о своих изменениях
    /// </summary>
    public interface IChangeNotifiing
    {
         event EventHandler Changed;
    }
}
