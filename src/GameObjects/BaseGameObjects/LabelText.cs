/*
 * A text label placed on the grid like other puzzle objects, but shifted by its text bounds: left
 * by half the text width and down by a quarter of its height. Positioning errors, for example from
 * a missing configuration, are swallowed after the stored coordinates have already been updated,
 * so the fields can run ahead of the transform.
 */
using System;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.GameObjects.BaseGameObjects
{
    public class LabelText : PuzzleGameObject
    {
        public LabelText()
        {
        }
        public override Point Coordinates
        {
            get { return _Coordinates; }
            set
            {
                // The fields are written before the try, so they hold the new cell even if
                // positioning throws.
                _Coordinates = value;
                _CoordinateX = _Coordinates.X;
                _CoordinateY = _Coordinates.Y;
                try
                {
                    SetCoordinates();
                }
                catch (Exception)
                {
                }
                // Runs even when positioning failed, keeping row-based visibility in step with the
                // stored row.
                SetInGridVisible();
            }
        }

        private void SetCoordinates()
        {
            // Example with StartOffset (0,0), cell (2,3) and text 1.0 wide and 0.4 high: x =
            // 2*0.99+0.044-0.5 = 1.524 and y = 3*0.99+0.4-0.1 = 3.27. Unlike the base setter, this
            // leaves the float coordinates as they were.
            transform.position = new Vector3(
                (_Coordinates.X + StartOffset.X) * ratioPositioningX + deltaPositioningX - Configuration.Textable.TextBounds.size.x / 2,
                (_Coordinates.Y + StartOffset.Y) * ratioPositioningY + deltaPositioningY - Configuration.Textable.TextBounds.size.y / 4,
                FixedZPosition
                );
            _CoordinateX = _Coordinates.X;
            _CoordinateY = _Coordinates.Y;
        }

        public override int CoordinateX
        {
            get { return _CoordinateX; }
            set
            {
                _CoordinateX = value;
                try
                {
                    SetCoordinateX();
                }
                catch (Exception)
                {
                    // No visibility update here, since visibility depends only on the row.
                    return;
                }
            }
        }

        private void SetCoordinateX()
        {
            var temp = transform.position;
            transform.position = new Vector3(
                (_CoordinateX + StartOffset.X) * ratioPositioningX + deltaPositioningX - Configuration.Textable.TextBounds.size.x / 2,
                temp.y,
                FixedZPosition
                );
            _Coordinates.X = _CoordinateX;
        }


        public override int CoordinateY
        {
            get { return _CoordinateY; }
            set
            {
                _CoordinateY = value;
                try
                {
                    SetCoordinateY();
                }
                catch (Exception)
                {
                }
                // Runs after the Y move whether or not that move succeeded.
                SetInGridVisible();
            }
        }

        private void SetCoordinateY()
        {
            var temp = transform.position;
            transform.position = new Vector3(
                temp.x,
                (_CoordinateY + StartOffset.Y) * ratioPositioningY + deltaPositioningY - Configuration.Textable.TextBounds.size.y / 4,
                FixedZPosition
                );
            _Coordinates.Y = _CoordinateY;
        }

    }
}
