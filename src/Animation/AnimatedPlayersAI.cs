/*
 * Chooses and sequences the battle animation scenarios between the hero and the current enemy.
 * After each move, PlayInPreUpdate calls Attack on one side, checks whether the other side
 * survived, and picks a damage, defeat or no-activity scenario. It plays that scenario at once or
 * queues it behind the one already running. When a scenario finishes, the scenarios object raises
 * an event back here, and the handler clears the matching busy flag, removes defeated players,
 * updates the scorer, then plays the next queued scenario or reports the stop through
 * AnimationAIEvent. The four destruction and appearing flags are shared state, and
 * IsFreeFromKeyScenariosExecution combines them into one check.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.GamePlay;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Classes.Abilities;
using Assets.Scripts.Strategy.Classes.Abilities.Mediator;
using Assets.Scripts.Animation.Queue;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Assets.Scripts.Animation
{
    public partial class AnimatedPlayersAI : IAnimatedPlayersAI
    {
        /// <summary>
        /// The hero role set by SetActiveMainRole; InitMainRole throws while it is still Undefined.
        /// </summary>
        private PlayerRoleEnum _playerRole;
        private readonly ICellSuperVisor _cellSuperVisor;
        
        private readonly IObjectStorage<PuzzleGameObject> _objectStorage;
        private readonly IScenarios _scenarios;
        private readonly IScenariosQueue _scenariosQueue;

        /// <summary>
        /// Set by SetActiveEnemyRole and reset to Undefined when an enemy destruction scenario
        /// finishes, so InitEnemyRole throws until a new enemy role is set.
        /// </summary>
        private PlayerRoleEnum _enemyActiveRole;
        private IScorer<PuzzleGameObject, ActionAreaGameObject> _scorer;

        /// <summary>
        /// Busy flags: each one is set when its destruction or appearing scenario starts, and
        /// SetStateFlags clears it only when that same scenario reports that it stopped.
        /// </summary>
        private bool _isEnemyAtDestruction;
        private bool _isMainRoleAtDestruction;
        private bool _isEnemyAtAppearing;
        private bool _isMainRoleAtAppearing;

        /// <summary>
        /// The gear of the last hero removed by ProcessDestructionOfHeroes, reused when the hero is
        /// respawned; it stays null until a hero has been removed.
        /// </summary>
        private List<EquipmentIdentifierStruct> _lastEquipmentList;

        public AnimatedPlayersAI(ICellSuperVisor cellSuperVisor)
        {
            _cellSuperVisor = cellSuperVisor;
            _scorer = _cellSuperVisor.Scorer;
            _objectStorage = cellSuperVisor.ObjectsStorage;
            _scenarios = new AnimationScenarios(cellSuperVisor, this);
            _scenariosQueue = new ScenariosQueue();
            // This subscription is what moves the queue forward: every dequeue happens in the stop
            // callback, so without it queued scenarios would never play.
            _scenarios.AnimationScenarioEvent += OnFinishScenarioAct;
        }

        public event EventHandler<EventArgsGeneric<object>> AnimationAIEvent;

        public ActionAreaGameObject GetBasePlayerObjectByRole(PlayerRoleEnum playerRole)
        {
            return _objectStorage.GetAnimatedPlayerObject(playerRole, false);
        }

        public IScenarios Scenarios
        {
            get { return _scenarios; }
        }

        /// <summary>
        /// Requires SetActiveMainRole to have been called first. For a Ranger the passed list
        /// itself loses its head entry before it is applied.
        /// </summary>
        public void InitMainRole(List<EquipmentIdentifierStruct> equipmentIdentifierStructs)
        {
            if (_playerRole == PlayerRoleEnum.Undefined)
            {
                throw new UnityException(ErrorMessages.ErrorNoValidMainRoleType);
            }
            
            ApplyBasePlayerObjectForRole(_playerRole, equipmentIdentifierStructs);
            var enemy = GetEnemyObject();
            // With no enemy present, a walk is queued so that it runs after the appearing scenario
            // stops.
            if (enemy == null)
            {
                _scenariosQueue.Enqueue(AnimationScenario.MainRoleObjectWalking);
            }
            
            _cellSuperVisor.BlockMouse();
            _isMainRoleAtAppearing = true;
            _scenarios.PlayScenario(AnimationScenario.MainRoleAppearing);
        }

        public void InitEnemyRole()
        {
            if (_enemyActiveRole == PlayerRoleEnum.Undefined)
            {
                throw new UnityException(ErrorMessages.ErrorNoValidEnemyType);
            }
            
            ActionAreaGameObject targetObject;
            ApplyBasePlayerObjectForRole(_enemyActiveRole, out targetObject);
            // An arriving enemy cancels a pending walk, but only when the walk is at the head of
            // the queue; a walk further back stays queued.
            if (!_scenariosQueue.IsEmpty && _scenariosQueue.Peek() == AnimationScenario.MainRoleObjectWalking)
            {
                _scenariosQueue.Dequeue();
            }
            _cellSuperVisor.BlockMouse();
            _isEnemyAtAppearing = true;
            _scenarios.PlayScenario(AnimationScenario.EnemyRoleAppearing);
        }

        public bool IsEnemyExists()
        {
            return GetEnemyObject() != null;
        }

        public bool IsMainRoleExists()
        {
            return GetMainRoleObject() != null;
        }

        /// <summary>
        /// Adds a hidden object for the role to the storage and refreshes its label; throws for
        /// Undefined.
        /// </summary>
        public void ApplyBasePlayerObjectForRole(PlayerRoleEnum playerRole, out ActionAreaGameObject playerObject)
        {
            if (playerRole == PlayerRoleEnum.Undefined)
            {
                throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
            _objectStorage.AddGameObject(playerRole, out playerObject, false);
            playerObject.IsVisible = false;
            RaiseEventForUpdateLabel(playerRole, playerObject);
        }

        private void RaiseEventForUpdateLabel(PlayerRoleEnum playerRole, ActionAreaGameObject playerObject)
        {
            OnChanged(EventMessages.EventRefreshLabelForPlayer, new ActionAreaPlayerInfo(playerRole, playerObject));
        }

        /// <summary>
        /// Either object may be null when that side is absent, and the null is passed through to
        /// the label event.
        /// </summary>
        private void RaiseEventsForUpdateLabels()
        {
            RaiseEventForUpdateLabel(GetActiveMainRole(), GetMainRoleObject());
            RaiseEventForUpdateLabel(GetActiveEnemyRole(), GetEnemyObject());
        }

        /// <summary>
        /// While a walk is running, no attack is resolved and the walk is reported as the scenario.
        /// Otherwise GetAnimationScenario changes game state, because one side attacks, so every
        /// call resolves a new attack.
        /// </summary>
        public void PlayInPreUpdate(AttackTypeEnum attackType, FilteringSet filteringSet, List<Point> enemiesPointsInTrack, out AnimationScenario scenario)
        {
            if (_scenarios.IsAtExecution && _scenarios.CurrentScenario == AnimationScenario.MainRoleObjectWalking)
            {
                scenario = AnimationScenario.MainRoleObjectWalking;
                RaiseEventsForUpdateLabels();
                return;
            }

            scenario = GetAnimationScenario(attackType, filteringSet, enemiesPointsInTrack);
            RaiseEventsForUpdateLabels();

            // A hero defeat is neither played nor queued here. The flag that GetAnimationScenario
            // just set is cleared, and the scenario is handed back only through the out parameter.
            if (scenario == AnimationScenario.EnemyAttackMainRoleDestruction)
            {
                _isMainRoleAtDestruction = false;
                return;
            }
            
            // While a scenario runs, walking and NoActivity are dropped instead of queued; when
            // idle, any scenario is played directly, including NoActivity.
            if (_scenarios.IsAtExecution)
            {
                if (isValidScenarioForAddingToQueue(scenario))
                {
                    _scenariosQueue.Enqueue(scenario);
                }
            }
            else
            {
                _scenarios.PlayScenario(scenario);
            }
        }

        public bool IsEnemyAtDestruction
        {
            get { return _isEnemyAtDestruction; }
        }

        public bool IsMainRoleAtDestruction
        {
            get { return _isMainRoleAtDestruction; }
        }

        public bool IsFreeFromKeyScenariosExecution
        {
            get { return !_isEnemyAtDestruction && !_isMainRoleAtDestruction && !_isEnemyAtAppearing && !_isMainRoleAtAppearing; }
        }

        public List<EquipmentIdentifierStruct> LastEquipmentsList
        {
            get { return _lastEquipmentList; }
        }

        /// <summary>
        /// Discards everything queued, including a pending walk, before playing. The four key
        /// scenarios also raise their busy flag so SetStateFlags can clear it when they stop.
        /// </summary>
        public void PlayScenarioByExternal(AnimationScenario scenario)
        {
            if (!_scenariosQueue.IsEmpty)
            {
                _scenariosQueue.Clear();
            }

            switch (scenario)
            {
                case AnimationScenario.EnemyAttackMainRoleDestruction:
                    _isMainRoleAtDestruction = true;
                    break;
                case AnimationScenario.MainRoleAppearing:
                    _isMainRoleAtAppearing = true;
                    break;
                case AnimationScenario.MainRoleObjectAttackEnemyDestruction:
                    _isEnemyAtDestruction = true;
                    break;
                case AnimationScenario.EnemyRoleAppearing:
                    _isEnemyAtAppearing = true;
                    break;
            }

            _scenarios.PlayScenario(scenario);
        }

        private bool isValidScenarioForAddingToQueue(AnimationScenario pretenderScenario)
        {
            if (pretenderScenario != AnimationScenario.MainRoleObjectWalking &&
                pretenderScenario != AnimationScenario.NoActivity)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An empty track means the enemy attacks the hero with attackType; a non-empty track means
        /// the hero attacks the enemy with a Person attack. For example, both alive, track empty,
        /// and the hero not alive after the attack gives EnemyAttackMainRoleDestruction with
        /// _isMainRoleAtDestruction set. A missing or dead object on either side gives NoActivity
        /// with no attack.
        /// </summary>
        private AnimationScenario GetAnimationScenario(AttackTypeEnum attackType, FilteringSet filteringSet, List<Point> enemiesPointsInTrack)
        {
            var mainRoleObject = GetMainRoleObject();
            var enemyObject = GetEnemyObject();

            if (enemyObject != null && mainRoleObject != null && 
                enemyObject.IsAlive && mainRoleObject.IsAlive && 
                enemiesPointsInTrack.Count == 0)
            {
                enemyObject.Attack(attackType, filteringSet);
                
                if (!mainRoleObject.IsAlive)
                {
                    _isMainRoleAtDestruction = true;
                    return AnimationScenario.EnemyAttackMainRoleDestruction;
                }

                return AnimationScenario.EnemyAttackMainRoleDamage;
            }

            if (enemyObject != null && mainRoleObject != null &&
                mainRoleObject.IsAlive && enemyObject.IsAlive && 
                enemiesPointsInTrack.Count != 0)
            {
                mainRoleObject.Attack(AttackTypeEnum.Person, filteringSet);

                if (!enemyObject.IsAlive)
                {
                    _isEnemyAtDestruction = true;
                    return AnimationScenario.MainRoleObjectAttackEnemyDestruction;
                }

                return AnimationScenario.MainRoleObjectAttackEnemyDamage;
            }

            return AnimationScenario.NoActivity;
        }

        /// <summary>
        /// Sound events are forwarded unchanged. A full stop advances the queue, and a partial stop
        /// only resets one player to its default state.
        /// </summary>
        private void OnFinishScenarioAct(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventSoundInvokeForPlayer)
            {
                var context = (Person3DActionContext)e.SomeObject;
                OnChanged(EventMessages.EventSoundInvokeForPlayer, context);
            }

            if(e.Info == EventMessages.EventStopAnimationScenario)
            {
                StopScenarioCallBack(e);
                return;
            }
            if (e.Info == EventMessages.EventStopPartScenarioViaCommand)
            {
                StopPartOfScenarioCallBack(e);
            }
        }

        private void StopPartOfScenarioCallBack(EventArgsGeneric<object> e)
        {
            // SomeObject must hold a boxed byte; unboxing any other type throws
            // InvalidCastException.
            var obj = (PlayerRoleEnum) (byte) e.SomeObject;
            var targetAnimatedPlayer = GetBasePlayerObjectByRole(obj);
            targetAnimatedPlayer.SetDefaultState();
        }

        /// <summary>
        /// The order matters. Flags are cleared first, then destruction handling may enqueue a walk
        /// or respawn the hero, and only then is the queue examined. For example, after an enemy
        /// defeat with the level not yet won or lost, a walk is enqueued, so the stop event is
        /// raised and the walk starts.
        /// </summary>
        private void StopScenarioCallBack(EventArgsGeneric<object> e)
        {
            var finishedScenario = (AnimationScenario)(byte)e.SomeObject;
            SetStateFlags(finishedScenario);
            ProcessDestructionOfHeroes(finishedScenario);

            // A dead hero with nothing left queued is reported as the last scenario instead of an
            // ordinary stop.
            if (_scenariosQueue.IsEmpty)
            {
                var mainRoleObject = GetMainRoleObject();

                if (mainRoleObject != null && !mainRoleObject.IsAlive)
                {
                    OnChanged(EventMessages.EventStopLastAnimationScenario, finishedScenario);
                    return;
                }
            }
            
            if (_scenariosQueue.IsEmpty)
            {
                OnChanged(EventMessages.EventStopAnimationScenario, finishedScenario);
                return;
            }
            
            // A walk at the head of the queue is announced with a stop event before it plays;
            // other queued scenarios chain on without any event.
            if (_scenariosQueue.Peek() == AnimationScenario.MainRoleObjectWalking)
            {
                OnChanged(EventMessages.EventStopAnimationScenario, finishedScenario);
            }
            
            var anotherScenario = _scenariosQueue.Dequeue();
            _scenarios.PlayScenario(anotherScenario);
        }

        private void SetStateFlags(AnimationScenario finishedScenario)
        {
            if (finishedScenario == AnimationScenario.EnemyAttackMainRoleDestruction && _isMainRoleAtDestruction)
            {
                _isMainRoleAtDestruction = false;
            }

            if (finishedScenario == AnimationScenario.MainRoleObjectAttackEnemyDestruction && _isEnemyAtDestruction)
            {
                _isEnemyAtDestruction = false;
            }

            if (finishedScenario == AnimationScenario.EnemyRoleAppearing && _isEnemyAtAppearing)
            {
                _isEnemyAtAppearing = false;
            }

            if (finishedScenario == AnimationScenario.MainRoleAppearing && _isMainRoleAtAppearing)
            {
                _isMainRoleAtAppearing = false;
            }
        }

        /// <summary>
        /// Enemy defeat: removes the enemy, credits the kill, clears the enemy role and queues a
        /// walk unless the level is won or lost. Hero defeat: keeps the hero's gear, removes the
        /// hero and, in WithoutCheckingObjective mode, respawns it at once through InitMainRole,
        /// which plays its appearing scenario.
        /// </summary>
        private void ProcessDestructionOfHeroes(AnimationScenario scenario)
        {
            var enemyObject = GetEnemyObject();
            var hero = GetMainRoleObject();

            if (scenario.IsEnemyDestructionScenario())
            {
                if (enemyObject != null)
                {
                    _objectStorage.RemoveGameObject(enemyObject);
                }

                // The scorer must receive the role before it is reset to Undefined just below.
                _scorer.IncreaseEnemiesDestructions(_enemyActiveRole);
                _enemyActiveRole = PlayerRoleEnum.Undefined;

                var isWinOrLoseSituation = _cellSuperVisor.CheckLevelObjectiveWinOrLose(false);

                if (!isWinOrLoseSituation)
                {
                    _scenariosQueue.Enqueue(AnimationScenario.MainRoleObjectWalking);
                }
            }

            if (scenario.IsMainRoleDestructionScenario())
            {
                if (hero != null)
                {
                    // Captured before removal so that a respawned hero gets the same gear; if no
                    // hero exists, the earlier list is kept.
                    _lastEquipmentList = hero.EquipmentIdentifiers;
                    _objectStorage.RemoveGameObject(hero);
                }

                if (_cellSuperVisor.LevelGamePlayInfo.NotificationMode == ObjectiveNotificationEnum.WithoutCheckingObjective)
                {
                    InitMainRole(_lastEquipmentList);
                }
            }
        }

        private ActionAreaGameObject[] GetMainRoleObjects()
        {
            return _objectStorage.GetMainRoleObjects();
        }

        private ActionAreaGameObject[] GetEnemyRoleObjects()
        {
            return _objectStorage.GetEnemyRoleObjects();
        }

        public void SetActiveMainRole(PlayerRoleEnum mainRole)
        {
            if (mainRole == PlayerRoleEnum.Undefined)
            {
                throw new UnityException(ErrorMessages.ErrorAnimatedPlayerUndefined);
            }
            _playerRole = mainRole;
        }

        public void SetActiveEnemyRole(PlayerRoleEnum enemyRole)
        {
            if (enemyRole == PlayerRoleEnum.Undefined)
            {
                throw new UnityException(ErrorMessages.ErrorAnimatedPlayerUndefined);
            }
            _enemyActiveRole = enemyRole;
        }

        /// <summary>
        /// Only the first enemy in storage is used; null when there is none.
        /// </summary>
        public ActionAreaGameObject GetEnemyObject()
        {
            var objects = GetEnemyRoleObjects();
            if (objects.Length == 0)
            {
                return null;
            }
            return objects[0];
        }

        /// <summary>
        /// Only the first hero in storage is used; null when there is none.
        /// </summary>
        public ActionAreaGameObject GetMainRoleObject()
        {
            ActionAreaGameObject[] objects = GetMainRoleObjects();
            if (objects.Length == 0)
            {
                return null;
            }
            return objects[0];
        }

        public PlayerRoleEnum GetActiveMainRole()
        {
            return _playerRole;
        }

        public PlayerRoleEnum GetActiveEnemyRole()
        {
            return _enemyActiveRole;
        }

        /// <summary>
        /// The object is visible only while its equipment is applied and is hidden again
        /// afterwards. If a Ranger has no head entry, Find returns a default struct and Remove
        /// removes only an element equal to it.
        /// </summary>
        private void ApplyBasePlayerObjectForRole(PlayerRoleEnum playerRole, List<EquipmentIdentifierStruct> equipmentIdentifiers)
        {
            ActionAreaGameObject playerObject;
            ApplyBasePlayerObjectForRole(playerRole, out playerObject);
            
            playerObject.IsVisible = true;
            if (playerRole == PlayerRoleEnum.MainRoleRanger)
            {
                var head = equipmentIdentifiers.Find(o => o.GearSlotType == GearSlotTypeEnum.Head);
                equipmentIdentifiers.Remove(head);
            }
            playerObject.SetTestEquipmentIdentifiers(equipmentIdentifiers);
            playerObject.IsVisible = false;
        }

        /// <summary>
        /// Hero roles go to RecycleHero and all other roles to RecycleEnemy.
        /// </summary>
        public void RecyclePlayerRole(PlayerRoleEnum playerRole)
        {
            bool isMainRole = playerRole.IsMainRoleType();

            if (isMainRole)
            {
                RecycleHero();
            }
            else
            {
                RecycleEnemy();
            }
        }

        /// <summary>
        /// Throws unless the queue is empty. The destruction scenario plays without raising
        /// _isMainRoleAtDestruction, but when it stops, ProcessDestructionOfHeroes still removes
        /// the hero.
        /// </summary>
        private void RecycleHero()
        {
            if (!_scenariosQueue.IsEmpty)
            {
                throw new UnityException(ErrorMessages.ErrorNoEmptyScenariosQueue);
            }

            _scenarios.PlayScenario(AnimationScenario.EnemyAttackMainRoleDestruction);
        }

        private void OnChanged(string eventInfo, object someObject)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot lead to invoking null.
            var handler = AnimationAIEvent;
            if (handler != null)
            {
                var eventArgsGeneric = new EventArgsGeneric<object> { Info = eventInfo, SomeObject = someObject };
                handler(this, eventArgsGeneric);
            }
        }
    }
}
