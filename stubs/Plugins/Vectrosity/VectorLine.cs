/*
 * Stand-in for the Vectrosity line plug-in: a line keeps its points, colour and transform; drawing
 * belongs to the renderer and does nothing here.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
    public enum LineType
    {
        Continuous,
        Discrete,
    }

    public enum Joins
    {
        Fill,
        Weld,
        None,
    }

    public class VectorLine
    {
        public VectorLine(string name, Vector3[] points, Material material, float width, LineType lineType, Joins joins)
        {
            this.name = name;
            points3 = new List<Vector3>(points);
            this.material = material;
            lineWidth = width;
            this.lineType = lineType;
            this.joins = joins;
        }

        public string name;
        public List<Vector3> points3;
        public Material material;
        public float lineWidth;
        public LineType lineType;
        public Joins joins;
        public Color color = Color.white;
        public Transform drawTransform;

        public void Resize(int newCount)
        {
            if (newCount < points3.Count)
            {
                points3.RemoveRange(newCount, points3.Count - newCount);
            }
            while (points3.Count < newCount)
            {
                points3.Add(Vector3.zero);
            }
        }

        public void SetColor(Color newColor)
        {
            color = newColor;
        }

        public void Draw3D()
        {
        }
    }
}
