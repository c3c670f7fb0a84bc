/*
 * Scrolls a 3D relief element toward lower x and wraps it around a 45.6-unit loop.
 */
using UnityEngine;

namespace Assets.Scripts.Animation.BackGround.Relief
{
    public class ReliefObject3D : BaseReliefObject
    {
        protected override void UpdateGo()
        {
            if (!_GoFlag)
                return;

            // If the object is destroyed while still being updated, Unity throws
            // MissingReferenceException on transform access; it is caught and that frame is
            // skipped.
            try
            {
                var currentPosition = transform.position;

                _CurrentPosition += _Speed * Time.deltaTime;

                // Below -22.8 the position jumps ahead by the loop length, e.g. -22.85 becomes
                // 22.75, so the element comes back in from the far side.
                if (_CurrentPosition < -22.8f)
                    _CurrentPosition += 45.6f;


                Vector3 newPosition = new Vector3(_CurrentPosition, currentPosition.y, currentPosition.z);
                transform.position = newPosition;
                _Coordinates = newPosition;
            }
            catch (MissingReferenceException)
            {
            }
        }
    }
}
