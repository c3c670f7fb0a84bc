/*
 * Text behaviour for pieces without text: it shows nothing and only remembers what is set.
 * TextBounds are empty.
 */
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Textable
{
    public class NoTextable : ITextable
    {
        public TextMesh TextMesh { get; set; }

        public string Text { get; set; }

        public Bounds TextBounds
        {
            get { return new Bounds(); }
        }
    }
}
