/*
 * Drives the battle and movement animations of a main role and an enemy role by turning each
 * AnimationScenario value into a chain of player commands, effects and sound requests.
 * PlayScenario looks up the scenario's handler in a dictionary that LazyInitScenario fills on
 * first use. Each handler stores its scenario in _currentScenario, builds sequential (continued)
 * and parallel command packs and executes them. Completion comes back through command
 * EndCommandEvent callbacks and the effect collector's EffectEvent, and these end in
 * NotifyAboutStopScenario or in per-role part messages. Every outward message, sound requests
 * included, is raised on AnimationScenarioEvent with an EventMessages string in Info and a payload
 * in SomeObject.
 */
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.Commands;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.Animation.PlayerObjects;
using System;
using System.Collections.Generic;
using Assets.Scripts.Animation.Commands.Infrastructure;
using Assets.Scripts.Animation.Commands.ConcreteCommands;
using UnityEngine;

namespace Assets.Scripts.Animation
{
    public class AnimationScenarios : IScenarios
    {
        /// <summary>
        /// Passed to every command and parallel pack built here; it also supplies the object
        /// storage, location type and data provider used by the constructor.
        /// </summary>
        private readonly ICellSuperVisor _cellSuperVisor;
        /// <summary>
        /// PlayScenario sets this to Undefined, and whichever handler runs overwrites it.
        /// SetPlayersDefaultStateAndNotify reports this value, so each handler assigns it before
        /// any early return that notifies.
        /// </summary>
        private AnimationScenario _currentScenario;

        /// <summary>
        /// Reports which roles are active and returns or creates their player objects. Several
        /// callbacks read roles from it at event time instead of using the roles captured by the
        /// handler.
        /// </summary>
        private readonly IAnimatedPlayersAI _animatedPlayersAI;
        /// <summary>
        /// Only LazyInitScenario adds entries, so a scenario's handler is present only after that
        /// scenario is first requested.
        /// </summary>
        private readonly Dictionary<AnimationScenario, Action<PlayerRoleEnum, PlayerRoleEnum>>
            _dictionaryScenarios =
                new Dictionary<AnimationScenario, Action<PlayerRoleEnum, PlayerRoleEnum>>();

        /// <summary>
        /// Created and owned here. Its EffectEvent feeds EffectCallBack, and it supplies the appear
        /// effects and the destruction effect packs.
        /// </summary>
        private readonly IEffectCollectorBox _effectCollector;
        /// <summary>
        /// Supplied through the out parameter of AddBackGroundScroller. The walking scenario starts
        /// it and StopMainRoleWalkingScenario stops it.
        /// </summary>
        private readonly IBackScroller _backScroller;

        /// <summary>
        /// The scroller only exists after AddBackGroundScroller returns, so the Changed
        /// subscription and the two property copies must follow that call. The subscription passes
        /// later location changes on to the scroller, and the copies give it the current location
        /// type and data provider.
        /// </summary>
        public AnimationScenarios(ICellSuperVisor cellSuperVisor, IAnimatedPlayersAI animatedPlayersAi)
        {
            _cellSuperVisor = cellSuperVisor;
            _animatedPlayersAI = animatedPlayersAi;
            _currentScenario = AnimationScenario.NoActivity;

            _effectCollector = new EffectCollectorBox(_cellSuperVisor);
            _effectCollector.EffectEvent += EffectCallBack;

            cellSuperVisor.ObjectsStorage.AddBackGroundScroller(out _backScroller);
            cellSuperVisor.Changed += _backScroller.LocationTypeChanged;
            _backScroller.LocationType = _cellSuperVisor.LocationType;
            _backScroller.DataProvider = _cellSuperVisor.DataProvider;
        }



        /// <summary>
        /// Carries three kinds of message: EventSoundInvokeForPlayer with a Person3DActionContext,
        /// EventStopPartScenarioViaCommand with a PlayerRoleEnum, and EventStopAnimationScenario
        /// with the AnimationScenario that ended.
        /// </summary>
        public event EventHandler<EventArgsGeneric<object>> AnimationScenarioEvent;

        private IUpdateManager _updateManager;

        /// <summary>
        /// Reads the update manager from the GamePlayManager singleton on first use and caches it.
        /// It is used only to start the coroutines that delay sound requests.
        /// </summary>
        private IUpdateManager GetUpdateManager()
        {
            if (_updateManager == null)
            {
                var gamePlay = GamePlayManager<PuzzleGameObject, ActionAreaGameObject>.Instance;
                _updateManager = gamePlay.UpdateManager;
            }
            return _updateManager;
        }

        /// <summary>
        /// Turns effect collector messages into this class's own events. The end of an added effect
        /// finishes a scenario, and sound requests are raised again unchanged.
        /// </summary>
        private void EffectCallBack(object sender, EventArgsGeneric<object> e)
        {
            if (e.Info == EventMessages.EventScenariosAddedEffectEnd)
            {
                // SomeObject must hold a boxed byte. Unboxing needs the exact type, so a boxed int
                // or AnimationScenario would throw InvalidCastException before the enum
                // conversion.
                var scenario = (AnimationScenario) (byte) e.SomeObject;
                NotifyAboutStopScenario(scenario);
            }

            if (e.Info == EventMessages.EventSoundInvokeForPlayer)
            {
                var soundInvokeContext = (Person3DActionContext) e.SomeObject;
                RaiseEventForSoundManager(soundInvokeContext);
            }
        }

        public IBackScroller BackScroller
        {
            get { return _backScroller; }
        }

        public IEffectCollectorBox EffectCollector
        {
            get { return _effectCollector; }
        }

        /// <summary>
        /// Returns the cached handler, building it first if needed. A scenario with no case in
        /// LazyInitScenario, such as Undefined, adds no entry, so the indexer below then throws
        /// KeyNotFoundException.
        /// </summary>
        public Action<PlayerRoleEnum, PlayerRoleEnum> GetActionScenario(AnimationScenario scenario)
        {

            Action<PlayerRoleEnum, PlayerRoleEnum> result;
            _dictionaryScenarios.TryGetValue(scenario, out result);
            if (result != null) return result;
            {
                LazyInitScenario(scenario);
                result = _dictionaryScenarios[scenario];
            }

            return result;

        }

        /// <summary>
        /// True from the moment PlayScenario invokes a handler until the next
        /// NotifyAboutStopScenario. A redirect to NoActivity never sets it.
        /// </summary>
        private bool _isAtExecution;
        public bool IsAtExecution { get { return _isAtExecution; } }

        public AnimationScenario CurrentScenario { get { return _currentScenario; } }

        /// <summary>
        /// Ends the looping walk. The background stops scrolling, the active main role's object is
        /// looked up and returns to its default state, and a stop for MainRoleObjectWalking is
        /// raised, which also clears IsAtExecution.
        /// </summary>
        public void StopMainRoleWalkingScenario()
        {

            StopWalkingBackground();
            var currentMainRole = _animatedPlayersAI.GetActiveMainRole();
            var mainRoleActionGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(currentMainRole);
            mainRoleActionGameObject.SetDefaultState();             
            NotifyAboutStopScenario(AnimationScenario.MainRoleObjectWalking);
        }

        /// <summary>
        /// Runs a scenario for the roles that are active now, and _currentScenario stays Undefined
        /// until the chosen handler sets its own value. Every scenario except MainRoleAppearing
        /// needs an existing main role object. Without one, the call falls back to NoActivity,
        /// which raises a NoActivity stop instead of the requested scenario.
        /// </summary>
        public void PlayScenario(AnimationScenario scenario)
        {
            _currentScenario = AnimationScenario.Undefined;
            var mainRoleGameObject   = _animatedPlayersAI.GetMainRoleObject();
            var activeEnemyRole      = _animatedPlayersAI.GetActiveEnemyRole();
            var currentMainRole      = _animatedPlayersAI.GetActiveMainRole();


            if (scenario != AnimationScenario.MainRoleAppearing && mainRoleGameObject == null)
            {
                RedirectToDefaultScenario(currentMainRole, activeEnemyRole);
                return;
            }


           

            // Set only after the guard, so the NoActivity redirect never marks the instance as
            // busy.
            _isAtExecution = true;

            Action<PlayerRoleEnum, PlayerRoleEnum> action;
            _dictionaryScenarios.TryGetValue(scenario, out action);
            if (action!= null)
            {
                action.Invoke(currentMainRole, activeEnemyRole);
            }
            else
            {
                // First request for this scenario: its handler is built, cached and run, following
                // the same lazy path as GetActionScenario.
                LazyInitScenario(scenario);
                _dictionaryScenarios[scenario].Invoke(currentMainRole, activeEnemyRole);                
            }

        }


        /// <summary>
        /// Binds each scenario value to its handler method. MainRoleObjectAttackEnemyDestruction is
        /// served by the super-damage, victory and destruction handler. Any value without a case
        /// leaves the dictionary unchanged.
        /// </summary>
        private void LazyInitScenario(AnimationScenario scenario)
        {
            

            switch (scenario)
            {
                case AnimationScenario.NoActivity:
                    _dictionaryScenarios[scenario] = ScenarioNoActivity;
                    break;
                case AnimationScenario.MainRoleObjectWalking:
                    _dictionaryScenarios[scenario] = ScenarioMainRoleObjectWalking;
                    break;
                case AnimationScenario.MainRoleObjectAttackSuperAttackEnemyDestruction:
                    _dictionaryScenarios[scenario] = ScenarioMainRoleObjectAttackSuperAttackEnemyDestruction;
                    break;
                case AnimationScenario.EnemyRoleAppearing:
                    _dictionaryScenarios[scenario] = ScenarioEnemyAppearing;
                    break;
                case AnimationScenario.MainRoleObjectAttackEnemyDamage:
                    _dictionaryScenarios[scenario] = ScenarioMainRoleObjectAttackEnemyDamage;
                    break;
                case AnimationScenario.MainRoleObjectAttackEnemyDestruction:
                    _dictionaryScenarios[scenario] = ScenarioMainRoleObjectAtackSuperAttackVictoryEnemySuperDamageDestruction;
                    break;
                case AnimationScenario.EnemyAttackMainRoleDamage:
                    _dictionaryScenarios[scenario] = ScenarioEnemyAttackMainRoleObjectDamage;
                    break;
                case AnimationScenario.EnemyAttackMainRoleDestruction:
                    _dictionaryScenarios[scenario] = ScenarioEnemyAttackAttackVictoryMainRoleObjectDamageDestruction;
                    break;
                case AnimationScenario.MainRoleAppearing:
                    _dictionaryScenarios[scenario] = ScenarioMainRoleAppearing;
                    break;
            }

        }


        /// <summary>
        /// The main role kills the enemy in two stages that pack2 runs one after the other. In
        /// stage one the main role's attack and the enemy's super damage run in parallel. In stage
        /// two the enemy's destruction runs in parallel with the main role's super attack followed
        /// by victory. If there is no enemy object, the scenario ends at once with a stop for this
        /// scenario; a null main role object throws.
        /// </summary>
        private void ScenarioMainRoleObjectAtackSuperAttackVictoryEnemySuperDamageDestruction(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {
            _currentScenario = AnimationScenario.MainRoleObjectAttackEnemyDestruction;
            var enemyGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(enemyRole);
            if (enemyGameObject == null)
            {
                SetPlayersDefaultStateAndNotify();
                return;
            }

            var mainRoleGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(mainRole);
            if (mainRoleGameObject == null) throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);


            var commandPlayerSuperDamage = new CommandPlayerSuperDamage(_cellSuperVisor, enemyGameObject);
            commandPlayerSuperDamage.EndCommandEvent += CallBackSetDefaultEnemyRoleState;

            var commandPlayerDestruction = new CommandPlayerDestruction(_cellSuperVisor, enemyGameObject);
            var commandPlayerAttack = new CommandPlayerAttack(_cellSuperVisor, mainRoleGameObject, false);
            commandPlayerAttack.EndCommandEvent += CallBackSetDefaultMainRoleState;
            var commandPlayerSuperAttackMainRole = new CommandPlayerSuperAttack(_cellSuperVisor, mainRoleGameObject, false);
            var commandVictory = new CommandPlayerVictory(_cellSuperVisor, mainRoleGameObject, false);
            commandVictory.EndCommandEvent += CallBackSetDefaultMainRoleState;

            // When the super attack ends, this requests the victory sound. A second handler added
            // below on the same event then starts the enemy's destruction effect.
            commandPlayerSuperAttackMainRole.EndCommandEvent += (s, e) =>
            {
                var soundTrackContext = new Person3DActionContext(mainRole, Person3DActionEnum.Victory);
                OnChanged(EventMessages.EventSoundInvokeForPlayer, soundTrackContext);
            };

            var soundTrackContextEnemySuperDamage = new Person3DActionContext(enemyRole, Person3DActionEnum.SuperDamage);
            var soundTrackContextEnemyDestruction = new Person3DActionContext(enemyRole, Person3DActionEnum.Death);

            // Both delays come from the attacker's role and the enemy's action. Each one is passed
            // to its parallel pack and also holds back the matching enemy sound, so the sound and
            // the pack get the same value.
            var enemyDelayTime   = Helper.GetAnimationDelayTime(mainRole, soundTrackContextEnemySuperDamage);
            var delayTime        = Helper.GetAnimationDelayTime(mainRole, soundTrackContextEnemyDestruction);

            var commandPlayerCommandsParallelPack0 = new PlayerCommandsParallelPack(_cellSuperVisor, true, enemyDelayTime);
            commandPlayerCommandsParallelPack0.AddCommand(commandPlayerAttack);
            commandPlayerCommandsParallelPack0.AddCommand(commandPlayerSuperDamage);

            var commandPlayerContinuedPack1 = new PlayerCommandsContinuedPack();
            commandPlayerContinuedPack1.AddCommand(commandPlayerSuperAttackMainRole);
            commandPlayerContinuedPack1.AddCommand(commandVictory);

            var commandPlayerCommandsParallelPack1 = new PlayerCommandsParallelPack(_cellSuperVisor, true, delayTime);
            commandPlayerCommandsParallelPack1.AddCommand(commandPlayerContinuedPack1);
            commandPlayerCommandsParallelPack1.AddCommand(commandPlayerDestruction);

            // Reads the enemy role when the event fires rather than using the captured enemyRole.
            commandPlayerSuperAttackMainRole.EndCommandEvent += EnemyExplosionCallBack;

            var commandPlayerContinuedPack2 = new PlayerCommandsContinuedPack();


            commandPlayerContinuedPack2.AddCommand(commandPlayerCommandsParallelPack0);
            commandPlayerContinuedPack2.AddCommand(commandPlayerCommandsParallelPack1);

            commandPlayerContinuedPack2.EndCommandEvent += CallBackEndScenarioMainRoleObjectAttackEnemyDeath;

            // The attack sound depends on the main role's equipment, so the detailed action is
            // resolved before the sound context is built.
            var detailedActionMainRole = Helper.GetDetailedAction(mainRoleGameObject.PlayerRole, Person3DActionEnum.Attack, mainRoleGameObject.EquipmentIdentifiers);
            Person3DActionContext soundTrackContextMainRole = new Person3DActionContext(mainRole, detailedActionMainRole);
            Person3DActionContext mainRoleSoundContextSuperAttack = new Person3DActionContext(mainRole, Person3DActionEnum.SuperAttack);
            // Sound timeline: the attack sound plays now and the super-damage sound after
            // enemyDelayTime. When stage one ends, the super-attack sound plays and the death
            // sound follows after delayTime.
            RaiseEventForSoundManager(soundTrackContextMainRole);
            GetUpdateManager().StartCoroutine(Helper.WaitTimeWithAction(RaiseEventForSoundManager, soundTrackContextEnemySuperDamage, enemyDelayTime));
            commandPlayerCommandsParallelPack0.EndCommandEvent += (s, e) => 
            {
                RaiseEventForSoundManager(mainRoleSoundContextSuperAttack);
                GetUpdateManager().StartCoroutine(Helper.WaitTimeWithAction(RaiseEventForSoundManager, soundTrackContextEnemyDestruction, delayTime));

            };
            // Runs only after every handler and sound is wired. The end of pack2 reaches
            // CallBackEndScenarioMainRoleObjectAttackEnemyDeath.
            commandPlayerContinuedPack2.Execute();


        }

        /// <summary>
        /// Runs the destruction effect for whichever enemy role is active when the event fires. If
        /// no enemy is assigned, RunDestructionEffect does nothing.
        /// </summary>
        private void EnemyExplosionCallBack(object sender, EventArgsGeneric<object> e)
        {
            var enemyRole = _animatedPlayersAI.GetActiveEnemyRole();
            RunDestructionEffect(enemyRole);
        }

        /// <summary>
        /// Like EnemyExplosionCallBack, but for the active main role; it is hooked to the enemy's
        /// attack in the scenario where the main role dies.
        /// </summary>
        private void HeroExplosionCallBack(object sender, EventArgsGeneric<object> e)
        {
            var enemyRole = _animatedPlayersAI.GetActiveMainRole();
            RunDestructionEffect(enemyRole);
        }


        /// <summary>
        /// Plays a role's destruction effect pack and requests a Disappearing sound. The sound
        /// context uses the role returned by Helper.GetAbstractPlayerRole rather than the concrete
        /// role. NoRoleAssigned requests neither effect nor sound.
        /// </summary>
        private void RunDestructionEffect(PlayerRoleEnum playerRole)
        {
            if (playerRole == PlayerRoleEnum.NoRoleAssigned) return;

            var command = EffectCollector.GetDestructionEffectsCommandPack(playerRole);
            //sound
            var abstractPlayerRole = Helper.GetAbstractPlayerRole(playerRole);
            RaiseEventForSoundManager(new Person3DActionContext(abstractPlayerRole, Person3DActionEnum.Disappearing));
            //end sound
            command.Execute();
        }


        /// <summary>
        /// Detaches itself from the finished pack and raises the stop for the scenario in
        /// _currentScenario. sender must be an IBaseCommandPack or the cast throws.
        /// </summary>
        private void CallBackEndScenarioMainRoleObjectAttackEnemyDeath(object sender, EventArgsGeneric<object> e)
        {
            var command = (IBaseCommandPack) sender;
            command.EndCommandEvent -= CallBackEndScenarioMainRoleObjectAttackEnemyDeath;
            SetPlayersDefaultStateAndNotify();
        }

        /// <summary>
        /// The enemy kills the main role. The main role's destruction runs in parallel with the
        /// enemy's attack followed by its victory. When the attack ends, its handlers fire in
        /// subscription order: the enemy part-end message, the main role's destruction effect, then
        /// the victory sound. The death sound is delayed by the same time that is passed to the
        /// pack.
        /// </summary>
        private void ScenarioEnemyAttackAttackVictoryMainRoleObjectDamageDestruction(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {
            _currentScenario = AnimationScenario.EnemyAttackMainRoleDestruction;
            var enemyGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(enemyRole);            

            if (enemyGameObject == null)
            {
                SetPlayersDefaultStateAndNotify();
                return;
            }

            var mainRoleGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(mainRole);
            if (mainRoleGameObject == null) throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);

            var commandPlayerDestruction = new CommandPlayerDestruction(_cellSuperVisor, mainRoleGameObject);
            var commandPlayerAttack = new CommandPlayerAttack(_cellSuperVisor, enemyGameObject, false);
            commandPlayerAttack.EndCommandEvent += CallBackSetDefaultEnemyRoleState;
            commandPlayerAttack.EndCommandEvent += HeroExplosionCallBack;
            var commandPlayerVictory = new CommandPlayerVictory(_cellSuperVisor, enemyGameObject, false);
            commandPlayerVictory.EndCommandEvent += CallBackSetDefaultEnemyRoleState;


            Person3DActionContext soundTrackContext = new Person3DActionContext(mainRole, Person3DActionEnum.Death);

            var delayTime = Helper.GetAnimationDelayTime(enemyRole, soundTrackContext);

            var commandPlayerContinuedPack = new PlayerCommandsContinuedPack();
            commandPlayerContinuedPack.AddCommand(commandPlayerAttack);
            commandPlayerContinuedPack.AddCommand(commandPlayerVictory);

            var commandPlayerCommandsParallelPack = new PlayerCommandsParallelPack(_cellSuperVisor, true, delayTime);
            commandPlayerCommandsParallelPack.AddCommand(commandPlayerContinuedPack);
            commandPlayerCommandsParallelPack.AddCommand(commandPlayerDestruction);

            commandPlayerCommandsParallelPack.EndCommandEvent += CallBackEndScenarioEnemyAttackMainRoleObjectDeath;

            var mainRoleSoundContext = new Person3DActionContext(enemyRole, Person3DActionEnum.Attack);
            var enemyRoleSoundContextVictory = new Person3DActionContext(enemyRole, Person3DActionEnum.Victory);

            RaiseEventForSoundManager(mainRoleSoundContext);
            GetUpdateManager().StartCoroutine(Helper.WaitTimeWithAction(RaiseEventForSoundManager, soundTrackContext, delayTime));
            commandPlayerAttack.EndCommandEvent += (a, b) =>
            {
                OnChanged(EventMessages.EventSoundInvokeForPlayer, enemyRoleSoundContextVictory);
            };
           
            commandPlayerCommandsParallelPack.Execute();

        }

        /// <summary>
        /// Detaches itself from the finished parallel pack and raises the stop for the value held
        /// in _currentScenario.
        /// </summary>
        private void CallBackEndScenarioEnemyAttackMainRoleObjectDeath(object sender, EventArgsGeneric<object> e)
        {
            var command = (IBaseCommandPack)sender;
            command.EndCommandEvent -= CallBackEndScenarioEnemyAttackMainRoleObjectDeath;
            SetPlayersDefaultStateAndNotify();
        }


        /// <summary>
        /// The enemy hits the main role without killing it. Attack and damage run in one parallel
        /// pack, with a delay taken from the enemy role and the main role's Damage action. The
        /// attack sound plays at once and the damage sound waits for the same delay. Each command's
        /// end sends its role's part-end message, and the end of the pack closes the scenario.
        /// </summary>
        private void ScenarioEnemyAttackMainRoleObjectDamage(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {
            _currentScenario = AnimationScenario.EnemyAttackMainRoleDamage;
            var enemyGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(enemyRole);
            if (enemyGameObject == null)
            {
                SetPlayersDefaultStateAndNotify();
                return;
            }
            var mainRoleGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(mainRole);
            if (mainRoleGameObject == null) throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);


            var soundTrackContextAttack = new Person3DActionContext(enemyRole, Person3DActionEnum.Attack);
            var soundTrackContextDamage = new Person3DActionContext(mainRole, Person3DActionEnum.Damage);
            var delayTime = Helper.GetAnimationDelayTime(enemyRole, soundTrackContextDamage);


            var commandPlayerDamage = new CommandPlayerDamage(_cellSuperVisor, mainRoleGameObject, false);
            commandPlayerDamage.EndCommandEvent += CallBackSetDefaultMainRoleState;
            var commandPlayerAttack = new CommandPlayerAttack(_cellSuperVisor, enemyGameObject, false);
            commandPlayerAttack.EndCommandEvent += CallBackSetDefaultEnemyRoleState;

            var commandPlayerCommandsParallelPack = new PlayerCommandsParallelPack(_cellSuperVisor, true, delayTime);
            commandPlayerCommandsParallelPack.AddCommand(commandPlayerAttack);
            commandPlayerCommandsParallelPack.AddCommand(commandPlayerDamage);


            commandPlayerCommandsParallelPack.EndCommandEvent += CallBackEndScenarioEnemyAttackMainRoleObjectDamage;
            RaiseEventForSoundManager(soundTrackContextAttack);
            GetUpdateManager().StartCoroutine(Helper.WaitTimeWithAction(RaiseEventForSoundManager, soundTrackContextDamage, delayTime));
            commandPlayerCommandsParallelPack.Execute();

        }

        /// <summary>
        /// Raises EventStopPartScenarioViaCommand with the main role that is active at callback
        /// time. The command's sender and args are not used.
        /// </summary>
        private void CallBackSetDefaultMainRoleState(object sender, EventArgsGeneric<object> e)
        {
            var defaultMainRole = _animatedPlayersAI.GetActiveMainRole();
            OnChanged(EventMessages.EventStopPartScenarioViaCommand, defaultMainRole);

        }

        /// <summary>
        /// Enemy counterpart of CallBackSetDefaultMainRoleState, reading the active enemy role when
        /// the event fires.
        /// </summary>
        private void CallBackSetDefaultEnemyRoleState(object sender, EventArgsGeneric<object> e)
        {
            var defaultEnemyRole = _animatedPlayersAI.GetActiveEnemyRole();
            OnChanged(EventMessages.EventStopPartScenarioViaCommand, defaultEnemyRole);
        }

        /// <summary>
        /// Detaches itself from the finished pack and raises the stop for the scenario in
        /// _currentScenario.
        /// </summary>
        private void CallBackEndScenarioEnemyAttackMainRoleObjectDamage(object sender, EventArgsGeneric<object> e)
        {
            var command = (IBaseCommandPack)sender;
            command.EndCommandEvent -= CallBackEndScenarioEnemyAttackMainRoleObjectDamage;
            SetPlayersDefaultStateAndNotify();
        }

        /// <summary>
        /// The main role hits the enemy without killing it. It mirrors
        /// ScenarioEnemyAttackMainRoleObjectDamage, except that the attack sound is resolved from
        /// the main role's equipment.
        /// </summary>
        private void ScenarioMainRoleObjectAttackEnemyDamage(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {
            _currentScenario = AnimationScenario.MainRoleObjectAttackEnemyDamage;
            var enemyGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(enemyRole);
            if (enemyGameObject == null)
            {
                SetPlayersDefaultStateAndNotify();
                return;
            }

            var mainRoleGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(mainRole);
            if (mainRoleGameObject == null) throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);

            var commandPlayerAttack = new CommandPlayerAttack(_cellSuperVisor, mainRoleGameObject, false);
            commandPlayerAttack.EndCommandEvent += CallBackSetDefaultMainRoleState;
            var commandPlayerDamage = new CommandPlayerDamage(_cellSuperVisor, enemyGameObject, false);
            commandPlayerDamage.EndCommandEvent += CallBackSetDefaultEnemyRoleState;

            var soundTrackContextDamage = new Person3DActionContext(enemyRole, Person3DActionEnum.Damage);
            var delayTime = Helper.GetAnimationDelayTime(mainRole, soundTrackContextDamage);

            var commandPlayerCommandsParallelPack = new PlayerCommandsParallelPack(_cellSuperVisor, true, delayTime);
            commandPlayerCommandsParallelPack.AddCommand(commandPlayerAttack);
            commandPlayerCommandsParallelPack.AddCommand(commandPlayerDamage);

            commandPlayerCommandsParallelPack.EndCommandEvent += CallBackEndScenarioMainRoleObjectAttackEnemyDamage;
            var detailedActionMainRole = Helper.GetDetailedAction(mainRoleGameObject.PlayerRole, Person3DActionEnum.Attack, mainRoleGameObject.EquipmentIdentifiers);
            RaiseEventForSoundManager(new Person3DActionContext(mainRole, detailedActionMainRole));
            GetUpdateManager().StartCoroutine(Helper.WaitTimeWithAction(RaiseEventForSoundManager, soundTrackContextDamage, delayTime));
            commandPlayerCommandsParallelPack.Execute();
        }

        /// <summary>
        /// Every sound request goes out through the general event with EventSoundInvokeForPlayer;
        /// no sound is played in this class.
        /// </summary>
        private void RaiseEventForSoundManager(Person3DActionContext person3DActionContext)
        {
            OnChanged(EventMessages.EventSoundInvokeForPlayer, person3DActionContext);
        }


        /// <summary>
        /// Raises the stop for the scenario in _currentScenario. The pack it listens to is built
        /// anew on each run of the scenario.
        /// </summary>
        private void CallBackEndScenarioMainRoleObjectAttackEnemyDamage(object sender, EventArgsGeneric<object> e)
        {
            SetPlayersDefaultStateAndNotify();
        }

        /// <summary>
        /// Resets no object state here. It only raises the stop for the value in _currentScenario,
        /// which is why every handler sets that field first.
        /// </summary>
        private void SetPlayersDefaultStateAndNotify()
        {
            NotifyAboutStopScenario(_currentScenario);
        }

        /// <summary>
        /// Shows the enemy through the effect collector's appear effect, and creates the enemy
        /// object for enemyRole when none exists. No stop is raised here; EffectCallBack ends a
        /// scenario when the collector reports EventScenariosAddedEffectEnd.
        /// </summary>
        private void ScenarioEnemyAppearing(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {
            _currentScenario = AnimationScenario.EnemyRoleAppearing;
            var enemyGameObject = _animatedPlayersAI.GetEnemyObject();
            if (enemyGameObject == null)
            {
                _animatedPlayersAI.ApplyBasePlayerObjectForRole(enemyRole, out enemyGameObject);
            }

            _effectCollector.Appear(enemyGameObject);

        }

        /// <summary>
        /// Same as ScenarioEnemyAppearing, but for the main role. PlayScenario lets this scenario
        /// through even without a main role object because this handler creates one.
        /// </summary>
        private void ScenarioMainRoleAppearing(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {
            _currentScenario = AnimationScenario.MainRoleAppearing;
            var mainRoleGameObject = _animatedPlayersAI.GetMainRoleObject();
            if (mainRoleGameObject == null)
            {
                _animatedPlayersAI.ApplyBasePlayerObjectForRole(mainRole, out mainRoleGameObject);
            }

            _effectCollector.Appear(mainRoleGameObject);

        }

        /// <summary>
        /// Starts one walking step and the background scrolling. CallBackEndScenarioMainRoleWalking
        /// repeats the walk while no enemy is assigned. No stop is raised here, so IsAtExecution
        /// stays true until StopMainRoleWalkingScenario or another stop clears it.
        /// </summary>
        private void ScenarioMainRoleObjectWalking(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {

            _currentScenario = AnimationScenario.MainRoleObjectWalking;
            var mainRoleGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(mainRole);
            if (mainRoleGameObject == null) throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);

            var commandPlayerWalking = new CommandPlayerWalking(_cellSuperVisor, mainRoleGameObject);
            commandPlayerWalking.EndCommandEvent += CallBackEndScenarioMainRoleWalking;
            commandPlayerWalking.Execute();
            _backScroller.Go();
        }


        private void RedirectToDefaultScenario(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {
            ScenarioNoActivity(mainRole, enemyRole);
        }

         /// <summary>
         /// When a walking step ends, another step starts through PlayScenario as long as no enemy
         /// role is active. Once an enemy is assigned, or the args carry a null object, the loop
         /// ends without a stop message. A non-null SomeObject of another type makes the cast
         /// throw.
         /// </summary>
         private void CallBackEndScenarioMainRoleWalking(object sender, EventArgsGeneric<object> e)
        {
            var mainRoleGameObject = (ActionAreaGameObject) e.SomeObject;
            if (mainRoleGameObject == null) return;

            if (_animatedPlayersAI.GetActiveEnemyRole() == PlayerRoleEnum.NoRoleAssigned)
            {
                PlayScenario(AnimationScenario.MainRoleObjectWalking);
            }
        }

        private void StopWalkingBackground()
        {
            _backScroller.Stop();
        }

        /// <summary>
        /// Idle scenario and fallback. It resets the main role object if there is one and at once
        /// raises a NoActivity stop, which clears IsAtExecution.
        /// </summary>
        private void ScenarioNoActivity(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {
            _currentScenario = AnimationScenario.NoActivity;
            var mainRoleGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(mainRole);
            if (mainRoleGameObject != null)
            {
                mainRoleGameObject.SetDefaultState();
            }
            
            NotifyAboutStopScenario(AnimationScenario.NoActivity);
        }
      
        /// <summary>
        /// The main role kills the enemy in three parallel stages run one after another: attack
        /// with damage, super attack with super damage, then victory with destruction. Each stage
        /// uses a fixed 0.5 delay, and this handler requests no sound or destruction effect. Only
        /// the victory command sends a part-end message, and it is for the main role.
        /// </summary>
        private void ScenarioMainRoleObjectAttackSuperAttackEnemyDestruction(PlayerRoleEnum mainRole, PlayerRoleEnum enemyRole)
        {
            _currentScenario = AnimationScenario.MainRoleObjectAttackSuperAttackEnemyDestruction;
            var enemyGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(enemyRole);
            if (enemyGameObject == null)
            {
                SetPlayersDefaultStateAndNotify();
                return;
            }

            var mainRoleGameObject = _animatedPlayersAI.GetBasePlayerObjectByRole(mainRole);
            if (mainRoleGameObject == null) throw new UnityException(ErrorMessages.ErrorNullActionAreaGameObject);

            var commandPlayerAttack =       new CommandPlayerAttack(_cellSuperVisor, mainRoleGameObject, false);
            var commandPlayerSuperAttack =  new CommandPlayerSuperAttack(_cellSuperVisor, mainRoleGameObject, false);
            var commandVictory =            new CommandPlayerVictory(_cellSuperVisor, mainRoleGameObject, false);
            commandVictory.EndCommandEvent += CallBackSetDefaultMainRoleState;
            var commandPlayerDamage =       new CommandPlayerDamage(_cellSuperVisor, enemyGameObject, false);
            var commandPlayerSuperDamage =  new CommandPlayerSuperDamage(_cellSuperVisor, enemyGameObject);
            var commandPlayerDestruction =  new CommandPlayerDestruction( _cellSuperVisor, enemyGameObject);


            var commandPlayerCommandsParallelPack0 = new PlayerCommandsParallelPack(_cellSuperVisor, true, 0.5f);
            commandPlayerCommandsParallelPack0.AddCommand(commandPlayerAttack);
            commandPlayerCommandsParallelPack0.AddCommand(commandPlayerDamage);

            var commandPlayerCommandsParallelPack1 = new PlayerCommandsParallelPack(_cellSuperVisor, true, 0.5f);
            commandPlayerCommandsParallelPack1.AddCommand(commandPlayerSuperAttack);
            commandPlayerCommandsParallelPack1.AddCommand(commandPlayerSuperDamage);

            var commandPlayerCommandsParallelPack2 = new PlayerCommandsParallelPack(_cellSuperVisor, true, 0.5f);
            commandPlayerCommandsParallelPack2.AddCommand(commandVictory);
            commandPlayerCommandsParallelPack2.AddCommand(commandPlayerDestruction);

            var commandPlayerCommandsContinuedPack = new PlayerCommandsContinuedPack();
            commandPlayerCommandsContinuedPack.AddCommand(commandPlayerCommandsParallelPack0);
            commandPlayerCommandsContinuedPack.AddCommand(commandPlayerCommandsParallelPack1);
            commandPlayerCommandsContinuedPack.AddCommand(commandPlayerCommandsParallelPack2);

            commandPlayerCommandsContinuedPack.EndCommandEvent += CallBackEndScenarioMainRoleObjectAttackSuperAttackEnemyDeath;
            commandPlayerCommandsContinuedPack.Execute();

        }

        /// <summary>
        /// Raises the stop for the scenario above by reading _currentScenario.
        /// </summary>
        private void CallBackEndScenarioMainRoleObjectAttackSuperAttackEnemyDeath(object sender, EventArgsGeneric<object> e)
        {
            SetPlayersDefaultStateAndNotify();
        }

        /// <summary>
        /// Clears the busy flag before raising the event. A subscriber that starts the next
        /// scenario from this message therefore sees IsAtExecution as false.
        /// </summary>
        private void NotifyAboutStopScenario(AnimationScenario currentScenario)
        {
            _isAtExecution = false;
            OnChanged(EventMessages.EventStopAnimationScenario, currentScenario);
        }

        private void OnChanged(string eventInfo, object someObject)
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a null invocation.
            var handler = AnimationScenarioEvent;
            if (handler != null)
            {
                var eventArgsGeneric = new EventArgsGeneric<object>{Info = eventInfo, SomeObject = someObject};
                handler(this, eventArgsGeneric);
            }
        }
    }
}
