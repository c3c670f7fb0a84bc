using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Strategy.Interfaces;

namespace Assets.Scripts.Strategy.Classes.Kickable
{
    /// <summary>
    /// Класс для добавления возможности подсветки кармашка в игровом объекте головоломки с перемещениями
    /// </summary>
    public class KickablePocket<T> : IKickable
        where T : PuzzleGameObject
    {
        /// <summary>
        /// Количество ударов для игрового объекта головоломки
        /// </summary>
        private int _kickCounter;

        /// <summary>
        /// Объект кармашка
        /// </summary>
        private T _textComponent;

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        public KickablePocket(IStrategyConfiguration<T> configuration)
        {
            _textComponent = configuration.ComponentCustom;
        }

        /// <summary>
        /// Свойство для получения информации о подсветке и установке токого состояния у объекта
        /// </summary>
        public int KickCounter
        {
            get
            {
                return _kickCounter;
            }
            set
            {
                _kickCounter += value;

                // Индикация
                SetKickAmount();
            }
        }

        /// <summary>
        /// Установка количества ударов
        /// </summary>
        private void SetKickAmount()
        {
            // Устанавливаем индикацию пустоты на объекте только если есть удары
            if (_kickCounter != 0)
            {
                _textComponent.Text = _kickCounter
                    .ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
