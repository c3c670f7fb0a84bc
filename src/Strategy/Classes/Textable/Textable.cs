/*
 * Text of a score or label piece, shown through the TextMesh on the configuration's main
 * component. TextBounds are the bounds of that TextMesh's renderer.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Textable
{
    public class Textable<T> : ITextable where T : PuzzleGameObject
    {
        private TextMesh _textMesh;

        public Textable(IStrategyConfiguration<T> configuration)
        {
            _textMesh = configuration.ComponentMain.GetComponent<TextMesh>();
        }

        public TextMesh TextMesh
        {
            get { return _textMesh; }
            set { _textMesh = value; }
        }

        public string Text
        {
            get { return _textMesh.text; }
            set { _textMesh.text = value; }
        }

        public Bounds TextBounds
        {
            get { return _textMesh.renderer.bounds; }
        }
    }
}
