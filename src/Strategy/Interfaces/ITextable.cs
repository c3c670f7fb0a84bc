/*
 * The text that a piece shows (a score or a label) through its TextMesh, and the text's bounds.
 */
using UnityEngine;

namespace Assets.Scripts.Strategy.Interfaces
{
    public interface ITextable
    {
        TextMesh TextMesh { get; set; }
        string Text { get; set; }
        Bounds TextBounds { get; }
    }
}
