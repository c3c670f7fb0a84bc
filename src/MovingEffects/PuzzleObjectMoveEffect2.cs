/*
 * Squashes and wobbles a piece after it lands and pulses its size while selected. An end-of-move
 * event stores the rest position, takes the default scale as the starting scale, resets the
 * counter and arms the bounce flag. Each updater call then applies decaying sine offsets to x
 * scale, y scale and height until all three stop changing. It then restores the rest position and
 * raises EventStopEffectAtGameObject.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.MovingEffects
{
	public class PuzzleObjectMoveEffect2 : BasePuzzleObjectEffect
	{
		public PuzzleObjectMoveEffect2() : base ()
		{
		}

		protected override void LateUpdate ()
		{
		}

        /// <summary>
        /// Scale the squash is measured from, copied from _DefaultScale when an effect starts.
        /// </summary>
        private Vector3 _inputScaleState;
        /// <summary>
        /// Scale from the previous call, used by the settle test.
        /// </summary>
        private Vector3 _lastScaleState;
        protected override void UpdaterEffectMoveToPosition()
        {
            if(_FlagFallDownEffect && _InternalFlagForMoveToPositionEffect)
            {
                _IsUnderFallEffect = true;

                // There is no absolute value, so the offsets swing both ways. Sin t stays positive
                // up to counter 31, so the piece first widens, flattens and dips, then overshoots
                // the other way. At counter 10, t = 1: x rises 0.15/3.2 * 0.84 ≈ 0.039, y falls
                // 0.22/2.2 * 0.84 ≈ 0.084, and height drops ≈ 0.038.
                float _step = (float) _Counter / 10;

                var xVal = 0.15f * Mathf.Pow(3.2f,-_step) * Mathf.Sin(_step);
                var yVal = -0.22f * Mathf.Pow(2.2f,-_step) * Mathf.Sin(_step);


                _GamePlayObject.transform.localScale = new Vector3(_inputScaleState.x + xVal, _inputScaleState.y + yVal,_inputScaleState.z);

                _GamePlayObject.transform.position = new Vector3
                    (
                        _DefaultMoveState.x, 
                        _DefaultMoveState.y + (-0.1f * Mathf.Pow(2.2f,-_step) * Mathf.Sin(_step)),
                        _DefaultMoveState.z
                        );

                _Counter++;

                // All three values must move less than 0.0001 since the last call. The counter > 1
                // test keeps the first call, where every offset is 0, from ending it.
                if(Mathf.Abs(_lastScaleState.y - _GamePlayObject.transform.localScale.y) < 0.0001f)
                {
                    if(Mathf.Abs(_lastScaleState.x - _GamePlayObject.transform.localScale.x) < 0.0001f)
                    {

                        if(Mathf.Abs(_LastMoveState.y - _GamePlayObject.transform.position.y) < 0.0001f && _Counter > 1)
                        {
                            _InternalFlagForMoveToPositionEffect = false;
                            _GamePlayObject.transform.position = _DefaultMoveState;
                            // On this single call, scale moves only 10 * deltaTime of the way back
                            // to default, about 17% at 60 frames per second; the move-to-bottom
                            // path sets it to default outright.
                            _GamePlayObject.transform.localScale = Vector3.Lerp( _GamePlayObject.transform.localScale, _DefaultScale,10f * Time.deltaTime);
                            _IsUnderFallEffect = false;
                            OnChanged(EventMessages.EventStopEffectAtGameObject, null);
                        }
                    }
                }

                _lastScaleState = _GamePlayObject.transform.localScale;
                _LastMoveState = _GamePlayObject.transform.position;
            }
        }
		
		/// <summary>
		/// Both branches reset the squash base to _DefaultScale, so a squash starts from the
		/// default size, not the piece's current scale.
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
				_inputScaleState = _DefaultScale;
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
				_inputScaleState = _DefaultScale;
				_DefaultMoveState = _GamePlayObject.transform.position;
			}
			
		}
		
		
		
		protected override void UpdaterEffectSelectedState()
		{
			if(_FlagSelectedEffect)
			{
				// An unbounded pulse of ±0.2 on x and y, with c rising 0.1 per call. One cycle
				// takes about 63 calls (2π / 0.1) and repeats as long as the selected flag stays
				// set.
				_GamePlayObject.transform.localScale = new Vector3(_DefaultScale.x + 0.2f * Mathf.Sin(_CounterAtSelectedState), _DefaultScale.y + 0.2f * Mathf.Sin(_CounterAtSelectedState),_DefaultScale.z);
				_CounterAtSelectedState += 0.1f;
			}
		}

        protected override void UpdaterEffectMoveBottom()
        {
            if(_FlagFallDownEffect && _InternalFlagForMoveBottomEffect)
            {
                _IsUnderFallEffect = true;

                // Uses base 1.8 for all three curves, so a bottom landing decays more slowly than
                // the move-to-position case; at t = 1 the y scale dips about 0.22/1.8 * 0.84 ≈
                // 0.10.
                float _step = (float) _Counter / 10;

                _GamePlayObject.transform.localScale = new Vector3(
                    _inputScaleState.x + 0.15f * Mathf.Pow(1.8f,-_step) * Mathf.Sin(_step),
                    _inputScaleState.y - 0.22f * Mathf.Pow(1.8f,-_step) * Mathf.Sin(_step),
                    _inputScaleState.z);

                    _GamePlayObject.transform.position = new Vector3(_DefaultMoveState.x, _DefaultMoveState.y + (-0.1f * Mathf.Pow(1.8f,-_step) * Mathf.Sin(_step)),_DefaultMoveState.z);
              
                _Counter++;

                if(Mathf.Abs(_lastScaleState.y - _GamePlayObject.transform.localScale.y) < 0.0001f)
                {
                    if(Mathf.Abs(_lastScaleState.x - _GamePlayObject.transform.localScale.x) < 0.0001f)
                    {
                        if(Mathf.Abs(_LastMoveState.y - _GamePlayObject.transform.position.y) < 0.0001f && _Counter > 1)
                        {
                            _InternalFlagForMoveBottomEffect = false;
                            _GamePlayObject.transform.position = _DefaultMoveState;
                            _GamePlayObject.transform.localScale = _DefaultScale;
                            _IsUnderFallEffect = false;
                            OnChanged(EventMessages.EventStopEffectAtGameObject, null);
                        }
                    }
                }

                _lastScaleState = _GamePlayObject.transform.localScale;
                _LastMoveState = _GamePlayObject.transform.position;
            }
        }
    }
}
