using System.Diagnostics.CodeAnalysis;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Kickable
{
    /// <summary>
    /// Класс для добавления возможности подсветки с окрашиванием с взятием текстуры из атласа в конфигурации
    /// игрового объекта головоломки
    /// </summary>
    public class TexturedKickable<T> : IKickable
        where T : PuzzleGameObject
    {
        /// <summary>
        /// Конфигурация игрового объекта головоломки
        /// </summary>
        private readonly IStrategyConfiguration<T> _configuration;

        /// <summary>
        /// Количество ударов для игрового объекта головоломки
        /// </summary>
        private int _kickCounter;

        /// <summary>
        /// Игровой объект головоломки
        /// </summary>
        private T _componentMain;

        /// <summary>
        /// Флаг для определения, был ли нулевой удар
        /// </summary>
        private bool _isInitialKick = true;

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        public TexturedKickable(IStrategyConfiguration<T> configuration)
        {
            _configuration = configuration;
            
            // Ссылка на игровой объект головоломки
            _componentMain = _configuration.ComponentMain;

            // Нулевой откат
            _isInitialKick = true;

            // Проверка на нулл
            if (_componentMain == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullPuzzleGameObject);
            }
        }

        /// <summary>
        /// Свойство для получения информации о подсветке и установке количества зранимых ударов у объекта
        /// </summary>
        public int KickCounter
        {
            get
            {
                return _kickCounter;
            }
            set
            {
                // Сохраняем количество ударов
                _kickCounter = value;

                // Устанавливаем количество ударов
                SetKickCount(_kickCounter);
            }
        }

        /// <summary>
        /// Установка счетчика ударов с подстветкой
        /// </summary>
        /// <param name="kickCounter">Количество ударов игрового объекта головоломки</param>
        private void SetKickCount(int kickCounter)
        {
            // Получаем тип текстуры
            BackgroundTextureEnum backgroundTextureEnum = _configuration.BackgroundTexturable.BackgroundTexture;
            if (backgroundTextureEnum == BackgroundTextureEnum.Null) return;

            // Получаем тип объекта
            ObjectTypeEnum objectType = _configuration.Groupable.ObjectType;

            // Устанавливаем текстуру
            _componentMain.renderer.material.mainTexture =
                PoolManager.GetPuzzleGameObjectTexture(objectType, backgroundTextureEnum, kickCounter);

            // Если это не нулевой удар, то проигрываем звук
            if (!_isInitialKick)
            {
                _componentMain.OnChanged(EventMessages.EventSoundInvokeForPuzzle, null);
            }

            // Определяем, что был нулевой удар
            _isInitialKick = false;
        }
    }
}
