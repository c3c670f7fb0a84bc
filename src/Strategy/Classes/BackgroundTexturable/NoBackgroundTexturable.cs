/*
 * Background behaviour for pieces that take no background. It always reads Undefined, and any
 * attempt to set a background throws.
 */
using Assets.Scripts.Shared;
using Assets.Scripts.Strategy.Interfaces;
using UnityEngine;

namespace Assets.Scripts.Strategy.Classes.BackgroundTexturable
{
    public class NoBackgroundTexturable : IBackgroundTexturable
    {
        public NoBackgroundTexturable()
        { }

        public BackgroundTextureEnum BackgroundTexture { get { return BackgroundTextureEnum.Undefined; } 
            set
            {
                // Throws even for Undefined, so callers must never assign a background to these
                // pieces.
                throw new UnityException(ErrorMessages.ErrorNoValidPuzzleGameObjectForBackgroundTexture);
            }
        }
    }
}
