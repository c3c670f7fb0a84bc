/*
 * Makes a rune hop after it comes to rest and spin while selected. An end-of-move event records
 * the resting position, resets the counter and arms the matching flag when the fall-down effect is
 * on. Each updater call then raises the piece by a decaying sine until its height stops changing,
 * snaps it back and raises EventStopEffectAtGameObject.
 */
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.MovingEffects
{
	public class RuneMoveEffectables : BasePuzzleObjectEffect
	{
		public RuneMoveEffectables() : base ()
		{
		}
        private Quaternion _defaultRotate;


        /// <summary>
        /// Empty override, so no LateUpdate work runs for this effect.
        /// </summary>
        protected override void LateUpdate ()
        {
        }
        
        /// <summary>
        /// Arms the bounce only when the fall-down effect is enabled; the rest point is recorded
        /// either way.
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
            // Runs CalculateParameters during a move, then clears the internal flag so later calls
            // skip it.
            if(_FlagMovingProcessEffect && _InternalFlagForMovingEffect)
            {
                CalculateParameters();
                _InternalFlagForMovingEffect = false;
            }

            if(_FlagFallDownEffect && _InternalFlagForMoveToPositionEffect)
            {
                _IsUnderFallEffect = true;
                // Offset is |0.6 * 2.5^(-1.8t) * sin t| with t = counter/10. Counter 0 gives 0.
                // Counter 10 gives t = 1 and about 0.6 * 0.19 * 0.84 ≈ 0.10 above rest.
                var lastTimer = _Counter/10f;
                var val = Mathf.Abs (0.6f * Mathf.Pow (2.5f,-lastTimer * 1.8f) * Mathf.Sin(lastTimer));
               _GamePlayObject.transform.position = new Vector3(_DefaultMoveState.x,_DefaultMoveState.y + val,_DefaultMoveState.z);

                _Counter++;
                // Stops when height changes less than 0.0001 between calls. The counter > 1 test
                // keeps the zero-offset first call from ending it at once.
                if(System.Math.Abs(_LastMoveState.y - _GamePlayObject.transform.position.y) < 0.0001f && _Counter > 1)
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
				// Spins 10 degrees per call about the vertical axis while selected, with no limit.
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
				// Same curve as the move-to-position case, so both landings bounce identically.
				var val = Mathf.Abs (0.6f * Mathf.Pow (2.5f,-lastTimer * 1.8f) * Mathf.Sin(lastTimer));
				_GamePlayObject.transform.position = new Vector3(_DefaultMoveState.x,_DefaultMoveState.y + val,_DefaultMoveState.z);

				_Counter++;
				if(System.Math.Abs(_LastMoveState.y - _GamePlayObject.transform.position.y) < 0.0001f && _Counter > 1)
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
