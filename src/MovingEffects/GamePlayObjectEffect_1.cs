/*
 * Plays a decaying hop after a piece lands and a short scale pulse when it is selected. An
 * end-of-move event stores the rest position and arms a flag. From then on LateUpdate recomputes a
 * target height one step further along the curve each frame. The updater methods glide the piece
 * toward that target until its height stops changing, then snap it to rest and raise
 * EventStopEffectAtGameObject.
 */
using System;

using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.MovingEffects
{
	public class GamePlayObjectEffect_1 : BasePuzzleObjectEffect
    {
	    public GamePlayObjectEffect_1 () : base ()
		{
		}

	    public override void DoWhenObjectStopped(object sender, EventArgsGeneric<object> args)
	    {
			if (args.Info == EventMessages.EventMoveBottomEnd)
		    {
	            SetFlagsStartFallEffectMoveBottom();
	        }

	        if (args.Info == EventMessages.EventMoveToPositionEnd)
	        {
                SetFlagsStartFallEffectMoveToPosition();
	        }
	    }

        /// <summary>
        /// Height the piece is moving toward, rebuilt on every CalculateCurrentTargetPosition call.
        /// </summary>
        private Vector3 _targetPosition;

        /// <summary>
        /// Unlike the move-to-bottom path, this also seeds _LastMoveState with the rest position,
        /// so the first settle test compares against it.
        /// </summary>
        private void SetFlagsStartFallEffectMoveToPosition()
        {
            _FlagMovingProcessEffect = false;
            
            if (_FlagFallDownEffect)
            {
                _InternalFlagForMoveToPositionEffect = true;
                _IsUnderFallEffect = true;
            }
            
            _Counter = 0;
            _DefaultMoveState = _GamePlayObject.transform.position;
            _LastMoveState = _GamePlayObject.transform.position;
            // Computes the first target at once, with offset 0 at counter 0, and leaves the
            // counter at 1.
            CalculateCurrentTargetPosition();
        }

        private void SetFlagsStartFallEffectMoveBottom()
        {
            _FlagMovingProcessEffect = false;
            
            if (_FlagFallDownEffect)
            {
                _InternalFlagForMoveBottomEffect = true;
                _IsUnderFallEffect = true;
            }
                
            _Counter = 0;
            _DefaultMoveState = _GamePlayObject.transform.position;

            CalculateCurrentTargetPosition();

        }

        private void CalculateCurrentTargetPosition()
        {
            // Offset is |0.6 * 2.5^(-1.8t) * sin t| with t = counter/2, so the curve advances five
            // times faster per call than with counter/10. Counter 2 gives t = 1 and about 0.6 *
            // 0.19 * 0.84 ≈ 0.10 above rest.
            var lastTimer = _Counter/2f;
            var val = Mathf.Abs (0.6f * Mathf.Pow (2.5f,-lastTimer * 1.8f) * Mathf.Sin(lastTimer));

            _targetPosition = new Vector3
            (
                _DefaultMoveState.x, 
                _DefaultMoveState.y + val,
                _DefaultMoveState.z
            );

            _Counter++;
        }

        /// <summary>
        /// Runs every frame whatever the flags are, so the counter and target keep advancing even
        /// when no hop is active.
        /// </summary>
        protected override void LateUpdate()
        {
            CalculateCurrentTargetPosition();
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

                var divider = 200;
                // At 200 units per second, about 3.3 units per frame at 60 frames per second, the
                // step is far above the hop height, so the piece reaches each target in one step.
                var speedOfMoving = divider * Time.deltaTime;
                    
                _GamePlayObject.transform.position = Vector3.MoveTowards(_GamePlayObject.transform.position, _targetPosition, speedOfMoving);

                // Stops when height changes less than 0.0001 between calls, once the counter has
                // advanced past its value right after the reset.
                if(Math.Abs(_LastMoveState.y - _GamePlayObject.transform.position.y) < 0.0001f && _Counter > 1)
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
			// Pulses x and y scale by 0.085 * sin(c), with c rising 0.5 per call, and stops once c
			// reaches 2.5π ≈ 7.85. That gives sixteen calls, c = 0 to 7.5. The last call leaves
			// scale about 0.08 above default, since sin 7.5 ≈ 0.94.
			if(_FlagSelectedEffect && _CounterAtSelectedState < 2.5*Math.PI)
			{
				_GamePlayObject.transform.localScale = new Vector3(_DefaultScale.x + 0.085f * Mathf.Sin(_CounterAtSelectedState), _DefaultScale.y + 0.085f * Mathf.Sin(_CounterAtSelectedState),_DefaultScale.z);
				_CounterAtSelectedState += 0.5f;
			}
		}

        protected override void UpdaterEffectMoveBottom()
        {
            if(_FlagMovingProcessEffect && _InternalFlagForMovingEffect)
            {
                CalculateParameters();
                _InternalFlagForMovingEffect = false;
            }

            if(_FlagFallDownEffect && _InternalFlagForMoveBottomEffect)
            {
                _IsUnderFallEffect = true;
	            var divider = 200;
	            var speedOfMoving = divider * Time.deltaTime;
                    
	            _GamePlayObject.transform.position = Vector3.MoveTowards(_GamePlayObject.transform.position, _targetPosition, speedOfMoving);

	            if(Math.Abs(_LastMoveState.y - _GamePlayObject.transform.position.y) < 0.0001f && _Counter > 1)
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
