/*
 * Turns runes on a tracked path into power-ups that depend on the player role.
 * CheckWorkerValidation looks at the path's coloured objects to decide whether the worker takes
 * part. PreUpdateManageWorker then stores the path end and runs Manage at once, which applies the
 * Warrior, Ranger or Mage rule. Each rule picks a power-up type and count from the path length and
 * passes them to CreatePowerUp, which chooses runes through GetPretenderRunes and replaces each
 * one through ChangeByPowerUp. MeetSpecificPoint later compares the previous and current worker
 * modes to decide whether to report finishing or to open the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Configuration.Constants;
using Assets.Scripts.Data;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.GameplayWorkers.Managers;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GameplayWorkers
{
    /// <summary>
    /// This is the worker that is responsible for power up creation.
    /// </summary>
    public class WorkerCreatorPowerUp : BaseWorker
    {
        /// <summary>
        /// Storage taken from the supervisor; ChangeByPowerUp adds each new power-up object through
        /// it.
        /// </summary>
        private readonly IObjectStorage<PuzzleGameObject> _objectsStorage;

        public WorkerCreatorPowerUp(ICellSuperVisor cellSuperVisor)
            : base(cellSuperVisor)
        {
            // MeetSpecificPoint compares incoming messages with the first key set below and passes
            // the second one when it reports the worker finished.
            _objectsStorage = _CellSuperVisor.ObjectsStorage;
            _MessageMeetSpecificPoint = EventMessages.EventMeetLastTrackedPointAtWorkerCreatorPowerUp;
            _RequireOpeningUpdateMessage = EventMessages.EventRequireOpenUpdateAtCreatorPowerUp;
            PlayUnit = GamePlayActUnit.CreationPowerUp;
        }

        /// <summary>
        /// This method defines that worker can or can not maneg the task within the tracked points path.
        /// </summary>
        /// <returns></returns>
        protected override bool CheckWorkerValidation()
        {
            var trackedPoints = _CellSuperVisor.TrackedPoints;
            // Objects are looked up for every tracked point, and objects whose colour is Undefined
            // are left out of the coloured set, so the two counts differ exactly when uncoloured
            // objects lie on the path.
            var gameObjectsByPoints = _PlayHelper.GetGameObjectsByPoints(trackedPoints);
            var gameObjectsAsTracked = gameObjectsByPoints.FindAll(o => o.Color != ColorEnum.Undefined);
            var foundRune = gameObjectsAsTracked.Find(o => o.ObjectGroup == ObjectGroupEnum.Rune);
            // At least one coloured object must be a rune; otherwise the worker never takes part,
            // however long the path is.
            if (!foundRune) return false;

            // When every object on the path is coloured, the path qualifies as soon as its length
            // is a multiple of any entry of CreatorPowerUpArray; the loop returns on the first
            // match.
            if (gameObjectsAsTracked.Count != 0 &&
                gameObjectsAsTracked.Count == gameObjectsByPoints.Count)
            {
                foreach (var number in GamePlayConstants.CreatorPowerUpArray.Where(number => gameObjectsAsTracked.Count%number == 0))
                {
                    return true;
                }
            }

            // If that check fails, nine or more coloured objects still qualify, even when
            // uncoloured objects are also on the path.
            return gameObjectsAsTracked.Count >= 9;
        }

        protected override void PreUpdateManageWorker(List<Point> trackedPoints)
        {
            base.PreUpdateManageWorker(trackedPoints);
            // When the base step leaves the worker out of this path, nothing is recorded and no
            // rune is changed.
            if (!_IsActual) return;
            // The path end is stored as FlashStartPoint before any rune is replaced; trackedPoints
            // must not be empty here, or the index throws.
            FlashStartPoint = trackedPoints[trackedPoints.Count - 1];
            Manage(); // По общему мнению управляет нажатием перед отработкой воркера на обновления карты.
            // Это было сделано в виду того, что изменение игрового объекта на другие компоненты должны бы
            // произойти в режиме анимации.
        }

        public override void MeetSpecificPoint(string message, Point point)
        {
            // While the worker is not taking part, every message goes to the base handling
            // unchanged.
            if (!_IsActual)
            {
                base.MeetSpecificPoint(message, point);
                return;
            }

            // Other messages are ignored while active; SetWorkerStatus runs before
            // ModeWorkerPrevious and ModeWorker are read.
            if (message == _MessageMeetSpecificPoint)
            {
                SetWorkerStatus();
                // A previous mode of Long resets the current mode to Long and reports the worker
                // finished with the open-update key.
                if (ModeWorkerPrevious == WorkerModeEnum.Long) // Для путей без пересечения с другими мощностями.
                {
                    ModeWorker = WorkerModeEnum.Long;
                    NotifyWorkerFinish(_RequireOpeningUpdateMessage, this);
                }
                if (ModeWorkerPrevious == WorkerModeEnum.Short) // Для путей с пересечением с другими мощностями.
                {
                    if (ModeWorker == WorkerModeEnum.Short)
                    {
                        NotifyWorkerFinish(_RequireOpeningUpdateMessage, this); // Переход к воркеру, завершающему пересечение
                        //  и отвечающему за окончательный скоринг.
                    }
                    else  // Переход к очередному воркеру, отвечающему за окончательный скоринг.
                    {
                        OpenEngineFinally();
                    }
                }
            }
        }

        protected override void Manage()
        {
            // Each rule reads the supervisor's tracked points; a role other than these three
            // creates no power-up.
            switch (PlayerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    ChangeByPowerUpWarrior(_CellSuperVisor.TrackedPoints);
                    break;
                case PlayerRoleEnum.MainRoleRanger:
                    ChangeByPowerUpRanger(_CellSuperVisor.TrackedPoints);
                    break;
                case PlayerRoleEnum.MainRoleMage:
                    ChangeByPowerUpMage(_CellSuperVisor.TrackedPoints);
                    break;
            }
        }

        /// <summary>
        /// Makre Mage power-ups changing : to the dagger, to the blaster or to the spitter.
        /// </summary>
        /// <param name="trackedPoints"></param>
        private void ChangeByPowerUpMage(List<Point> trackedPoints)
        {
            var gameObjectsByPoints = _PlayHelper.GetGameObjectsByPoints(trackedPoints);
            // The first coloured object gives every new power-up its colour; this relies on
            // validation having found a coloured rune, because Find returns null when there is
            // none.
            var gameObjectAsTracked = gameObjectsByPoints.Find(o => o.Color != ColorEnum.Undefined);
            var trackedColor = gameObjectAsTracked.Color;
            var temp = trackedPoints.Count;
            var tempMod2 = temp%7;
            var tempMod3 = temp%8;
            var tempMod4 = temp%9;
            // The branches are tried in order and the first zero remainder wins, so one path
            // creates at most one power-up type; a length that none of them divides creates
            // nothing.
            if (tempMod2 == 0)
            {
                var countPowerUp = temp / 5;
                CreatePowerUp(trackedPoints, countPowerUp, trackedColor, ObjectTypeEnum.PowerUpMageMatch5);
                return;
            }

            if (tempMod3 == 0)
            {
                var countPowerUp = temp / 6;
                CreatePowerUp(trackedPoints, countPowerUp, trackedColor, ObjectTypeEnum.PowerUpMageMatch6);
                return;
            }

            if (tempMod4 == 0)
            {
                var countPowerUp = temp / 7;
                CreatePowerUp(trackedPoints, countPowerUp, trackedColor, ObjectTypeEnum.PowerUpMageMatch7);
            }
        }

        /// <summary>
        /// Picks the runes that become power-ups by working back from the path end in steps of
        /// creationAmount; with ten objects, amount 2 and a step of 5, slot 0 takes the last rune
        /// of all ten and slot 1 the last rune among the first five.
        /// </summary>
        private PuzzleGameObject[] GetPretenderRunes(List<Point> trackedPoints, int amount, int creationAmount)
        {
            var gameObjectsByPoints = _PlayHelper.GetGameObjectsByPoints(trackedPoints);
            var pretenders = new PuzzleGameObject[amount];
            for (var i = 0; i < amount; i++)
            {
                // A prefix with no rune gives null here, and so does a step that runs past the
                // start, since Take with a negative count yields an empty sequence.
                pretenders[i] = gameObjectsByPoints.Take(gameObjectsByPoints.Count - i * creationAmount).LastOrDefault(o => o.ObjectGroup == ObjectGroupEnum.Rune);
            }
            var pretendersNull = Array.FindAll(pretenders, o => o == null);
            // If any slot is null, the per-slot choice is dropped completely and amount runes are
            // drawn by RandomProvider from all runes on the path.
            if (pretendersNull.Length > 0)
            {
                var listOfRunes = gameObjectsByPoints.FindAll(o => o.ObjectGroup == ObjectGroupEnum.Rune).ToList();
                return RandomProvider.GetRandomExclusiveSequenceByArray(amount, listOfRunes);
            }
            return pretenders;
        }

        private void ChangeByPowerUpRanger(List<Point> trackedPoints)
        {
            var gameObjectsByPoints = _PlayHelper.GetGameObjectsByPoints(trackedPoints);
            var runes = gameObjectsByPoints.FindAll(o => Helper.IsEqualGroupType(o.ObjectGroup, ObjectGroupEnum.Rune));
            // Unlike the other roles, Ranger needs every tracked object to be a rune, or nothing
            // is created; this also makes sure runes[0] exists for a non-empty path.
            if (runes.Count != trackedPoints.Count) return;

            var trackedColor = runes[0].Color;
            var temp = trackedPoints.Count;
            var tempMod2 = temp%5;
            var tempMod3 = temp%6;
            var tempMod4 = temp%7;
            // Divisors are tried as 5, then 6, then 7, and the count is the length divided by the
            // first one that fits: 10 points give two Match5, 12 give two Match6, 14 give two
            // Match7, 30 give six Match5 because 5 is tested first, and 8 give none.
            if (tempMod2 == 0)
            {
                var countPowerUp = temp/5;
                CreatePowerUp(trackedPoints, countPowerUp, trackedColor, ObjectTypeEnum.PowerUpRangerMatch5);
                return;
            }
            if (tempMod3 == 0)
            {
                var countPowerUp = temp/6;
                CreatePowerUp(trackedPoints, countPowerUp, trackedColor, ObjectTypeEnum.PowerUpRangerMatch6);
                return;
            }
            if (tempMod4 == 0)
            {
                var countPowerUp = temp/7;
                CreatePowerUp(trackedPoints, countPowerUp, trackedColor, ObjectTypeEnum.PowerUpRangerMatch7);
            }
        }

        private void ChangeByPowerUpWarrior(List<Point> trackedPoints)
        {
            var gameObjectsByPoints = _PlayHelper.GetGameObjectsByPoints(trackedPoints);
            var firstRuneInTrack = gameObjectsByPoints.Find(o => o.Color != ColorEnum.Undefined);
            var trackedColor = firstRuneInTrack.Color;
            var temp = trackedPoints.Count;
            var tempMod2 = temp % 7;
            var tempMod3 = temp % 8;
            var tempMod4 = temp % 9;
            // Any path of nine or more points creates exactly one Match7 power-up, so the
            // remainder branches below only serve shorter paths: 7 points give one Match5 and 8
            // points give one Match6.
            if (temp >= 9)
            {
                CreatePowerUp(trackedPoints, 1, trackedColor, ObjectTypeEnum.PowerUpWarriorMatch7);
                return;
            }
            if (tempMod2 == 0)
            {
                var countPowerUp = temp / 7;
                CreatePowerUp(trackedPoints, countPowerUp, trackedColor, ObjectTypeEnum.PowerUpWarriorMatch5);
                return;
            }
            if (tempMod3 == 0)
            {
                var countPowerUp = temp / 8;
                CreatePowerUp(trackedPoints, countPowerUp, trackedColor, ObjectTypeEnum.PowerUpWarriorMatch6);
                return;
            }
            
            if (tempMod4 == 0)
            {
                var countPowerUp = temp/9;
                CreatePowerUp(trackedPoints, countPowerUp, trackedColor, ObjectTypeEnum.PowerUpWarriorMatch7);
            }
        }

        /// <summary>
        /// Creates the power-ups: the first at the last tracked point, each next one the power-up's track length back.
        /// </summary>
        /// <param name="trackedPoints"></param>
        /// <param name="powerUpsAmount"></param>
        /// <param name="trackedColor"></param>
        /// <param name="powerUpType"></param>
        private void CreatePowerUp(List<Point> trackedPoints, int powerUpsAmount, ColorEnum trackedColor,
            ObjectTypeEnum powerUpType)
        {
            // The constant for the power-up type is used as the step between chosen runes, which
            // spaces the power-ups back along the path one track length apart.
            var requiredTrackLength = Helper.GetPowerUpConstant(powerUpType);
            var runesAsPretenders = GetPretenderRunes(trackedPoints, powerUpsAmount, requiredTrackLength);
            // runesAsPretenders must hold at least powerUpsAmount entries; the coordinates of each
            // chosen rune are replaced in turn.
            for (var i = 0; i < powerUpsAmount; i++)
            {
                ChangeByPowerUp(runesAsPretenders[i].Coordinates, trackedColor, powerUpType);
            }
        }

        /// <summary>
        /// This method does change the game object to power-up.
        /// </summary>
        /// <param name="changedPoint"></param>
        /// <param name="color"></param>
        /// <param name="powerUpType"></param>
        private void ChangeByPowerUp(Point changedPoint, ColorEnum color, ObjectTypeEnum powerUpType)
        {
            var cell = _CellSuperVisor[changedPoint.X, changedPoint.Y];
            WorkersManager workersManager = _CellSuperVisor.WorkersManager;
            // Scores are refreshed while the cell still holds the original object, before that
            // object is destroyed.
            workersManager.RefreshScores(cell);

            cell.DestroyGamePlayObject(); // при замене необходимо понижать скор..
            PuzzleGameObject bombGameObject;
            _objectsStorage.AddGameObject(powerUpType, changedPoint, out bombGameObject, FlashAreaEnum.NoneFlash, true);
            // The power-up is created at the same point without a flash, and only then is it given
            // the tracked colour, so it matches the path it came from.
            bombGameObject.Color = color;
        }
    }
}
