/*
 * Draws a continuous Vectrosity line in 3D under this component's transform, through the board
 * positions of gems, colored after the gem added last. Awake creates the line empty. Each Draw
 * call appends one point and redraws. Clear and ClearByVertexCount resize the point list and
 * redraw, so Awake must run before any of them.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using UnityEngine;
using Vectrosity;

namespace Assets.Scripts.GameObjects
{
    public class TrackLine : MonoBehaviour
    {
        public Material _Material;
        private const float ratioPositioningX = 0.99f;
        private const float ratioPositioningY = 0.99f;
        private const float deltaPositioningX = 0.044f;
        private const float deltaPositioningY = 0.4f;
        private VectorLine _line;

        public Point StartOffset { get; set; }

        public void ClearByVertexCount(int count)
        {
            _line.Resize(count);
            _line.Draw3D();
        }

        public void Clear()
        {
            _line.Resize(0);
            _line.Draw3D();
        }

        public void Draw(int vertexesCount, PuzzleGameObject lastGemObjectForDrawing)
        {
            // Maps the gem's board coordinates plus StartOffset into line space; for example
            // CoordinateX 3 with StartOffset.X 1 gives (3 + 1) * 0.99 + 0.044 = 4.004.
            _line.points3.Add(new Vector3((lastGemObjectForDrawing.CoordinateX + StartOffset.X) * ratioPositioningX + deltaPositioningX, (lastGemObjectForDrawing.CoordinateY + StartOffset.Y) * ratioPositioningY + deltaPositioningY, -0.2f));
            // SetColor recolors the whole line, so the last gem's color wins; Undefined keeps the
            // current color, and any other unlisted value throws.
            switch (lastGemObjectForDrawing.Color)
            {
                case ColorEnum.Undefined:
                    break;
                case ColorEnum.Red:
                    _line.SetColor(Color.red);
                    break;
                case ColorEnum.Green:
                    _line.SetColor(Color.green);
                    break;
                case ColorEnum.Blue:
                    _line.SetColor(new Color(0.19f, 0.79f, 0.96f));
                    break;
                case ColorEnum.Yellow:
                    _line.SetColor(Color.yellow);
                    break;
                case ColorEnum.Purple:
                    _line.SetColor(Color.magenta);
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
            _line.Draw3D();
        }

        private void Awake()
        {
            // Screen.height / 2 / orthographicSize is pixels per world unit; for example 800 / 2 /
            // 5 = 80, and times 0.4 that gives a width of 32 pixels.
            float lineWidth = Screen.height/2f/Camera.main.orthographicSize*deltaPositioningY;
            _line = new VectorLine("TrackLine", new Vector3[60], _Material, lineWidth, LineType.Continuous, Joins.Fill);
            _line.SetColor(Color.white);
            _line.drawTransform = transform;
            // The 60-element array only seeds the line, and resizing to zero makes it start with
            // no points.
            _line.Resize(0);
        }
    }
}
