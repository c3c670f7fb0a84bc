/*
 * Rune colour derived from the object type instead of being stored, so SetColor does nothing.
 */
using System;
using Assets.Scripts.Configuration.Interfaces;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Strategy.Classes.Colorable
{
	public class ColorableRune<T> : IColorable<T> where T : PuzzleGameObject
	{
        public ColorableRune(IStrategyConfiguration<T> configuration)
		{
            _configuration = configuration;
		}

	    public ColorEnum GetColor()
	    {
            // Drops the first four characters of the object type's name and parses the rest as a
            // ColorEnum name. If the remainder is not a colour name, Enum.Parse throws.
            var color = (ColorEnum)Enum.Parse(typeof(ColorEnum), _configuration.Groupable.ObjectType.ToString().Substring(4));
	        return color;
	    }

	    public void SetColor(ColorEnum color)
	    {

	    }

        private readonly IStrategyConfiguration<T> _configuration;
	}
}
