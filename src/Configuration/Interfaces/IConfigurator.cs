using System.Collections.Generic;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration.Animations;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;

namespace Assets.Scripts.Configuration.Interfaces
{
    /// <summary>
    /// Инструмент настройки объектов
    /// 1. Настройка аниматоров  для юнитов и просто для игровых блоков
    /// 2. Настройка Воркеров для игрового поля GameField и GameObjects and units
    /// 3. Настройка Flash- объектов. Взрывы и Эффекты.
    /// </summary>
    public interface IConfigurator<in T> where T : PuzzleGameObject
    {
        /// <summary>
        /// Коллекция настроек для очков.
        /// ! При необходимости можно использовать больше одного элемента с одинаковым ключом!
        /// </summary>
        IDictionary<GameUnitStruct, IGameUnitSpec> ScoresConstants { get; }
        
        void ActivateScoreDictionary();

        /// <summary>
        /// Основной метод настройки.
        /// </summary>
         /// <param name="baseObject">Просто GameObject</param>
        /// <param name="objectType">Тип объекта</param>
        /// <param name="flashArea">Область огня, для Flash-объектов</param>
        void SetConfiguration(T baseObject, ObjectTypeEnum objectType, FlashAreaEnum flashArea = default(FlashAreaEnum));

        /// <summary>
        /// Основной метод настройки.
        /// </summary>
        /// <param name="playerRole">Роль игрока.</param>
        /// <param name="isMannequin">Манекен.</param>
        void SetConfiguration(ActionAreaGameObject baseAnimatedObject, PlayerRoleEnum playerRole, bool isMannequin = false);

        /// <summary>
        /// Основной метод настройки.
        /// </summary>
        /// <param name="playActUnit">Тип юнита, которого следует сконфигурировать.</param>
        /// <param name="baseObject">Просто GameObject</param>
        /// <param name="objectType">Тип объекта</param>
        /// <param name="flashArea">Область огня, для Flash-объектов</param>
        void SetConfiguration(GamePlayActUnit playActUnit, T baseObject, ObjectTypeEnum objectType, FlashAreaEnum flashArea = default(FlashAreaEnum));

        /// <summary>
        /// Получить модель пламени, для игровых юнитов
        /// </summary>
        FlashConfiguration GetFlashConfiguration(GamePlayActUnit gamePlayActUnit);

        /// <summary>
        /// Основной метод для настройки игрового поля и его юнитов.
        /// </summary>
        /// <param name="instance">Ячейка игрового поля.</param>
        /// <param name="workersRepository">Набор (пачка) воркеров.</param>
        void InitGamePlayWorkersAndSetConfiguration(ICellSuperVisor instance, out IRepositoryWorkers<BaseWorker> workersRepository);

        /// <summary>
        /// Реально работающий метод для установки- тестирования эффекта огня для любого игрового юнита.
        /// </summary>
        /// <param name="particleBase">Таким юнитом е могут быть, Добро, Зло, и тд.</param>
        /// <param name="explosionBase">Огонь, Вода, Молния, Антиматерия, и тд.</param>
        void SetTestFlashConfiguration(
            ObjectTypeEnum particleBase,
            ObjectTypeEnum explosionBase);

        /// <summary>
        /// Устанавливает значения в Flash- объекте. 
        /// </summary>
        void SetFlashConfiguration(
            T baseObject,
            ObjectTypeEnum objectType,
            ObjectTypeEnum flashBase,
            FlashAreaEnum flashArea);

        /// <summary>
        /// Посредник, управляющий способностями.
        /// </summary>
        IManagementMediator ManagementMediator { get; }

        /// <summary>
        /// !Устанавливает режим фоновой прокрутки игрового пространства.!
        /// </summary>
        /// <param name="backScroller">Устанавливаемый режим прокрутки.</param>
        void SetBackgroundScrollerConfiguration(IBackScroller backScroller);

        /// <summary>
        /// Выбранная область, ходьбы юнита.
        /// ! Установка существует и для спецобязанностей !
        /// </summary>
        void SetWorkingArea(Area area);
    }
}
