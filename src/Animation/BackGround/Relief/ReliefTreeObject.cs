/*
 * Scrolls a tree toward lower x and wraps it over a 14-unit span.
 */
using UnityEngine;

namespace Assets.Scripts.Animation.BackGround.Relief
{
    public class ReliefTreeObject : BaseReliefObject
    {
        protected override void UpdateGo()
        {
            if (!_GoFlag)
                return;

                Vector3 currentPosition = transform.position;

                _CurrentPosition += _Speed * Time.deltaTime;

                // Past -2 the tree moves ahead by 14, e.g. -2.1 becomes 11.9, keeping its y and z.
                if (_CurrentPosition < -2f)
                    _CurrentPosition += 14f;


                Vector3 newPosition = new Vector3(_CurrentPosition, currentPosition.y, currentPosition.z);
                transform.position = newPosition;
                _Coordinates = newPosition;
        }
    }
}
