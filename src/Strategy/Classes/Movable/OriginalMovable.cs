using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Animation.Interfaces.Common;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Movable
{
    /// <summary>
    /// Класс для добавления естественных перемещений с определенной скоростью к игровому объекту головоломки
    /// </summary>
    public class OriginalMovable<T> : IPlayerObject, IMovable
        where T : PuzzleGameObject
    {
        /// <summary>
        /// Коэффициент начальной позиции объекта по оси x
        /// </summary>
        private const float ratioPositioningX = 0.99f;

        /// <summary>
        /// Коэффициент начальной позиции объекта по оси y
        /// </summary>
        private const float ratioPositioningY = 0.99f;

        /// <summary>
        /// Коэффициент начальной позиции объекта по оси x
        /// </summary>
        private const float deltaPositioningX = 0.044f;
        
        /// <summary>
        /// Коэффициент начальной позиции объекта по оси y
        /// </summary>
        private const float deltaPositioningY = 0.4f;
        
        /// <summary>
        /// Конфигурация игрового объекта головоломки
        /// </summary>
        private readonly IStrategyConfiguration<T> _configuration;

        /// <summary>
        /// Игровой объект головоломки
        /// </summary>
        private PuzzleGameObject _puzzleGameObject;

        /// <summary>
        /// Координата x конечной позиции
        /// </summary>
        private int _endPositionX;

        /// <summary>
        /// Координата y конечной позиции
        /// </summary>
        private int _endPositionY;

        /// <summary>
        /// Координата x конечной позиции
        /// </summary>
        private float _endPositionXFloat;

        /// <summary>
        /// Координата y конечной позиции
        /// </summary>
        private float _endPositionYFloat;

        /// <summary>
        /// Флаг указывающий является ли перемещение диагональным
        /// </summary>
        private bool _isDiagonalMovements;
        
        /// <summary>
        /// Свойство для определения вызывает ли перемещение метод MoveToPosition внешний класс или вызов идет
        /// внутри этого класса
        /// </summary>
        private CharacterCallMoving _callEventFlag;

        /// <summary>
        /// Флаг для движения к позиции
        /// </summary>
        private bool _moveToPositionFlag;

        /// <summary>
        /// Флаг для движения к позиции с тип точки с плавающей точкой
        /// </summary>
        private bool _moveToPositionFlagFloat;

        #region Свойства MoveToPositionEx

        /// <summary>
        /// Свойство для определения был ли сделан вызов MoveToPositionEx для игрового объекта
        /// </summary>
        private MovementCharacterEnum _movementCharacter = MovementCharacterEnum.Classic;

        /// <summary>
        /// Начальная скорость
        /// </summary>
        private float _defaultSpeed;

        /// <summary>
        /// Свойство для обхода по списку координат перемещения игрового объекта
        /// </summary>
        private int _ownTrackCounter;

        /// <summary>
        /// Допустимое значение начальной позиции перемещения
        /// </summary>
        private Point _validStartPosition = Point.Default;

        /// <summary>
        /// Допустимое значение начальной позиции перемещения
        /// </summary>
        private FloatPoint _validStartPositionFloat = FloatPoint.Default;

        /// <summary>
        /// Конечная позиция, до которой может дойти игровой объект в текущем перемещении
        /// </summary>
        private Point _destination;

        /// <summary>
        /// Конечная позиция, до которой может дойти игровой объект в текущем перемещении
        /// </summary>
        private FloatPoint _destinationFloat;

        /// <summary>
        /// Трек перемещения по агресту не проверяемых вручную обекта
        /// </summary>
        private List<Point> _ownTrackList = new List<Point>();

        /// <summary>
        /// Агрегат не проверяемых вручную обекта с точками Vector2
        /// </summary>
        private List<FloatPoint> _ownTrackListFloat = new List<FloatPoint>();

        /// <summary>
        /// Флаг для перемещения игрового объекта по мелкому списку
        /// </summary>
        private bool _flagMoveByOwnTrackList;

        /// <summary>
        /// Флаг для перемещения игрового объекта по мелкому списку
        /// </summary>
        private bool _flagMoveByOwnTrackListFloat;

        #endregion
        
        #region Свойства ScaleDown, ScaleGrow, Transparency

        /// <summary>
        /// Флаг для уменьшения размера игрового объекта головоломки
        /// </summary>
        private bool _flagScaleDown;

        /// <summary>
        /// Флаг для увеличения размера игрового объекта головоломки
        /// </summary>
        private bool _flagScaleGrow;

        /// <summary>
        /// Дефолтный размер игрового объекта головоломки
        /// </summary>
        private Vector3 _defaultScale;

        /// <summary>
        /// Флаг для определения выполняется ли сейчас анимация, вызванная через MoveByOwnTrackList
        /// </summary>
        private bool _isAtOwnTrackList;

        /// <summary>
        /// Флаг для определения выполняется ли сейчас анимация, вызванная через MoveByOwnTrackListFloat
        /// </summary>
        private bool _isAtOwnTrackListFloat;

        /// <summary>
        /// Флаг для определения проигрывается ли сейчас анимация перемещения
        /// </summary>
        private bool _isAtMoving;

        /// <summary>
        /// Флаг для определения проигрывается ли сейчас анимация уменьшения
        /// </summary>
        private bool _isAtScaleDown;

        /// <summary>
        /// Флаг для определения проигрывается ли сейчас анимация увеличения
        /// </summary>
        private bool _isAtScaleGrow;

        /// <summary>
        /// Флаг для определения проигрывается ли сейчас анимация изменения прозрачности
        /// </summary>
        private bool _isAtTransparencyGrow;

        /// <summary>
        /// Максимально уменьшьенный размер объекта
        /// </summary>
        private Vector3 _targetScaleDown;

        /// <summary>
        /// Допустимая позиция объекта для распада
        /// </summary>
        private Vector3 _targetPosition;

        /// <summary>
        /// Позиция объекта для распада
        /// </summary>
        private Transform _puzzleTransform;

        #endregion

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="configuration">Конфигурация игрового объекта головоломки</param>
        public OriginalMovable(IStrategyConfiguration<T> configuration)
        {
            _configuration = configuration;
            _isAtTransparencyGrow = false;

            // Позиции
            _puzzleGameObject = configuration.ComponentMain;
            _puzzleTransform = _puzzleGameObject.transform;

            // OwnTrack
            _isAtOwnTrackList = false;
            _flagMoveByOwnTrackList = false;

            _isAtOwnTrackListFloat = false;
            _flagMoveByOwnTrackListFloat = false;
            
            _defaultScale = _puzzleTransform.localScale;
        }

        #region Перемещения, ScaleUp, ScaleDown и тд

        /// <summary>
        /// Перемещение игрового объекта головоломки на определенную позицию
        /// </summary>
        /// <param name="point">Конечная координатная позиция</param>
        /// <param name="movementCharacter">Тип перемещения игрового объекта головоломки</param>
        /// <returns>Ничего не возвращается</returns>
        public void MoveToPosition(Point point, MovementCharacterEnum movementCharacter)
        {
            // Если нет PuzzleObject, то выходим
            if (_puzzleGameObject == null) return;

            // Если начальная позиция равно конечной, то нет смысла производить перемещения
            if (_puzzleGameObject.Coordinates == point)
            {
                return;
            }

            // Устанавливаем тип перемещения объекта
            _movementCharacter = movementCharacter;

            // Сохраняем начальную скорость
            _defaultSpeed = _puzzleGameObject.Speed;
            
            // Получаем точки
            _endPositionX = point.X;
            _endPositionY = point.Y;
            _targetPosition = new Vector3((_endPositionX + _puzzleGameObject.StartOffset.X) * ratioPositioningX +
                                              deltaPositioningX,
                                              (_endPositionY + _puzzleGameObject.StartOffset.Y) * ratioPositioningY +
                                              deltaPositioningY,
                                              _puzzleGameObject.FixedZPosition);
                        
            // Проверка на диагоналище
            CheckDiagonalCharacter(_endPositionX, _endPositionY);

            // Размер объекта
            _puzzleTransform.localScale = _puzzleGameObject.DefaultScaleState;

            // Установка Эффекта
            SetFallDownEffect();

            // Флаг, что можно двигать
            _isAtMoving = true;

            // Указываем что движемся
            _moveToPositionFlag = true;

            if (_callEventFlag == CharacterCallMoving.External)
            {
                _puzzleGameObject.OnChanged(EventMessages.EventStartMoveGameObject, null);

                // Сообщаем звуку, что объект упал
                if (_puzzleGameObject.ObjectType == ObjectTypeEnum.SpecialDropping &&
                    _endPositionY != 0)
                {
                    _puzzleGameObject.OnChanged(EventMessages.EventSoundInvokeForPuzzle, null);
                }
            }
        }

        /// <summary>
        /// Установка эффекта
        /// </summary>
        private void SetFallDownEffect()
        {
            // Получаем интерфейс для эффекта
            var effectable = _puzzleGameObject.MoveEffect;
            
            // Если объект удаляется
            if (_puzzleGameObject.IsWithFallDownEffect)
            {
                // Устанавливаем состояние для показа
                if (effectable != null)
                {
                    effectable.StartWatchFallEffect();
                }
            }
            else
            {
                // Останавливаем показ
                if (effectable != null)
                {
                    effectable.StopWatchFallEffect();
                }
            }
        }

        /// <summary>
        /// Обновление позиции объекта при параметре _moveToPositionFlag
        /// </summary>
        private void UpdateMoveToPosition()
        {
            // Если нужно перемещать объект на заданное значение
            if (_moveToPositionFlag)
            {
                // Проверка на превышение стандартной скорости перемещения в диагональных объектов у обычного перемещения
                if (_puzzleGameObject.IsIncreaseSpeed)
                {
                    // Если перемещения были диагональными, то устанавливаем состояние на то, что они уже не могут быть таковыми
                    if (_isDiagonalMovements)
                    {
                        _isDiagonalMovements = false;
                    }
                }
                else
                {
                    // Если перемещения были диагональными, то устанавливаем состояние на то, что они уже не могут быть таковыми
                    if (_isDiagonalMovements)
                    {
                        // Сохраняем начальную скорость
                        _defaultSpeed = _puzzleGameObject.Speed;

                        // Изменяем скорость в большую сторону только для первого раза перемещения диагональных объектов
                        _puzzleGameObject.Speed = 1.42f * _puzzleGameObject.Speed;

                        _isDiagonalMovements = false;
                    }
                }

                // Перемещение к позиции сцены
                float step = _puzzleGameObject.Speed * 100 * Time.deltaTime;

                // Обновление позиции
                _puzzleTransform.position = Vector3.MoveTowards(_puzzleTransform.position, _targetPosition, step);

                // Проверяем положение
                SetWithinGridVisibility();

                // Проверка на положение (и отключения флага для дельнейших перемещений)
                if (CheckPositioning(_targetPosition.x, _targetPosition.y))
                {
                    // Устанавливаем позицию объекта уже в головоломке
                    _puzzleGameObject.Coordinates = new Point(_endPositionX, _endPositionY);

                    // Здесь определяется тип перемещения
                    if (_movementCharacter == MovementCharacterEnum.OwnTrack)
                    {
                        FollowByOwnTrackIfPossible();
                    }
                    else
                    {
                        StopMove();
                    }
                }
            }
        }

        /// <summary>
        /// Установка состояния видимости игрового объекта головоломки в пределах поля
        /// </summary>
        private void SetWithinGridVisibility()
        {
            // Отключаем объект, если он выходит за пределы видимости
            if (_puzzleTransform.position.y < 0.5 || _puzzleTransform.position.y > _configuration.DimY - 1d)
            {
                _puzzleGameObject.SetInGridVisibility(false);
            }
            else
            {
                _puzzleGameObject.SetInGridVisibility(true);
            }
        }

        /// <summary>
        /// Обновление позиции объекта при параметре _moveToPositionFlagFloat
        /// </summary>
        private void UpdateMoveToPositionFloat()
        {
            // Если нужно перемещать объект на заданное значение
            if (_moveToPositionFlagFloat)
            {
                // Проверка на превышение стандартной скорости перемещения в диагональных объектов у обычного перемещения
                if (_puzzleGameObject.IsIncreaseSpeed)
                {
                    // Если перемещения были диагональными, то устанавливаем состояние на то, что они уже не могут быть таковыми
                    if (_isDiagonalMovements)
                    {
                        _isDiagonalMovements = false;
                    }
                }
                else
                {
                    // Если перемещения были диагональными, то устанавливаем состояние на то, что они уже не могут быть таковыми
                    if (_isDiagonalMovements)
                    {
                        // Сохраняем начальную скорость
                        _defaultSpeed = _puzzleGameObject.Speed;

                        // Изменяем скорость в большую сторону только для первого раза перемещения диагональных объектов
                        _puzzleGameObject.Speed = Mathf.Sqrt(2f) * _puzzleGameObject.Speed;

                        _isDiagonalMovements = false;
                    }
                }

                // Перемещение к позиции сцены
                float step = _puzzleGameObject.Speed * 100 * Time.deltaTime;

                // Обновление позиции
                _puzzleTransform.position = Vector3.MoveTowards(_puzzleTransform.position, _targetPosition, step);

                // Проверка на положение (и отключения флага для дельнейших перемещений)
                if (CheckPositioning(_targetPosition.x, _targetPosition.y))
                {
                    // Устанавливаем позицию объекта уже в головоломке
                    _puzzleGameObject.CoordinatesFloat = new FloatPoint(_endPositionXFloat, _endPositionYFloat);

                    // Здесь определяется тип перемещения
                    if (_movementCharacter == MovementCharacterEnum.OwnTrack)
                    {
                        FollowByOwnTrackIfPossibleFloat();
                    }
                    else
                    {
                        StopMoveFloat();
                    }
                }
            }
        }

        /// <summary>
        /// Если возможно следовать по заранее заготовленному маршруту
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        private void FollowByOwnTrackIfPossible()
        {
            // Проверка на диапазон значения свойства
            if (_ownTrackCounter < _puzzleGameObject.OwnTrackList.Count)
            {
                // Указываем внутренний вызов метода перемещения
                _callEventFlag = CharacterCallMoving.Internal;

                // Устанавливаем начальную скорость
                _puzzleGameObject.Speed = _defaultSpeed;

                // Устанавливаем следующие значения конечной точки маршрута перемещения объекта
                Point nextOwnTrackPoint = _puzzleGameObject.OwnTrackList[_ownTrackCounter];
                _endPositionX = nextOwnTrackPoint.X;
                _endPositionY = nextOwnTrackPoint.Y;
                _targetPosition = new Vector3((_endPositionX + _puzzleGameObject.StartOffset.X) * ratioPositioningX +
                                              deltaPositioningX,
                                              (_endPositionY + _puzzleGameObject.StartOffset.Y) * ratioPositioningY +
                                              deltaPositioningY,
                                              _puzzleGameObject.FixedZPosition);

                // Проверка на одагональность
                CheckDiagonalCharacter(_endPositionX, _endPositionY);
            }

            // Проверка на последний маршруток для проверки проигрываемых анимаций координат сразу после него
            if (_ownTrackCounter == _puzzleGameObject.OwnTrackList.Count)
            {
                // Устанавливаем новый режим перемещения
                _movementCharacter = MovementCharacterEnum.AutoSearchAtBottomMove;

                // Устанавливаем флаг
                _isAtOwnTrackList = false;

                // Останавливаем движение
                StopMove();
            }

            // Увеличиваем значение свойства на единицу
            _ownTrackCounter++;
        }

        /// <summary>
        /// Если возможно следовать по заранее заготовленному маршруту
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        private void FollowByOwnTrackIfPossibleFloat()
        {
            // Проверка на диапазон значения свойства
            if (_ownTrackCounter < _puzzleGameObject.OwnTrackListFloat.Count)
            {
                // Указываем внутренний вызов метода перемещения
                _callEventFlag = CharacterCallMoving.Internal;

                // Устанавливаем начальную скорость
                _puzzleGameObject.Speed = _defaultSpeed;

                // Устанавливаем следующие значения конечной точки маршрута перемещения объекта
                FloatPoint nextOwnTrackPoint = _puzzleGameObject.OwnTrackListFloat[_ownTrackCounter];
                _endPositionXFloat = nextOwnTrackPoint.X;
                _endPositionYFloat = nextOwnTrackPoint.Y;
                _targetPosition = new Vector3((_endPositionXFloat + _puzzleGameObject.StartOffset.X) * ratioPositioningX +
                                              deltaPositioningX,
                                              (_endPositionYFloat + _puzzleGameObject.StartOffset.Y) * ratioPositioningY +
                                              deltaPositioningY,
                                              _puzzleGameObject.FixedZPosition);

                // Проверка на одагональность
                CheckDiagonalCharacter(_endPositionXFloat, _endPositionYFloat);
            }

            // Проверка на последний маршруток для проверки проигрываемых анимаций координат сразу после него
            if (_ownTrackCounter == _puzzleGameObject.OwnTrackListFloat.Count)
            {
                // Устанавливаем новый режим перемещения
                _movementCharacter = MovementCharacterEnum.AutoSearchAtBottomMove;

                // Устанавливаем флаг
                _isAtOwnTrackListFloat = false;

                // Останавливаем движение
                StopMoveFloat();
            }

            // Увеличиваем значение свойства на единицу
            _ownTrackCounter++;
        }

        /// <summary>
        /// Проверка положения объекта
        /// </summary>
        /// <param name="endX">X координата конечной позиции</param>
        /// <param name="endY">Y координата конечной позиции</param>
        /// <returns>Возвращается true если объект находится в конечной позиции и false если нет</returns>
        private bool CheckPositioning(int endX, int endY)
        {
            // Проверка на достижение объектом конечной позиции
            if (_puzzleTransform.position == new Vector3(endX, endY, _puzzleGameObject.FixedZPosition))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Проверка положения объекта
        /// </summary>
        /// <param name="endX">X координата конечной позиции</param>
        /// <param name="endY">Y координата конечной позиции</param>
        /// <returns>Возвращается true если объект находится в конечной позиции и false если нет</returns>
        private bool CheckPositioning(float endX, float endY)
        {
            // Проверка на достижение объектом конечной позиции
            if (_puzzleTransform.position == new Vector3(endX, endY, _puzzleGameObject.FixedZPosition))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Проверка на диагональность потребителя
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        private void CheckDiagonalCharacter(int endX, int endY)
        {
            // Если координаты окажутся диагональными
            if (endX != _puzzleGameObject.CoordinateX && endY != _puzzleGameObject.CoordinateY)
            {
                _isDiagonalMovements = true;
            }
        }
        
        /// <summary>
        /// Проверка на диагональность потребителя
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        private void CheckDiagonalCharacter(float endX, float endY)
        {
            // Если координаты окажутся диагональными
            if (Math.Abs(endX - _puzzleGameObject.CoordinateXFloat) > 0.1f &&
                Math.Abs(endY - _puzzleGameObject.CoordinateYFloat) > 0.1f)
            {
                _isDiagonalMovements = true;
            }
        }

        /// <summary>
        /// Остановка перемещения игрового объекта головоломки
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        private void StopMove()
        {
            // Указываем внешний вызов метода перемещения
            _callEventFlag = CharacterCallMoving.External;

            // Отключаем действие
            _moveToPositionFlag = false;

            // Флаг для диагональных объектов
            _isDiagonalMovements = false;

            // Возобновляем начальную интенсионность
            _puzzleGameObject.Speed = _defaultSpeed;
            
            _isAtMoving = false;

            _ownTrackCounter = 0;

            // Сигнал о достижении конечной позиции
            _puzzleGameObject.OnChanged(EventMessages.EventMoveToPositionEnd, null);
        }

        /// <summary>
        /// Остановка перемещения игрового объекта головоломки
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        private void StopMoveFloat()
        {
            // Указываем внешний вызов метода перемещения
            _callEventFlag = CharacterCallMoving.External;

            // Отключаем действие
            _moveToPositionFlagFloat = false;

            // Флаг для диагональных объектов
            _isDiagonalMovements = false;

            // Возобновляем начальную интенсионность
            _puzzleGameObject.Speed = _defaultSpeed;

            _isAtMoving = false;

            _ownTrackCounter = 0;

            // Сигнал о достижении конечной позиции
            _puzzleGameObject.OnChanged(EventMessages.EventMoveToPositionEnd, null);
        }

        /// <summary>
        /// Перемещение игрового объекта головоломки на определенную позицию
        /// </summary>
        /// <param name="coordinateX">Конечная координата x</param>
        /// <param name="coordinateY">Конечная координата y</param>
        /// <returns>Ничего не возвращается</returns>
        public void MoveToPosition(int coordinateX, int coordinateY)
        {
            Point point = new Point(coordinateX, coordinateY);
            MoveToPosition(point, MovementCharacterEnum.Classic);
        }

        /// <summary>
        /// Перемещение игрового объекта головоломки на определенную позицию
        /// </summary>
        /// <param name="point">Конечная координатная позиция</param>
        /// <param name="movementCharacter">Тип перемещения игрового объекта головоломки</param>
        /// <returns>Ничего не возвращается</returns>
        public void MoveToPosition(FloatPoint point, MovementCharacterEnum movementCharacter)
        {
            // Если начальная позиция равно конечной, то нет смысла производить перемещения
            if (_puzzleGameObject.CoordinatesFloat == point)
            {
                return;
            }

            // Устанавливаем тип перемещения объекта
            _movementCharacter = movementCharacter;

            // Указываем, что движемся
            _isAtMoving = true;

            // Сохраняем начальную скорость
            _defaultSpeed = _puzzleGameObject.Speed;

            // Получаем точки
            _endPositionXFloat = point.X;
            _endPositionYFloat = point.Y;
            _targetPosition = new Vector3((_endPositionXFloat + _puzzleGameObject.StartOffset.X) * ratioPositioningX +
                                              deltaPositioningX,
                                              (_endPositionYFloat + _puzzleGameObject.StartOffset.Y) * ratioPositioningY +
                                              deltaPositioningY,
                                              _puzzleGameObject.FixedZPosition);

            // Проверка на диагоналище
            CheckDiagonalCharacter(_endPositionXFloat, _endPositionYFloat);

            // Размер объекта
            _puzzleTransform.localScale = _puzzleGameObject.DefaultScaleState;

            // Установка Эффекта
            SetFallDownEffect();

            // Сообщение о том, что перемещение было начато объектом
            if (_callEventFlag == CharacterCallMoving.External)
            {
                _puzzleGameObject.OnChanged(EventMessages.EventStartMoveGameObject, null);
            }

            // Указываем что движемся
            _moveToPositionFlagFloat = true;
        }

        /// <summary>
        /// Обновление каждый кадр
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        public void CustomUpdate()
        {
            // Обновление позиции объекта при параметре MoveToPosition
            UpdateMoveToPosition();

            // Обновление позиции объекта при параметре MoveToOwnTrackList
            UpdateMoveByOwnTrackList();

            // Обновление позиции объектов с точкой типа Vector2 при параметре MoveToPositionFloat
            UpdateMoveToPositionFloat();

            // Обновление позиции объектов с точкой типа Vector2 при параметре MoveToOwnTrackListFloat
            UpdateMoveByOwnTrackListFloat();

            // Обновление размера объекта при параметре ScaleDown
            UpdateScaleDown();

            // Обновление размера объекта при параметре ScaleGrow
            UpdateScaleGrow();
        }

        /// <summary>
        /// Обновление размера объекта при параметре ScaleDown
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        private void UpdateScaleDown()
        {
            // Если нужно уменьшать объект
            if (_flagScaleDown)
            {
                // Шаг изменения размера
                float step = _puzzleGameObject.Speed * 90 * Time.deltaTime;

                // Обновление размера
                _puzzleTransform.localScale = Vector3.MoveTowards(_puzzleTransform.localScale, _targetScaleDown, step);

                // Проверка на достижение минимального размера
                if (CheckScaleDown(_targetScaleDown))
                {
                    // Выключаем текстуру
                    if (_puzzleGameObject.renderer != null)
                    {
                        _puzzleGameObject.renderer.enabled = false;
                        PuzzleGameObject componentCustom = _puzzleGameObject.Configuration.ComponentCustom;
                        if (componentCustom != null)
                        {
                            componentCustom.renderer.enabled = false;
                        }
                    }
                    
                    // Сбрасываем статус проигрывания анимации сразу после ее окончания
                    _flagScaleDown = false;

                    // Сбрасываем статус действия
                    _isAtScaleDown = false;
                }
            }
        }

        /// <summary>
        /// Обновление размера объекта при параметре ScaleGrow
        /// </summary>
        private void UpdateScaleGrow()
        {
            // Если нужно увеличивать объект
            if (_flagScaleGrow)
            {
                // Шаг изменения размера
                float step = _puzzleGameObject.Speed * 90 * Time.deltaTime;

                // Обновление размера
                _puzzleTransform.localScale =
                        Vector3.MoveTowards(_puzzleTransform.localScale, _defaultScale, step);

                // Проверка на достижение исходного размера
                if (CheckScaleGrow(_defaultScale))
                {
                    // Включаем текстуру
                    PuzzleGameObject componentCustom = _puzzleGameObject.Configuration.ComponentCustom;
                    if (componentCustom != null)
                    {
                        componentCustom.renderer.enabled = true;
                    }

                    // Сбрасываем статус проигрывания анимации сразу после ее окончания
                    _flagScaleGrow = false;

                    // Сбрасываем статус действия
                    _isAtScaleGrow = false;
                }
            }
        }

        /// <summary>
        /// Проверка на достижение максимального размера объекта
        /// </summary>
        /// <param name="targetScale">Трансформации игрового объекта</param>
        /// <returns>Возвращается true если объект достиг максимального размера</returns>
        private bool CheckScaleGrow(Vector3 targetScale)
        {
            if (_puzzleTransform.localScale.x >= targetScale.x)
            {
                if (_puzzleTransform.localScale.y >= targetScale.y)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Проверка на достижение минимального размера объекта
        /// </summary>
        /// <param name="targetScale">Трансформации игрового объекта</param>
        /// <returns>Возвращается true если объект достиг минимального размера</returns>
        private bool CheckScaleDown(Vector3 targetScale)
        {
            if (_puzzleTransform.localScale.x <= targetScale.x)
            {
                if (_puzzleTransform.localScale.y <= targetScale.y)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Свойство для определения выполняется ли анимация перемещения
        /// </summary>
        public bool IsAtMoving
        {
            get
            {
                return _isAtMoving;
            }
            set
            {
                _isAtMoving = value;
            }
        }

        /// <summary>
        /// Свойство для определения выполняется ли анимация уменьшения
        /// </summary>
        public bool IsAtScaleDown
        {
            get
            {
                return _isAtScaleDown;
            }
        }

        /// <summary>
        /// Свойство для определения выполняется ли анимация увеличения
        /// </summary>
        public bool IsAtScaleGrow
        {
            get
            {
                return _isAtScaleGrow;
            }
        }

        /// <summary>
        /// Свойство для определения выполняется ли анимация изменения прозрачности
        /// </summary>
        public bool IsAtTransparencyGrow
        {
            get
            {
                return _isAtTransparencyGrow;
            }
        }

        /// <summary>
        /// Свойство для получения игрового объекта головоломки
        /// </summary>
        public PuzzleGameObject PuzzleObject
        {
            get
            {
                return _puzzleGameObject;
            }
            set
            {
                _puzzleGameObject = value;
            }
        }

        /// <summary>
        /// Копия главного входа
        /// </summary>
        public ActionAreaGameObject PlayerObject { get; set; }

        /// <summary>
        /// Свойство для получения трека перемещения не проверяемых вручную обекта
        /// </summary>
        public List<Point> OwnTrackList
        {
            get
            {
                return _ownTrackList;
            }
            set
            {
                _ownTrackList = value;
            }
        }

        /// <summary>
        /// Свойство для получения начальной позиции трека перемещения не проверяемых вручную обекта
        /// </summary>
        public Point StartPosition { get; set; }

        /// <summary>
        /// Агрегат не проверяемых вручную обекта с плавующей точкой
        /// </summary>
        public List<FloatPoint> OwnTrackListFloat
        {
            get
            {
                return _ownTrackListFloat;
            }
            set
            {
                _ownTrackListFloat = value;
            }
        }

        /// <summary>
        /// Свойство для получения начальной позиции не проверяемых вручную обекта с плавующей точкой
        /// </summary>
        public FloatPoint StartPositionFloat { get; set; }

        /// <summary>
        /// Свойство для перемещения игрового объекта на определенную позицию
        /// </summary>
        public Point TrackDestination { get; set; }

        #endregion 

        #region Методы IPlayerObject

        /// <summary>
        /// Уменьшение объекта
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        public void ScaleDown()
        {
            // Через другие методы можно уменьшить объект
            _flagScaleDown = true;

            // Установка флага для активного действия
            _isAtScaleDown = true;

            // Записываем текущий размер игрового объекта для будущего использования
            _defaultScale = _puzzleTransform.localScale;

            // Задаем определенное значения для будущего
            _targetScaleDown = new Vector3(0.00001f, 0.00001f, 0.00001f);
        }

        /// <summary>
        /// Увеличение объекта
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        public void ScaleGrow()
        {
            // Через другие методы можно увеличить объект
            _flagScaleGrow = true;

            // Установка флага для активного действия
            _isAtScaleGrow = true;

            // Включаем текстуру
            if (_puzzleGameObject.renderer != null)
            {
                _puzzleGameObject.renderer.enabled = true;
            }
        }

        /// <summary>
        /// Изменение прозрачности объекта
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        public void TransparencyGrow()
        {
        }

        /// <summary>
        /// Свойство для определения статуса вызова MoveByOwnTrackList или не проверяемых вручную обекта
        /// </summary>
        public bool IsAtOwnTrackList { get { return _isAtOwnTrackList; } }

        /// <summary>
        /// Свойство для определения статуса вызова MoveByOwnTrackList или не проверяемых вручную обекта с
        /// типом Vector3
        /// </summary>
        public bool IsAtOwnTrackListFloat { get { return _isAtOwnTrackListFloat; } }

        /// <summary>
        /// Перемещение по агрегату не проверяемых вручную обекта
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        public void MoveByOwnTrackList()
        {
            // Проверка на пустоту
            List<Point> ownTrackList = _puzzleGameObject.OwnTrackList;
            if (ownTrackList.Count == 0)
            {
                return;
            }

            // Удаляем первый элемент, если он совпадает с начальной позицией объекта
            Point point = new Point(ownTrackList[0].X, ownTrackList[0].Y);
            if (_puzzleGameObject.Coordinates == point)
            {
                ownTrackList.Remove(point);
            }

            // Проверка на пустоту (мало ли вдруг имеем 1 элемент и он совпал с элементом текущей позиции объекта,
            // тогда после удаления мы получим пустой список
            if (_puzzleGameObject.OwnTrackList.Count != 0)
            {
                // Очищаем список на предмет наличия в нем двух одинаковых соседствующих элементов
                ApplyFilterToList();

                // Сохраняем первоначальную позицию если таковой нет
                Point point1 = _puzzleGameObject.OwnTrackList[0];
                _validStartPosition = point1;

                // Анимация по треку включена
                _flagMoveByOwnTrackList = true;

                // Текущее действие
                _isAtOwnTrackList = true;

                // Определение последней точки трека
                Point point2 = _puzzleGameObject.OwnTrackList[_puzzleGameObject.OwnTrackList.Count - 1];
                _destination = point2;
            }
        }

        /// <summary>
        /// Перемещение по агрегату не проверяемых вручную обекта с типом Vector2 
        /// </summary>
        /// <returns>Ничего не возвращается</returns>
        public void MoveByOwnTrackListFloat()
        {
            // Проверка на пустоту
            List<FloatPoint> ownTrackList = _puzzleGameObject.OwnTrackListFloat;
            if (ownTrackList.Count == 0)
            {
                return;
            }

            // Удаляем первый элемент, если он совпадает с начальной позицией объекта
            FloatPoint point = new FloatPoint(ownTrackList[0].X, ownTrackList[0].Y);
            if (_puzzleGameObject.CoordinatesFloat == point)
            {
                ownTrackList.Remove(point);
            }

            // Проверка на пустоту (мало ли вдруг имеем 1 элемент и он совпал с элементом текущей позиции объекта,
            // тогда после удаления мы получим пустой список
            if (_puzzleGameObject.OwnTrackListFloat.Count != 0)
            {
                // Очищаем список на предмет наличия в нем двух одинаковых соседствующих элементов
                ApplyFilterToListFloat();

                // Сохраняем первоначальную позицию если таковой нет
                FloatPoint point1 = _puzzleGameObject.OwnTrackListFloat[0];
                _validStartPositionFloat = point1;

                // Анимация по треку включена
                _flagMoveByOwnTrackListFloat = true;

                // Текущее действие
                _isAtOwnTrackListFloat = true;

                // Определение последней точки трека
                FloatPoint point2 = _puzzleGameObject.OwnTrackListFloat[_puzzleGameObject.OwnTrackListFloat.Count - 1];
                _destinationFloat = point2;
            }
        }

        /// <summary>
        /// Применение фильтра к списку, что бы последовательные два значения не были одинаковы
        /// </summary>
        private void ApplyFilterToList()
        {
            int count = _puzzleGameObject.OwnTrackList.Count;
            for (int i = 1; i < count; i++)
            {
                if (_puzzleGameObject.OwnTrackList[i] == _puzzleGameObject.OwnTrackList[i - 1])
                {
                    _puzzleGameObject.OwnTrackList.RemoveAt(i);
                    count--;
                    i--;
                }
            }
        }

        /// <summary>
        /// Применение фильтра к списку, что бы последовательные два значения не были одинаковы
        /// </summary>
        private void ApplyFilterToListFloat()
        {
            int count = _puzzleGameObject.OwnTrackListFloat.Count;
            for (int i = 1; i < count; i++)
            {
                if (_puzzleGameObject.OwnTrackListFloat[i] == _puzzleGameObject.OwnTrackListFloat[i - 1])
                {
                    _puzzleGameObject.OwnTrackListFloat.RemoveAt(i);
                    count--;
                    i--;
                }
            }
        }

        /// <summary>
        /// Обновление позиции объекта при параметре MoveToOwnTrackList
        /// </summary>
        private void UpdateMoveByOwnTrackList()
        {
            // Если нужно перемещать игровой объект головоломки по отдельному списку координат
            if (_flagMoveByOwnTrackList)
            {
                MoveToPosition(_validStartPosition, MovementCharacterEnum.OwnTrack);

                // Сбрасываем статус запущенной анимации
                _flagMoveByOwnTrackList = false;
            }
        }

        /// <summary>
        /// Обновление позиции объекта с типом Vector2 позиции при параметре MoveToOwnTrackListFloat
        /// </summary>
        private void UpdateMoveByOwnTrackListFloat()
        {
            // Если нужно перемещать игровой объект головоломки по отдельному списку координат
            if (_flagMoveByOwnTrackListFloat)
            {
                MoveToPosition(_validStartPositionFloat, MovementCharacterEnum.OwnTrack);

                // Сбрасываем статус запущенной анимации
                _flagMoveByOwnTrackListFloat = false;
            }
        }

        #endregion

        #region Свойства MoveToPositionEx

        /// <summary>
        /// Свойство для определения был ли сделан вызов MoveToPositionEx для игрового объекта
        /// </summary>
        public MovementCharacterEnum MovementCharacter
        {
            get
            {
                return _movementCharacter;
            }
            set
            {
                _movementCharacter = value;
            }
        }

        #endregion
    }
}
