/*
 * Chooses and wires an effect object for each new piece. A public entry point maps the piece's
 * object type, object group or player role to an effect, and throws UnityException when nothing
 * matches. It then points the effect at the piece and subscribes its DoWhenObjectStopped to the
 * piece's Changed event, so end-of-move events drive it. Every branch creates a fresh
 * GamePlayObjectEffect_1, so no two pieces share effect state.
 */
using System;

using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

using UnityEngine;

using EventArgs = System.EventArgs;

namespace Assets.Scripts.MovingEffects
{
	public static class MovingEffectsManager
	{
		private static IMoveEffectable GetEffect(ObjectTypeEnum objectType)
		{
			IMoveEffectable moveEffect = null; 
			
			// These are separate ifs, not else-if, so a later match overwrites an earlier one;
			// every match yields the same effect type, so the result is the same.
			if(Helper.IsRuneType(objectType)) moveEffect =  GetRuneEffect();
			if(objectType == ObjectTypeEnum.RunicDoorKey) moveEffect =  GetRuneEffect();
			if(objectType == ObjectTypeEnum.SpecialCollect1Match) moveEffect =  GetRuneEffect();
			if(objectType == ObjectTypeEnum.SpecialDropping) moveEffect =  GetRuneEffect();

			// Any type not listed above leaves moveEffect null and ends here with an exception.
			if(moveEffect == null) throw new UnityException(ErrorMessages.ErrorNoValidObjectTypeForEffectDetection);

			return moveEffect;
		}

		private static IMoveEffectable GetEffect(ObjectGroupEnum objectGroup)
		{
			IMoveEffectable moveEffect = null; 
			
			// Only Enemy and PowerUps are mapped; any other group throws below.
			if(objectGroup == ObjectGroupEnum.Enemy) moveEffect =  GetEnemyEffect();
			if(objectGroup == ObjectGroupEnum.PowerUps) moveEffect =  GetSpellsEffect();
			
			if(moveEffect == null) throw new UnityException(ErrorMessages.ErrorNoValidObjectTypeForEffectDetection);
			
			return moveEffect;
		}

		private static IMoveEffectable GetRuneEffect()
		{
			var moveEffectMoveBottom = new GamePlayObjectEffect_1();
			
			return moveEffectMoveBottom;
		}

		private static void AttachEffectToPuzzleObject(IMoveEffectable effect, PuzzleGameObject parentObject)
		{
			effect.CurrentObject = parentObject;
			// Each attach adds another handler, so attaching twice to one piece makes two effects
			// react to the same events.
			parentObject.Changed += effect.DoWhenObjectStopped;
		}

		private static void AttachEffectToPuzzleObject(IMoveEffectable effect, ActionAreaGameObject parentObject)
		{
			effect.CurrentObject = parentObject;
            // Only Info is passed on, copied into a new EventArgsGeneric<object> for the effect's
            // handler.
            parentObject.Changed += (o, e) => effect.DoWhenObjectStopped(o, new EventArgsGeneric<object>() {Info = e.Info});
		}

		public static IMoveEffectable SetObjectEffect<T>(IStrategyConfiguration<T> configuration) where T : PuzzleGameObject
		{
			// Keyed by the piece's object type; SetEffect below keys by object group instead.
			var curEffect = GetEffect(configuration.Groupable.ObjectType);
			AttachEffectToPuzzleObject(curEffect, configuration.ComponentMain);
			
			return curEffect;
		}
		
		public static IMoveEffectable SetObjectEffect(PlayerRoleEnum objectType, ActionAreaGameObject actionAreaObject)
		{
			var curEffect = GetEffect(objectType);
			AttachEffectToPuzzleObject(curEffect, actionAreaObject);

			return curEffect;
		}

        public static IMoveEffectable SetEffect<T>(IStrategyConfiguration<T> configuration) where T : PuzzleGameObject
        {
            var curEffect = GetEffect(configuration.Groupable.ObjectGroup);
            AttachEffectToPuzzleObject(curEffect, configuration.ComponentMain);
			
            return curEffect;
        }

		private static IMoveEffectable GetEffect (PlayerRoleEnum objectType)
		{
			// The role is not examined; every role gets the same effect.
			return new GamePlayObjectEffect_1();
		}

        private static IMoveEffectable GetEnemyEffect()
        {
            return new GamePlayObjectEffect_1();
        }

        private static IMoveEffectable GetSpellsEffect()
        {
            return new GamePlayObjectEffect_1();
        }
	}
}
