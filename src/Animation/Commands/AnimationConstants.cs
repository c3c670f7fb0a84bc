/*
 * Answers fixed timing questions for battle animations through pure static lookups, with no state
 * and no required call order. Fifteen per-enemy methods map a hero class and a reaction
 * (SuperDamage, Damage or Death) to a delay in seconds. Two per-hero methods map an enemy role and
 * a Damage or Death reaction to a delay. Seven integer methods map any single role to a frame
 * count for one animation. Every test compares an enum argument by equality, so the order of
 * branches never changes a result. The integer lookups throw with ErrorNoValidPlayerType, while
 * the float lookups throw with ErrorNoValidAnimationPerson3DAction even when it is the role that
 * fails.
 */
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Animation.Commands
{
    /// <summary>
    /// Holds only constants and static methods, so callers read values directly and nothing needs
    /// to be created or reset. Adding a PlayerRoleEnum member means adding a case to each of the
    /// seven integer switches and a branch to both hero-by-enemy methods, because each enemy listed
    /// there also has its own per-enemy delay method. Any place that is missed throws at run time
    /// rather than failing to compile.
    /// </summary>
    public static class AnimationConstants
    {
        /// <summary>
        /// A C# const, so 1.5 is copied into each calling expression when that code compiles.
        /// </summary>
        public const float HeroSpeed = 1.5f;
        /// <summary>
        /// Kept separate from HeroSpeed although the two are equal, so changing one leaves the
        /// other side's pace at 1.5.
        /// </summary>
        public const float EnemySpeed = 1.5f;
        
        /// <summary>
        /// The integer literal -3 converts to -3.0f. Unlike the two character speeds, it is
        /// negative, and its magnitude is twice theirs.
        /// </summary>
        public const float BackgroundScrollerSpeed = -3;
        
        /// <summary>
        /// Returns the UndeadBrute delay by testing the hero class first and the action second, so
        /// each of the six valid pairs maps to one literal. For example, (MainRoleWarrior, Damage)
        /// returns 0.400000006f and (MainRoleRanger, Death) returns 0.366666675f. Only SuperDamage,
        /// Damage and Death are accepted, and any other action throws for either hero.
        /// </summary>
        public static float GetDelayTimeForEnemyUndeadBruteByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
        {
            // The warrior values differ by action here: SuperDamage at 0.367 is shorter than
            // Damage at 0.4, and Death at 0.567 is the longest. In every warrior branch of the
            // per-enemy methods, Death is longer than Damage.
            if (mainRole == PlayerRoleEnum.MainRoleWarrior)
            {
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    return 0.366666675f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.400000006f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.566666663f;
                }
                else
                {
                    // Reached for any Person3DActionEnum value other than the three checked above,
                    // so only reaction actions can be asked for.
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else if (mainRole == PlayerRoleEnum.MainRoleRanger)
            {
                // The ranger branch returns the same 0.366666675f for all three actions, so
                // against this enemy the delay does not tell the reactions apart.
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    return 0.366666675f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.366666675f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.366666675f;
                }
                else
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else
            {
               // A role that is neither hero class, including every enemy role, lands here and
               // reports the action error message even when the action itself is valid.
               throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
            }
        }

		/// <summary>
		/// Same shape as the UndeadBrute lookup with its own literals. (MainRoleWarrior,
		/// SuperDamage) gives 0.386666656f, (MainRoleWarrior, Damage) gives 0.433333307f, and every
		/// ranger action gives 0.433333307f.
		/// </summary>
		public static float GetDelayTimeForEnemyUndeadByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			// For the warrior the values rise in the order SuperDamage, Damage, Death: 0.387,
			// 0.433 and 0.58.
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.386666656f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.433333307f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.579999983f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				// All three ranger delays equal the warrior Damage delay of 0.433333307f.
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.433333307f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.433333307f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.433333307f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				// Any role other than the two hero classes throws here with the action message.
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

        /// <summary>
        /// Holds the same literals as GetDelayTimeForEnemySkeletonByMainRole for all six pairs. A
        /// change to one does not reach the other, so both must be edited to keep them equal.
        /// </summary>
        public static float GetDelayTimeForEnemySkeletonSoldierByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
        {
            // The warrior's SuperDamage and Damage share 0.386666656f, so only Death, at
            // 0.599999964f, differs.
            if (mainRole == PlayerRoleEnum.MainRoleWarrior)
            {
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    return 0.386666656f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.386666656f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.599999964f;
                }
                else
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else if (mainRole == PlayerRoleEnum.MainRoleRanger)
            {
                // Every ranger action returns 0.386666656f, the same value as the warrior's two
                // damage actions.
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    return 0.386666656f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.386666656f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.386666656f;
                }
                else
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else
            {
                // Reached for non-hero roles, with the same message an invalid action produces.
                throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
            }
        }

		/// <summary>
		/// Returns, pair for pair, the values of the SkeletonSoldier lookup: 0.386666656f for every
		/// ranger action and for warrior SuperDamage and Damage, and 0.599999964f for warrior
		/// Death.
		/// </summary>
		public static float GetDelayTimeForEnemySkeletonByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			// As in the SkeletonSoldier method, only the warrior's Death differs from the other
			// five pairs.
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.386666656f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.386666656f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.599999964f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.386666656f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.386666656f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.386666656f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

        /// <summary>
        /// RockMonster is one of the enemies where the warrior's SuperDamage delay, 0.367, is
        /// longer than the Damage delay, 0.333. This is the reverse of the order seen for Undead.
        /// </summary>
        public static float GetDelayTimeForEnemyRockMonsterByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
        {
            if (mainRole == PlayerRoleEnum.MainRoleWarrior)
            {
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    return 0.366666675f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.333333343f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.599999964f;
                }
                else
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else if (mainRole == PlayerRoleEnum.MainRoleRanger)
            {
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    // The ranger values are written 0.4f here but 0.400000006f elsewhere. Both
                    // literals round to the same single-precision value, so the tables agree even
                    // where the digits differ.
                    return 0.4f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.4f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.4f;
                }
                else
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else
            {
                throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
            }
        }

        /// <summary>
        /// Ogre delays are 0.34 for warrior SuperDamage, 0.36 for warrior Damage, 0.593 for warrior
        /// Death and 0.38 for every ranger action.
        /// </summary>
        public static float GetDelayTimeForEnemyOgreByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
        {
            if (mainRole == PlayerRoleEnum.MainRoleWarrior)
            {
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    return 0.340000004f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.360000014f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.593333304f;
                }
                else
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else if (mainRole == PlayerRoleEnum.MainRoleRanger)
            {
                // All three ranger actions share 0.379999995f, the same value as the CaveTroll
                // ranger branch.
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    return 0.379999995f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.379999995f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.379999995f;
                }
                else
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else
            {
                throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
            }
        }

        /// <summary>
        /// Imp gives the warrior a SuperDamage delay of 0.4f, above the Damage delay of
        /// 0.373333335f. Its Death delay of 0.446666687f is the shortest warrior Death value among
        /// the per-enemy methods.
        /// </summary>
        public static float GetDelayTimeForEnemyImpByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
        {
            if (mainRole == PlayerRoleEnum.MainRoleWarrior)
            {
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    return 0.4f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.373333335f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.446666687f;
                }
                else
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else if (mainRole == PlayerRoleEnum.MainRoleRanger)
            {
                // Every ranger action returns 0.433333307f, matching the Undead ranger value.
                if (person3DAction == Person3DActionEnum.SuperDamage)
                {
                    return 0.433333307f;
                }
                else if (person3DAction == Person3DActionEnum.Damage)
                {
                    return 0.433333307f;
                }
                else if (person3DAction == Person3DActionEnum.Death)
                {
                    return 0.433333307f;
                }
                else
                {
                    throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
                }
            }
            else
            {
                throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
            }
        }

		/// <summary>
		/// Ghost is one of four enemies, with RockMonster, Imp and DesertOrcArcher, where the
		/// warrior SuperDamage delay is longer than Damage: 0.393333316f against 0.366666675f.
		/// </summary>
		public static float GetDelayTimeForEnemyGhostByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.393333316f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.566666663f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				// The ranger gets 0.366666675f for all three actions.
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.366666675f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

		/// <summary>
		/// ForestGoblin uses 0.333333343f for every pair except warrior Death, which is
		/// 0.533333361f.
		/// </summary>
		public static float GetDelayTimeForEnemyForestGoblinByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.333333343f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.333333343f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.533333361f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				// These ranger values equal the FireDragon ranger values, both 0.333333343f for
				// every action.
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.333333343f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.333333343f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.333333343f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

		/// <summary>
		/// ForestElfArcher uses 0.366666675f for every pair except warrior Death, which is
		/// 0.579999983f.
		/// </summary>
		public static float GetDelayTimeForEnemyForestElfArcherByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.579999983f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.366666675f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

		/// <summary>
		/// FireDragon uses 0.333333343f everywhere except warrior Death, which is 0.566666663f.
		/// </summary>
		public static float GetDelayTimeForEnemyFireDragonByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.333333343f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.333333343f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.566666663f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.333333343f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.333333343f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.333333343f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

		/// <summary>
		/// For DesertOrcArcher, warrior SuperDamage at 0.38 is longer than Damage at 0.36, and
		/// Death is 0.56. The ranger always gets 0.366666675f.
		/// </summary>
		public static float GetDelayTimeForEnemyDesertOrcArcherByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.379999995f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.360000014f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.560000002f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.366666675f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

		/// <summary>
		/// CaveTroll gives the warrior 0.353 for SuperDamage, 0.367 for Damage and 0.6 for Death,
		/// and gives the ranger 0.38 for all three.
		/// </summary>
		public static float GetDelayTimeForEnemyCaveTrollByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.353333324f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.599999964f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.379999995f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.379999995f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.379999995f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

		/// <summary>
		/// One of the two per-enemy methods whose ranger branch does not return a single value for
		/// every action.
		/// </summary>
		public static float GetDelayTimeForEnemySkeletonArcherByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.373333335f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.386666656f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.599999964f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				// Ranger SuperDamage, at 0.433333307f, is longer than ranger Damage and Death,
				// which are both 0.400000006f. So (MainRoleRanger, Death) returns 0.400000006f.
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.433333307f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.400000006f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.400000006f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

		/// <summary>
		/// Like SkeletonArcher, this method has a ranger branch that is split by action, but its
		/// numbers are smaller.
		/// </summary>
		public static float GetDelayTimeForEnemyBrigandArcherByMainRole(PlayerRoleEnum mainRole, Person3DActionEnum person3DAction)
		{
			if (mainRole == PlayerRoleEnum.MainRoleWarrior)
			{
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.353333324f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.566666663f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else if (mainRole == PlayerRoleEnum.MainRoleRanger)
			{
				// Ranger SuperDamage is 0.400000006f, against 0.366666675f for Damage and Death.
				if (person3DAction == Person3DActionEnum.SuperDamage)
				{
					return 0.400000006f;
				}
				else if (person3DAction == Person3DActionEnum.Damage)
				{
					return 0.366666675f;
				}
				else if (person3DAction == Person3DActionEnum.Death)
				{
					return 0.366666675f;
				}
				else
				{
					throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			}
			else
			{
				throw new UnityException(ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}



		/// <summary>
		/// Looks up a delay for the ranger by enemy role, through a chain of fifteen equality
		/// tests, one per enemy, each accepting only Damage and Death. For any given enemy, Damage
		/// and Death return the same value. Unlike the per-enemy methods, this one does not accept
		/// SuperDamage, so passing it throws. Values run from zero up to 0.16666667f for
		/// DesertOrcArcher; for example, (EnemyCaveTroll, Damage) returns 0.026666665f.
		/// </summary>
		public static float GetDelayTimeForRangerByEnemy (PlayerRoleEnum enemyRole, Person3DActionEnum person3DAction)
		{
			// Only enemy roles are tested, so MainRoleWarrior or MainRoleRanger falls through
			// every branch to the final throw.
			if (enemyRole == PlayerRoleEnum.EnemySkeletonArcher) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyBrigandArcher) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyCaveTroll) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.026666665f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.026666665f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyDesertOrcArcher) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.16666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.16666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyFireDragon) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.04f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.04f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyForestElfArcher) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.11333334f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.11333334f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyForestGoblin) {
				if (person3DAction == Person3DActionEnum.Damage) {
					// 0.02f for ForestGoblin is the smallest nonzero ranger delay in this table.
					return 0.02f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.02f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyGhost) {
				if (person3DAction == Person3DActionEnum.Damage) {
					// 0.9f - 0.9f folds at compile time to exactly 0f, so Ghost Damage and Death
					// give no delay.
					return 0.900000000000000f-0.900000000000000f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.900000000000000f-0.900000000000000f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyImp) {
				if (person3DAction == Person3DActionEnum.Damage) {
					// Imp also evaluates to 0f, as it does in the warrior table.
					return 0.900000000000000f-0.900000000000000f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.900000000000000f-0.900000000000000f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyOgre) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.033333335f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.033333335f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyRockMonster) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.033333335f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.033333335f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemySkeleton) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.033333335f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.033333335f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemySkeletonSoldier) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.033333335f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.033333335f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyUndead) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.033333335f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.033333335f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyUndeadBrute) {
				if (person3DAction == Person3DActionEnum.Damage) {
					// UndeadBrute gives 0f for the ranger but 0.033333335f for the warrior.
					return 0.900000000000000f-0.900000000000000f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.900000000000000f-0.900000000000000f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else {
				// An unlisted role reports the action error message, the same one an invalid
				// action gets.
				throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}



		/// <summary>
		/// Same structure and rules as the ranger lookup: only Damage and Death are accepted, and
		/// the two are equal for every enemy. Warrior values are often double the ranger's, with
		/// 0.06666667f against 0.033333335f for Ogre, RockMonster, Skeleton, SkeletonSoldier and
		/// Undead. Values range from zero up to 0.18f for DesertOrcArcher.
		/// </summary>
		public static float GetDelayTimeForWarriorByEnemy (PlayerRoleEnum enemyRole, Person3DActionEnum person3DAction)
		{
			// SkeletonArcher and BrigandArcher return 0.06666667f, the same as in the ranger
			// table.
			if (enemyRole == PlayerRoleEnum.EnemySkeletonArcher) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyBrigandArcher) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyCaveTroll) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyDesertOrcArcher) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.18f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.18f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyFireDragon) {
				if (person3DAction == Person3DActionEnum.Damage) {
					// FireDragon is zero for the warrior, because 0.9f - 0.9f folds to 0f, while
					// the ranger gets 0.04f.
					return 0.900000000000000f-0.900000000000000f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.900000000000000f-0.900000000000000f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyForestElfArcher) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.14666666f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.14666666f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyForestGoblin) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.046666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.046666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyGhost) {
				if (person3DAction == Person3DActionEnum.Damage) {
					// Ghost gives the warrior 0.033333335f, where the ranger gets 0f.
					return 0.033333335f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.033333335f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyImp) {
				if (person3DAction == Person3DActionEnum.Damage) {
					// Imp is 0f in both hero tables.
					return 0.900000000000000f-0.900000000000000f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.900000000000000f-0.900000000000000f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyOgre) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyRockMonster) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemySkeleton) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemySkeletonSoldier) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyUndead) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.06666667f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.06666667f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else if (enemyRole == PlayerRoleEnum.EnemyUndeadBrute) {
				if (person3DAction == Person3DActionEnum.Damage) {
					return 0.033333335f;
				} else if (person3DAction == Person3DActionEnum.Death) {
					return 0.033333335f;
				} else {
					throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
				}
			} else {
				// Hero roles and any unlisted role throw here with the action message.
				throw new UnityException (ErrorMessages.ErrorNoValidAnimationPerson3DAction);
			}
		}

        /// <summary>
        /// Maps each of seventeen roles, the two heroes and fifteen enemies, to one integer through
        /// a switch. C# rejects duplicate case labels, so each role has exactly one value. For
        /// example, MainRoleRanger returns 72 and EnemyForestGoblin returns 49, the smallest value
        /// here.
        /// </summary>
        public static int GetDamageTime(PlayerRoleEnum playerRole)
        {
            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    // The warrior's 69 equals EnemyUndead's value. For both heroes,
                    // GetSuperDamageTime returns the same numbers as this method.
                    return 69;
                case PlayerRoleEnum.MainRoleRanger:
                    return 72;
                case PlayerRoleEnum.EnemySkeleton:
                    return 55;
                case PlayerRoleEnum.EnemySkeletonSoldier:
                    return 55;
                case PlayerRoleEnum.EnemySkeletonArcher:
                    return 55;
                case PlayerRoleEnum.EnemyForestGoblin:
                    return 49;
                case PlayerRoleEnum.EnemyUndead:
                    return 69;
                case PlayerRoleEnum.EnemyUndeadBrute:
                    return 53;
                case PlayerRoleEnum.EnemyBrigandArcher:
                    return 54;
				case PlayerRoleEnum.EnemyGhost:
					return 68;
				case PlayerRoleEnum.EnemyImp:
					return 64;
				case PlayerRoleEnum.EnemyCaveTroll:
					return 53;
				case PlayerRoleEnum.EnemyDesertOrcArcher:
					return 54;
				case PlayerRoleEnum.EnemyForestElfArcher:
					return 54;
				case PlayerRoleEnum.EnemyOgre:
					return 53;
				case PlayerRoleEnum.EnemyRockMonster:
					return 53;
				case PlayerRoleEnum.EnemyFireDragon:
					return 56;
				// Throws ErrorNoValidPlayerType instead of returning a default count, so a role
				// missing from this switch shows up as an exception on the first call.
				default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
        }

        /// <summary>
        /// Every enemy returns 55, so only the two hero cases, 64 and 65, differ. A role outside
        /// the switch throws.
        /// </summary>
        public static int GetSuperAttackTime(PlayerRoleEnum playerRole)
        {
            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return 64;
                case PlayerRoleEnum.MainRoleRanger:
                    return 65;
				case PlayerRoleEnum.EnemySkeleton:
					return 55;
				case PlayerRoleEnum.EnemySkeletonSoldier:
					return 55;
				case PlayerRoleEnum.EnemySkeletonArcher:
					return 55;
				case PlayerRoleEnum.EnemyForestGoblin:
					return 55;
				case PlayerRoleEnum.EnemyUndead:
					return 55;
				case PlayerRoleEnum.EnemyUndeadBrute:
					return 55;
				case PlayerRoleEnum.EnemyBrigandArcher:
					return 55;
				case PlayerRoleEnum.EnemyGhost:
					return 55;
				case PlayerRoleEnum.EnemyImp:
					return 55;
				case PlayerRoleEnum.EnemyCaveTroll:
					return 55;
				case PlayerRoleEnum.EnemyDesertOrcArcher:
					return 55;
				case PlayerRoleEnum.EnemyForestElfArcher:
					return 55;
				case PlayerRoleEnum.EnemyOgre:
					return 55;
				case PlayerRoleEnum.EnemyRockMonster:
					return 55;
				case PlayerRoleEnum.EnemyFireDragon:
					return 55;
				default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
        }

        /// <summary>
        /// Attack counts vary widely, from 54 for EnemyUndead up to 72 for EnemyFireDragon.
        /// Compared with GetSuperAttackTime, the warrior's attack is four frames shorter (60
        /// against 64) and the ranger's is one frame shorter (64 against 65).
        /// </summary>
        public static int GetAttackTime(PlayerRoleEnum playerRole)
        {
            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return 60;
                case PlayerRoleEnum.MainRoleRanger:
                    return 64;
				case PlayerRoleEnum.EnemySkeleton:
					return 56;
				case PlayerRoleEnum.EnemySkeletonSoldier:
					return 56;
				case PlayerRoleEnum.EnemySkeletonArcher:
					return 56;
				case PlayerRoleEnum.EnemyForestGoblin:
					return 62;
				case PlayerRoleEnum.EnemyUndead:
					return 54;
				case PlayerRoleEnum.EnemyUndeadBrute:
					return 56;
				case PlayerRoleEnum.EnemyBrigandArcher:
					return 58;
				case PlayerRoleEnum.EnemyGhost:
					return 62;
				case PlayerRoleEnum.EnemyImp:
					return 69;
				case PlayerRoleEnum.EnemyCaveTroll:
					return 56;
				case PlayerRoleEnum.EnemyDesertOrcArcher:
					return 64;
				case PlayerRoleEnum.EnemyForestElfArcher:
					return 64;
				case PlayerRoleEnum.EnemyOgre:
					return 56;
				case PlayerRoleEnum.EnemyRockMonster:
					return 63;
				// The largest value in this switch.
				case PlayerRoleEnum.EnemyFireDragon:
					return 72;
				default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
        }

        /// <summary>
        /// Destruction counts are the longest of the integer lookups. The three skeleton roles
        /// share the smallest value here, 65.
        /// </summary>
        public static int GetDestructionTime(PlayerRoleEnum playerRole)
        {
            switch (playerRole)
            {
			// MainRoleWarrior's 175 is the largest integer in the class, 50 more than
			// MainRoleRanger's 125.
			case PlayerRoleEnum.MainRoleWarrior:
				return 175;
				case PlayerRoleEnum.MainRoleRanger:
                    return 125;
				case PlayerRoleEnum.EnemySkeleton:
					return 65;
				case PlayerRoleEnum.EnemySkeletonArcher:
					return 65;
				case PlayerRoleEnum.EnemySkeletonSoldier:
					return 65;
				case PlayerRoleEnum.EnemyForestGoblin:
					return 95;
				case PlayerRoleEnum.EnemyUndead:
					return 116;
				case PlayerRoleEnum.EnemyUndeadBrute:
					return 116;
				case PlayerRoleEnum.EnemyBrigandArcher:
					return 88;
				case PlayerRoleEnum.EnemyGhost:
					return 90;
				case PlayerRoleEnum.EnemyImp:
					return 102;
				case PlayerRoleEnum.EnemyCaveTroll:
					return 123;
				case PlayerRoleEnum.EnemyDesertOrcArcher:
					return 90;
				case PlayerRoleEnum.EnemyForestElfArcher:
					return 90;
				case PlayerRoleEnum.EnemyOgre:
					return 123;
				case PlayerRoleEnum.EnemyRockMonster:
					return 108;
				case PlayerRoleEnum.EnemyFireDragon:
					return 116;
				default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
        }

        /// <summary>
        /// Every role returns 80 except MainRoleRanger, which returns 110, so a ranger walk lasts
        /// 30 frames longer.
        /// </summary>
        public static int GetWalkingTime(PlayerRoleEnum playerRole)
        {
            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return 80;
                case PlayerRoleEnum.MainRoleRanger:
                    return 110;
				case PlayerRoleEnum.EnemySkeleton:
					return 80;
				case PlayerRoleEnum.EnemySkeletonArcher:
					return 80;
				case PlayerRoleEnum.EnemySkeletonSoldier:
					return 80;
				case PlayerRoleEnum.EnemyForestGoblin:
					return 80;
				case PlayerRoleEnum.EnemyUndead:
					return 80;
				case PlayerRoleEnum.EnemyUndeadBrute:
					return 80;
				case PlayerRoleEnum.EnemyBrigandArcher:
					return 80;
				case PlayerRoleEnum.EnemyGhost:
					return 80;
				case PlayerRoleEnum.EnemyImp:
					return 80;
				case PlayerRoleEnum.EnemyCaveTroll:
					return 80;
				case PlayerRoleEnum.EnemyDesertOrcArcher:
					return 80;
				case PlayerRoleEnum.EnemyForestElfArcher:
					return 80;
				case PlayerRoleEnum.EnemyOgre:
					return 80;
				case PlayerRoleEnum.EnemyRockMonster:
					return 80;
				case PlayerRoleEnum.EnemyFireDragon:
					return 80;
				default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
        }

        /// <summary>
        /// For both heroes this returns the same numbers as GetDamageTime, 69 and 72, but most
        /// enemies differ. For example, EnemyUndead gives 92 here against 69 there, and EnemyImp
        /// gives 96 against 64.
        /// </summary>
        public static int GetSuperDamageTime(PlayerRoleEnum playerRole)
        {
            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return 69;
                case PlayerRoleEnum.MainRoleRanger:
                    return 72;
				case PlayerRoleEnum.EnemySkeleton:
					return 72;
				case PlayerRoleEnum.EnemySkeletonSoldier:
					return 72;
				case PlayerRoleEnum.EnemySkeletonArcher:
					return 72;
				case PlayerRoleEnum.EnemyForestGoblin:
					return 62;
				case PlayerRoleEnum.EnemyUndead:
					return 92;
				case PlayerRoleEnum.EnemyUndeadBrute:
					return 65;
				case PlayerRoleEnum.EnemyBrigandArcher:
					return 73;
				case PlayerRoleEnum.EnemyGhost:
					return 72;
				case PlayerRoleEnum.EnemyImp:
					return 96;
				case PlayerRoleEnum.EnemyCaveTroll:
					return 65;
				case PlayerRoleEnum.EnemyDesertOrcArcher:
					return 73;
				case PlayerRoleEnum.EnemyForestElfArcher:
					return 73;
				case PlayerRoleEnum.EnemyOgre:
					return 65;
				case PlayerRoleEnum.EnemyRockMonster:
					return 62;
				case PlayerRoleEnum.EnemyFireDragon:
					return 67;
				// Unlisted roles throw with ErrorNoValidPlayerType, as in the other integer
				// lookups.
				default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
        }

        /// <summary>
        /// The ranger's 46 is the smallest victory count and EnemyRockMonster's 85 is the largest;
        /// the warrior's is 71.
        /// </summary>
        public static int GetVictoryTime(PlayerRoleEnum playerRole)
        {
            switch (playerRole)
            {
                case PlayerRoleEnum.MainRoleWarrior:
                    return 71;
                case PlayerRoleEnum.MainRoleRanger:
                    return 46;
				case PlayerRoleEnum.EnemySkeleton:
					return 63;
				case PlayerRoleEnum.EnemySkeletonSoldier:
					return 63;
				case PlayerRoleEnum.EnemySkeletonArcher:
					return 63;
				case PlayerRoleEnum.EnemyForestGoblin:
					return 70;
				case PlayerRoleEnum.EnemyUndead:
					return 56;
				case PlayerRoleEnum.EnemyUndeadBrute:
					return 50;
				case PlayerRoleEnum.EnemyBrigandArcher:
					return 65;
				case PlayerRoleEnum.EnemyGhost:
					return 74;
				case PlayerRoleEnum.EnemyImp:
					return 64;
				case PlayerRoleEnum.EnemyCaveTroll:
					return 63;
				case PlayerRoleEnum.EnemyDesertOrcArcher:
					return 65;
				case PlayerRoleEnum.EnemyForestElfArcher:
					return 65;
				case PlayerRoleEnum.EnemyOgre:
					return 63;
				case PlayerRoleEnum.EnemyRockMonster:
					return 85;
				case PlayerRoleEnum.EnemyFireDragon:
					return 66;
				// A role outside the switch throws instead of getting a count, as in the other six
				// integer methods.
				default:
                    throw new UnityException(ErrorMessages.ErrorNoValidPlayerType);
            }
        }
    }
}
