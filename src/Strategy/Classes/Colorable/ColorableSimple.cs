/*
 * Colour behaviour that sets the renderer's material colour from PoolManager.GetSimpleColor and
 * records the requested colour for GetColor.
 */
using Assets.Scripts.Game.Managers;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
    public class ColorableSimple<T> : IColorable<T> where T : PuzzleGameObject
	{
        /// <summary>
        /// Leaves the object unset, so SetColor needs the object constructor.
        /// </summary>
        public ColorableSimple()
        { }

        public ColorableSimple(T baseObject)
		{
            _baseObject = baseObject;
		}

	    public ColorEnum GetColor()
	    {
	        return _color;
	    }

	    public void SetColor(ColorEnum color)
	    {
	        // The material's shader must expose _Color; otherwise SetColor throws before anything
	        // is stored.
	        var isExist = _baseObject.renderer.material.HasProperty("_Color");
	        if(false == isExist)
	        {
                throw new UnityException(ErrorMessages.ErrorNoColorProperty);
	        }

	        _color = color;

            var newColor = PoolManager.GetSimpleColor(color);
	        _baseObject.renderer.material.color = newColor;
	    }

        private readonly T _baseObject;
        private ColorEnum _color;
	}
}
