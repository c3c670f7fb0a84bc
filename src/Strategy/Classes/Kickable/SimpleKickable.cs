using System.Diagnostics.CodeAnalysis;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Strategy.Classes.Kickable
{
    /// <summary>
    /// Класс для добавления простой возможности подсветки в игровом объекте головоломки без перемещений
    /// </summary>
    public class SimpleKickable : IKickable
    {
        /// <summary>
        /// Свойство для получения информации о подсветке у объекта
        /// </summary>
        public int KickCounter { get; set; }
    }
}
