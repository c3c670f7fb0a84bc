using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Interfaces
{
    //Обьект способный быть способности
    public interface IPowerUpFlashable
    {
        /// <summary>
        /// Старт анимации IPowerUpFlashable
        /// </summary>
        void Play();
        /// <summary>
        /// Перегружен для случая когда размер действия способности зависит от размера игрового поля
        /// </summary>
        /// <param name="dimension"></param>
        void Play(GridDimension dimension);

        /// <summary>
        /// Перегружен для случая когда необходимо установить точку старта и точку конца
        /// </summary>
        /// <param name="flashStartPoint"></param>
        /// <param name="flashEndPoint"></param>
        void Play(Point flashStartPoint, Point flashEndPoint);
        /// <summary>
        /// При инициализации вспышки, устанавливается это свойство для постороения трекинга по горизонтали
        /// </summary>
        bool IsHorizontal { get; set; }

        /// <summary>
        /// При инициализации вспышки, устанавливается это свойство для постороения трекинга по вертикали
        /// </summary>
        bool IsVertical { get; set; }

        /// <summary>
        /// Определяет тип трековой анимации(направления тректоинга)
        /// </summary>
        FlashDirectionEnum FlashDirection { get; set; }

        void Destroy();

        void DestroyImmediate();
    }
}
