/*
 * Makes a piece hop after it comes to rest and spin while selected. An end-of-move event records
 * the resting position, resets the counter and arms the matching flag. Each updater call then
 * lifts the piece by a decaying sine until its height stops changing, snaps it back to rest and
 * raises EventStopEffectAtGameObject.
 */
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.MovingEffects
{
    public class CollapseMoveEffectable : BasePuzzleObjectEffect
	{
		public CollapseMoveEffectable() : base ()
		{
		}


        /// <summary>
        /// Empty override, so no LateUpdate work runs for this effect.
        /// </summary>
        protected override void LateUpdate ()
        {
        }

        

        /// <summary>
        /// The bounce is armed only when the fall-down effect is enabled; otherwise just the moving
        /// flag is cleared, and the rest point is still recorded.
        /// </summary>
        public override void DoWhenObjectStopped(object sender, EventArgsGeneric<object> args)
        {
            if (args.Info == EventMessages.EventMoveBottomEnd)
            {
                _FlagMovingProcessEffect = false;
               
                if(_FlagFallDownEffect)
                {
                    _InternalFlagForMoveBottomEffect = true;
                }

                _Counter = 0;
                _DefaultMoveState = _GamePlayObject.transform.position;
            }

            if (args.Info == EventMessages.EventMoveToPositionEnd)
            {
                _FlagMovingProcessEffect = false;

                if(_FlagFallDownEffect)
                {
                    _InternalFlagForMoveToPositionEffect = true;
                }

                _Counter = 0;
                _DefaultMoveState = _GamePlayObject.transform.position;
            }
        }

        protected override void UpdaterEffectMoveToPosition()
        {
            if(_FlagMovingProcessEffect && _InternalFlagForMovingEffect)
            {
                CalculateParameters();
                _InternalFlagForMovingEffect = false;
            }

            if(_FlagFallDownEffect && _InternalFlagForMoveToPositionEffect)
            {
                _IsUnderFallEffect = true;
                // Offset is |0.5 * 1.5^(-2.2t) * sin t| with t = counter/10. Counter 0 gives 0.
                // Counter 10 gives t = 1 and about 0.5 * 0.41 * 0.84 ≈ 0.17 units above rest.
                var lastTimer = _Counter/10f;
                var val = Mathf.Abs (0.5f * Mathf.Pow (1.5f,-lastTimer * 2.2f) * Mathf.Sin(lastTimer));
               _GamePlayObject.transform.position = new Vector3(_DefaultMoveState.x,_DefaultMoveState.y + val,_DefaultMoveState.z);

                _Counter++;
                // Ends once height moves less than 0.0001 between calls. The counter > 1 test
                // keeps the first call, whose offset is 0, from ending it at once.
                if(Mathf.Abs(_LastMoveState.y - _GamePlayObject.transform.position.y) < 0.0001f && _Counter > 1)
                {
                    _InternalFlagForMoveToPositionEffect = false;
                    _GamePlayObject.transform.position = _DefaultMoveState;
                    _IsUnderFallEffect = false;
                    OnChanged(EventMessages.EventStopEffectAtGameObject, null);
                }

                _LastMoveState = _GamePlayObject.transform.position;
            }
        }

        protected override void UpdaterEffectSelectedState()
        {
            if(_FlagSelectedEffect)
            {
				// Turns 10 degrees about the vertical axis on every call while selected, with no
				// limit.
				_GamePlayObject.transform.Rotate(Vector3.up,10);
            }
        }

        protected override void UpdaterEffectMoveBottom ()
        {
            if(_FlagMovingProcessEffect && _InternalFlagForMovingEffect)
            {
                CalculateParameters();
                _InternalFlagForMovingEffect = false;
            }

            if(_FlagFallDownEffect && _InternalFlagForMoveBottomEffect)
            {
                _IsUnderFallEffect = true;
				var lastTimer = _Counter/10f;
				// Same bounce with slower decay, 1.5^(-1.8t), so a landing at the bottom bounces
				// longer.
				var val = Mathf.Abs (0.5f * Mathf.Pow (1.5f,-lastTimer * 1.8f) * Mathf.Sin(lastTimer));
				_GamePlayObject.transform.position = new Vector3(_DefaultMoveState.x,_DefaultMoveState.y + val,_DefaultMoveState.z);

				_Counter++;
                if(Mathf.Abs(_LastMoveState.y - _GamePlayObject.transform.position.y) < 0.0001f && _Counter > 1)
                {
					_InternalFlagForMoveBottomEffect = false;
					_GamePlayObject.transform.position = _DefaultMoveState;
					_IsUnderFallEffect = false;
					OnChanged(EventMessages.EventStopEffectAtGameObject, null);
                }

                _LastMoveState = _GamePlayObject.transform.position;
            }

        }

	}
}
