/*
 * Colours a score text by mapping the colour to a plain Color through the pool and setting the
 * piece's TextMesh colour. Every value, Undefined included, is stored and passed on.
 */
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
	public class ColorableScoreText<T> : IColorable<T> where T : PuzzleGameObject
	{
        public ColorableScoreText(IStrategyConfiguration<T> configuration)
		{
            _baseObject = configuration.ComponentMain;
		}

	    public ColorEnum GetColor()
	    {
	        return _color;
	    }

	    public void SetColor(ColorEnum color)
		{
            _color = color;

            var meshColor = PoolManager.GetSimpleColor(color);
            _baseObject.TextMesh.color = meshColor;
		}

        private readonly PuzzleGameObject _baseObject;
        private ColorEnum _color;
	}
}
