/*
 * A piece that a level places on its board before the free cells are filled at random: its type,
 * its colour (None keeps the piece's own), and named parameters the grid filler applies
 * (KickCounter, CustomColor, Location, BackgroundTexture, StateTexture, Keys).
 */
using System.Collections.Generic;

using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels.LevelConfig.GameSpecified
{
    public class GridElement
    {
        public GridElement(ObjectTypeEnum externalType, ColorEnum color, Dictionary<string, string> parameters)
        {
            ExternalType = externalType;
            Color = color;
            Parameters = parameters;
        }

        public ObjectTypeEnum ExternalType { get; private set; }

        public ColorEnum Color { get; private set; }

        public Dictionary<string, string> Parameters { get; private set; }
    }
}
