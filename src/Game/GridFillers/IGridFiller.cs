/*
 * Fills the grid with objects through overloads that take nothing, a digging context or a test
 * feature. It exposes its dynamic filler and returns the fill routine for a digging context as an
 * Action.
 */
using System;
using Assets.Scripts.Data;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.GridFillers
{
    public interface IGridFiller
    {
        void FillGridByObjects();
        void FillGridByObjects(IDiggingContext diggingContext);
        void FillGridByObjects(TestGamePlayFeature testGamePlayFeature);
        IDynamicFiller<PuzzleGameObject> DynamicFiller { get; }
        Action<IDiggingContext> GetFillGridFunction(IDiggingContext diggingContext);
    }
}
