/*
 * Keeps every fighter's ability set in one list and settles attacks and hero healing between them.
 * Attack finds the attacker's set through its attackable behaviour. FilterHealthables then splits
 * the other entries into puzzle foes named by Filtering and animated fighters in the action area,
 * and each target goes to the calculator. Callers set Filtering before an attack, and every Attack
 * clears it at the end, so a filter covers one attack only. UnitSpecsProvider must be assigned
 * before it is read, unless the level runs under NUnit tests.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Levels.LevelGamePlayConfig.Infrastructure;
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces.Abilities;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Abilities.Mediator
{
    public class ManagementMediator : IShopping, IManagementMediator
    {
    	#region RegisterClient & CheckContains method

        /// <summary>
        /// Null is ignored, and a set already in the list throws, so the list holds each set at
        /// most once.
        /// </summary>
        public void RegisterClient(IAbilities ability)
        {
            if (ability != null)
            {
                CheckContains(ability, _gearableList);

                _gearableList.Add(ability);
            }
        }

	    private void CheckContains<T>(T ability, List<T> abilityList)
        {
            if (abilityList.Contains(ability))
            {
                throw new UnityException(ErrorMessages.ErrorManagementStrategyImplementationExists);
            }
        }        

	    #endregion

        /// <summary>
        /// The source must implement IAbilityAttackable or this throws. Its ability set must
        /// already be registered, because the lookup compares the registered AbilityAttackable by
        /// reference.
        /// </summary>
        public void Attack<T>(T attackSource, AttackTypeEnum attackType)
        {
            IAbilityAttackable attackableSource = attackSource as IAbilityAttackable;

            CheckValidAttackableClient(attackableSource);

            var clientAttackAbilities = _gearableList.Find(o => o.AbilityAttackable == attackableSource);
            List<IAbilities> puzzleEnemiesHealthable;
            List<IAbilities> animatedHealthable;

            FilterHealthables(clientAttackAbilities, out puzzleEnemiesHealthable, out animatedHealthable);

            var healthManagments = clientAttackAbilities;

            // An enemy attacker hits every hero-side fighter in the action area. Any other
            // attacker hits the tracked puzzle foes first and then the enemy fighters in the
            // action area.
            if (healthManagments.PlayerRole.IsEnemyType())
            {
                var clientHealthManagment = healthManagments;

                foreach (var healthable in animatedHealthable)
                {
                    _calculator.DecreaseHeroHealth(healthable, clientHealthManagment);
                }

                // Filtering is cleared here and in both other branches, so each filter applies to
                // a single attack.
                Filtering = null;
            }
            else
            if (puzzleEnemiesHealthable != null)
            {
                foreach (var attBehavioral in puzzleEnemiesHealthable)
                {
                    var healthable = attBehavioral.AbilityHealthable;
                    _calculator.DecreasePuzzleEnemyHealth(healthable);
                }

                // Enemy fighters are reached only in this branch, which runs only when Filtering
                // tracked at least one foe.
                foreach (var healthable in animatedHealthable)
                {
                    _calculator.DecreasePlayerEnemyHealth(healthable, Filtering, healthManagments);
                }

                Filtering = null;
            }
            else
            {
                // Reached when a non-enemy attack has no tracked foes: no damage is dealt and only
                // Filtering is reset.
                Filtering = null;
            }
        }

        /// <summary>
        /// The attacker is always left out by ID. An enemy attacker gets no puzzle targets and gets
        /// every main-role entry in the action area as animated targets. Any other attacker gets
        /// the enemy-role entries in the action area, plus puzzle targets when Filtering tracks
        /// any.
        /// </summary>
        private void FilterHealthables(IAbilities clientAttackSource, out List<IAbilities> puzzleEnemiesHealthable, out List<IAbilities> animatedHealthable)
        {
            PlayerRoleEnum playerRole = clientAttackSource.PlayerRole;

            if (playerRole.IsEnemyType())
            {
                puzzleEnemiesHealthable = null;
                animatedHealthable = _gearableList.Where(o => o.ID != clientAttackSource.ID && o.PlayerRole.IsMainRoleType() && o.GameArea == GameAreaEnum.ActionArea).ToList();
            }
            else
            {
                if (Filtering != null && Filtering.AmountInTrack > 0)
                {
                    var IDs = Filtering.EnemiesIDs;

                    // Keeps entries whose ID is in EnemiesIDs, with no role or area test. For
                    // example, IDs {A, B} over registered A, B, C yields A and B. An ID equal to
                    // Guid.Empty never matches, because FirstOrDefault also returns Guid.Empty on
                    // a miss.
                    puzzleEnemiesHealthable = _gearableList.Where(o => o.ID != clientAttackSource.ID && IDs.FirstOrDefault(f=> f == o.ID) != default(System.Guid)).ToList();                    
                }
                else
                {
                    puzzleEnemiesHealthable = null;
                }

                animatedHealthable = _gearableList.Where(o => o.ID != clientAttackSource.ID && o.PlayerRole.IsEnemyType() && o.GameArea == GameAreaEnum.ActionArea).ToList();
            }
        }

        /// <summary>
        /// An unknown id finds null, and List.Remove(null) then removes nothing, since
        /// RegisterClient never stores null.
        /// </summary>
        public void RemoveClient(System.Guid id)
        {
            var abilities = _gearableList.Find(o => o.ID == id);

            _gearableList.Remove(abilities);
        }

        /// <summary>
        /// Per-attack selection of tracked puzzle foes; Attack resets it to null on every path.
        /// </summary>
        public FilteringSet Filtering { get; set; }

        public IGameUnitSpecsProvider UnitSpecsProvider
        {
            get
            {
                // A null provider is allowed only when GlobalLevelOptions.UseNUnitTests is set.
                if (_unitSpecsProvider == null && !GameData.Instance.GlobalLevelOptions.UseNUnitTests)
                {
                    throw new UnityException(ErrorMessages.ErrorNullGameUnitSpecsProvider);
                }

                return _unitSpecsProvider;
            }
            set { _unitSpecsProvider = value; }
        }

        /// <summary>
        /// Empties the registry only; Filtering and the specs provider are kept.
        /// </summary>
        public void Clear()
        {
            _gearableList.Clear();
        }

        public ManagementMediator()
        {
            _gearableList = new List<IAbilities>();

            _calculator = new AbilitiesCalculator_1();
        }

        /// <summary>
        /// Every registered ability set, in registration order; the Find-based lookups return the
        /// first match.
        /// </summary>
        private List<IAbilities> _gearableList;
        private IGameUnitSpecsProvider _unitSpecsProvider;
        /// <summary>
        /// Always AbilitiesCalculator_1, created in the constructor.
        /// </summary>
        private IAbilitiesCalculator _calculator;

        private void CheckValidAttackableClient(IAbilityAttackable attackableClient)
        {
            if (attackableClient == null)
            {
                throw new UnityException(ErrorMessages.ErrorNoValidAttackableImplementation);
            }
        }

        /// <summary>
        /// Heals the first registered main-role entry and throws when none is registered.
        /// </summary>
        public void IncreaseHeroHealth(int value)
        {
            var item = _gearableList.Find(o => o.PlayerRole.IsMainRoleType() == true);

            if (item == null)
            {
                throw new UnityException(ErrorMessages.ErrorNullHeroAbilities);
            }

            item.AbilityHealthable.MediatorIncreaseHelth(value);
        }
    }
}
