/*
 * Base for the motion effects of a puzzle object: public start and stop methods set flags, and
 * subclasses implement per-frame updaters that read them. CustomUpdate runs the move-down updater
 * and then the move-to-position updater; CustomLateUpdate and CustomSelectedStateUpdate forward to
 * their own abstract steps. CurrentObject must be set before any start or stop method that reads
 * its transform. Subclasses report events through OnChanged, which raises Changed.
 */
using System;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.MovingEffects
{
	public abstract class BasePuzzleObjectEffect : IMoveEffectable
	{
	
		/// <summary>
		/// Flags for all availability effects 
		/// </summary>
		protected bool _FlagSelectedEffect, _FlagFallDownEffect, _FlagMovingProcessEffect;
		protected MonoBehaviour _GamePlayObject;
		private int _DeltaRangeAtMoveBottom;

		//Internal flags which is agent for Update
		protected bool _InternalFlagForMoveBottomEffect;
		protected bool _InternalFlagForMoveToPositionEffect;
		protected bool _InternalFlagForMovingEffect;
		protected bool _IsUnderFallEffect;
	
		protected int _Counter;
		protected Vector3 _LastMoveState;
	
		//Parameters
		private float _time = 0;
		protected float _frameAmount;
		protected Vector3 _DefaultMoveState;
		protected Vector3 _DefaultScale;
		private Quaternion _DefaultRotate;
		protected float _CounterAtSelectedState = 0;




		#region Base Method

		public event EventHandler<EventArgsGeneric<object>> Changed;

		public MonoBehaviour CurrentObject
		{
			get { return _GamePlayObject; }
			set { _GamePlayObject = value; }
		}

		public bool IsUnderFallEffect
		{
			get { return _IsUnderFallEffect; }
		}

		#region Move Effect Methods

		protected abstract void UpdaterEffectMoveToPosition();
		protected abstract void UpdaterEffectMoveBottom();
		protected abstract void UpdaterEffectSelectedState();
		protected abstract void LateUpdate();

		public void CustomUpdate()
		{
			UpdaterEffectMoveBottom();
			UpdaterEffectMoveToPosition();
		}

		public void CustomLateUpdate()
		{
			LateUpdate();
		}

		public void CustomSelectedStateUpdate()
		{
			UpdaterEffectSelectedState();
		}

		/// <summary>
		/// Starts a fall on its own, recording the current position as the start point and
		/// resetting the frame counter.
		/// </summary>
		public void StartFallEffectIndependently()
		{
			_FlagFallDownEffect = true;
			_InternalFlagForMoveToPositionEffect = true;
			_IsUnderFallEffect = true;
			_Counter = 0;
			_DefaultMoveState = _GamePlayObject.transform.position;
		}

		#endregion

		#region SelectedState

		/// <summary>
		/// Saves scale and rotation so that StopSelectedState can restore them; call this first.
		/// </summary>
		public void StartSelectedState()
		{
			_DefaultScale = _GamePlayObject.transform.localScale;
			_DefaultRotate = _GamePlayObject.transform.rotation;
			_FlagSelectedEffect = true;
			_CounterAtSelectedState = 0;
		}

		public void StopSelectedState()
		{
			_GamePlayObject.transform.localScale = _DefaultScale;
			_GamePlayObject.transform.rotation = _DefaultRotate;
			_FlagSelectedEffect = false;
		}

		#endregion

		#region WachingForObject

		/// <summary>
		/// Sets the fall flag but clears both internal flags, unlike StartFallEffectIndependently.
		/// </summary>
		public virtual void StartWatchFallEffect()
		{
			_FlagFallDownEffect = true;
			_InternalFlagForMoveToPositionEffect = false;
			_InternalFlagForMoveBottomEffect = false;
		}

		public virtual void StopWatchFallEffect()
		{
			_FlagFallDownEffect = false;
			_InternalFlagForMoveToPositionEffect = false;
			_InternalFlagForMoveBottomEffect = false;
		}

		#endregion
	
		#region Moving Object down one or more steps

		public virtual void StartAtMovingEffect(int delta)
		{
			_FlagMovingProcessEffect = true;
			_InternalFlagForMovingEffect = true;
			// Stores the distance as a positive step count, so -3 and 3 give the same fall.
			_DeltaRangeAtMoveBottom = Mathf.Abs(delta);
		}
	
		protected virtual void CalculateParameters()
		{
			// Positive root of a quadratic in time for the distance. For 1 step, sqrt(0.1225 +
			// 19.62) ≈ 4.443; minus 0.35 gives 4.093, and over 9.8 that is about 0.418 s. At a
			// 0.02 s frame that is about 20.9 frames, since it uses the current frame's deltaTime.
			_time = (-0.35f + Mathf.Sqrt(Mathf.Pow(0.35f, 2) + 19.62f*_DeltaRangeAtMoveBottom))/9.8f;
			_frameAmount = _time/Time.deltaTime;
		}

		#endregion
	
		#endregion

		#region helperMethods

		public abstract void DoWhenObjectStopped(object sender, EventArgsGeneric<object> args);

		protected void OnChanged(string eventInfo, object someObject = null)
		{
			EventHandler<EventArgsGeneric<object>> handler = Changed;
			if (handler != null)
			{
				var args = new EventArgsGeneric<object> { Info = eventInfo, SomeObject = someObject};
				handler(this, args);
			}
		}

		#endregion
	}
}
