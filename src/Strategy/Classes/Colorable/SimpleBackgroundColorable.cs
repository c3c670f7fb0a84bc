using System.Diagnostics.CodeAnalysis;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
    /// <summary>
    /// Класс для добавления простой возможности окрашивания с вычитыванием из тектурного атласа
    /// </summary>
    public class SimpleBackgroundColorable<T> : IColorable<T>
        where T : PuzzleGameObject
    {
        /// <summary>
        /// Конфигурация игрового объекта головоломки
        /// </summary>
        private readonly IStrategyConfiguration<T> _configuration;

        /// <summary>
        /// Игровой объект головоломки
        /// </summary>
        private readonly T _componentMain;

        /// <summary>
        /// Текущий цвет игрового объекта головоломки
        /// </summary>
        private ColorEnum _color;

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        public SimpleBackgroundColorable(IStrategyConfiguration<T> configuration)
        {
            // Получаем конфиг стратегии объекта
            _configuration = configuration;

            // Получаем ссылку на игровой объект головоломки
            _componentMain = configuration.ComponentMain;
        }

        /// <summary>
        /// Получение цвета интерфейса
        /// </summary>
        /// <returns>Возвращается текущий цвет</returns>
        public ColorEnum GetColor()
        {
            return _color;
        }

        /// <summary>
        /// Установка цвета интерфейса
        /// </summary>
        /// <param name="color">Устанавливаемый цвет</param>
        /// <returns>Ничего не возвращается</returns>
        public void SetColor(ColorEnum color)
        {
            // Устанавливаем цвет
            _color = color;

            // Если текущий игровой объект головоломки не инициализирован - выходим
            if (_componentMain == null) return;

            // Получаем тип текстуры игрового объекта головоломки
            BackgroundTextureEnum backgroundTextureEnum = _componentMain.BackgroundTexture;
            
            // Если текстура игрового объекта не дефолтовая и цвет не нулевой, то можно менять цвет
            if (backgroundTextureEnum != BackgroundTextureEnum.Null &&
                color != ColorEnum.Null)
            {
                // Устанавливаем текстуру для игрового объекта
                _componentMain.renderer.material.mainTexture =
                    PoolManager.GetPuzzleGameObjectTexture(_configuration.Groupable.ObjectType,
                                                           backgroundTextureEnum,
                                                           color);

            }
            // Если игровой объект в нулевом состоянии, то устанавливаем пустую текстуру
            else
            {
                // Иначе устанавливаем пустую текстуру для игрового объекта
                _componentMain.renderer.material.mainTexture = null;
            }
        }
    }
}
