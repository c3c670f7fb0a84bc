/*
 * A pocket piece whose text and position are forwarded to a companion object from its
 * configuration. Unlike Enemy, it never checks for the companion, so one must be configured before
 * any of these members are used.
 */
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GameObjects.BaseGameObjects
{
    public class Pocket : PuzzleGameObject
    {
        public Pocket()
        {
        }

        public override string Text
        {
            get { return Configuration.ComponentCustom.Text; }
            set { Configuration.ComponentCustom.Text = value; }
        }

        public override int CoordinateX
        {
            get { return base.CoordinateX; }
            set
            {
                // The base setter runs first, then the companion is updated.
                base.CoordinateX = value;
                Configuration.ComponentCustom.CoordinateX = value;
            }
        }

        public override int CoordinateY
        {
            get { return base.CoordinateY; }
            set
            {
                base.CoordinateY = value;
                Configuration.ComponentCustom.CoordinateY = value;
            }
        }

        public override Point Coordinates
        {
            get { return base.Coordinates; }
            set
            {
                base.Coordinates = value;
                // Reads the integer column and row that the base setter just stored. For cell
                // (2,5) the companion goes to (1.65, 5.22).
                var pocketCoordinates = new FloatPoint(CoordinateX - 0.35f, CoordinateY + 0.22f);
                Configuration.ComponentCustom.CoordinatesFloat = pocketCoordinates;
            }
        }

        public override void DestroyPuzzleObject()
        {
            base.DestroyPuzzleObject();
            // The companion is destroyed after this object, deferred by Destroy to the end of the
            // frame.
            Destroy(Configuration.ComponentCustom.gameObject);
        }
    }
}
