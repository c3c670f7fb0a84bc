/*
 * Builds ready-to-run flash effect commands for the grid by driving one shared
 * FlashEffectsBuilder. Each public method starts a new effect on that builder, opens parallel or
 * continued packs, adds explosion or particle effects at given or fixed cells, closes packs and
 * returns the builder's result as an IFlashCommand. The builder is a single instance held in a
 * field, so one method's sequence from StartNewEffect to its returned result must finish before
 * another method starts. The private collector function supplies random neighbouring cells for the
 * fireworks explosions in GetSalutEffect.
 */
using System.Collections.Generic;
using Assets.Scripts.Configuration.Constants;
using Assets.Scripts.Data;
using Assets.Scripts.Game.Commands.Infrastructure;
using Assets.Scripts.GamePlay;
using Assets.Scripts.Game.Commands.Contexts;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.Effects
{
    public class FlashEffectsProvider
    {
        private readonly ICellSuperVisor _cellSuperVisor;
        /// <summary>
        /// The one builder reused by every method; its state is built up between StartNewEffect and
        /// the returned result.
        /// </summary>
        private readonly FlashEffectsBuilder _flashEffectsBuilder;
        /// <summary>
        /// Read once in the constructor from the supervisor. It bounds the base and explosion
        /// contexts, except the base context in GetSalutEffect, which uses the passed area.
        /// </summary>
        private GridDimension _dimension;
        public FlashEffectsProvider(ICellSuperVisor cellSuperVisor)
        {
            _cellSuperVisor = cellSuperVisor;
            _dimension = _cellSuperVisor.Dimension;
            _flashEffectsBuilder = new FlashEffectsBuilder();
        }

        /// <summary>
        /// Adds one destroy-timed explosion per point inside a single parallel pack, which is
        /// closed before the result is taken. The collector lambda returns only the point it is
        /// given, so each explosion covers its own cell. An empty array gives a pack with no
        /// explosions.
        /// </summary>
        public IFlashCommand GetSingleExplosionEffect(Point[] points, FlashAreaEnum flashArea)
        {
            _flashEffectsBuilder.StartNewEffect();
            var baseFlashType = new BaseContext(_dimension, ColorEnum.Black, true);
            _flashEffectsBuilder.CreateNewParallelPack(_cellSuperVisor, baseFlashType);
            var ctxExplToRandomPoint = new ExplosionContext(_dimension, ColorEnum.Blue, (point, i1) => new List<Point> { point }, flashArea, ExplosionMode.ExplosionOutside);

            foreach (var point in points)
            {
                _flashEffectsBuilder.CreateExplosionDestroyTimedEffect(ctxExplToRandomPoint, _cellSuperVisor, _dimension, point, 1,ObjectTypeEnum.CFXM3_Hit_Light_A_Air_Blue, flashArea);
            }

            _flashEffectsBuilder.CloseCurrentPack();
            return _flashEffectsBuilder.GetResultPack();
        }

        /// <summary>
        /// Same shape as GetSingleExplosionEffect but with timed explosions of the virus object.
        /// The context is built with FlashAreaEnum.Free, while the caller's flashArea is passed to
        /// each effect call.
        /// </summary>
        public IFlashCommand GetExplosionTimedEffect_Virus(Point[] points, FlashAreaEnum flashArea)
        {
            _flashEffectsBuilder.StartNewEffect();
            var baseFlashType = new BaseContext(_dimension, ColorEnum.Black, true);
            _flashEffectsBuilder.CreateNewParallelPack(_cellSuperVisor, baseFlashType);
            var ctxExplToRandomPoint = new ExplosionContext(_dimension, ColorEnum.Blue, (point, i1) => new List<Point> { point }, FlashAreaEnum.Free, ExplosionMode.ExplosionOutside);

            foreach (var point in points)
            {
                _flashEffectsBuilder.CreateExplosionTimedEffect(ctxExplToRandomPoint, _cellSuperVisor, _dimension, point, 1, ObjectTypeEnum.CFXM_Virus, flashArea);
            }

            return _flashEffectsBuilder.GetResultPack();
        }
        /// <summary>
        /// Adds one destroy-timed explosion per step inside a continued pack. steps is the shorter
        /// array length: with 3 directions and 5 start points, only startPoint[0], [1] and [2] get
        /// explosions.
        /// </summary>
        public IFlashCommand GetExplosionDestroyTimedEffect(Area area, FlashDirectionEnum[] flashDirectionEnum, Point[] startPoint)
        {
            _flashEffectsBuilder.StartNewEffect();
            var baseFlashType = new BaseContext(_dimension, ColorEnum.Black, true);
            _flashEffectsBuilder.CreateNewContinuedPack(baseFlashType);
            var steps = (flashDirectionEnum.Length < startPoint.Length) ? flashDirectionEnum.Length : startPoint.Length;

            var ctxExplToRandomPoint = new ExplosionContext(_dimension, ColorEnum.Blue, (point, i1) => new List<Point> { point }, FlashAreaEnum.Free, ExplosionMode.ExplosionOutside);

            for (var i = 0; i < steps; i++)
            {
                _flashEffectsBuilder.CreateExplosionDestroyTimedEffect(ctxExplToRandomPoint, _cellSuperVisor, _dimension, startPoint[i], 1, ObjectTypeEnum.CFXM3_DarkMagicAura_A, FlashAreaEnum.Free);
            }
            
            return _flashEffectsBuilder.GetResultPack();
        }

        /// <summary>
        /// Pairs flashDirectionEnum[i] with startPoint[i] and adds one particle effect per pair,
        /// moving along that direction's vector across area. All pairs go into the same continued
        /// pack. The filter point =&gt; true lets every cell through.
        /// </summary>
        public IFlashCommand GetSimpleContinuedParticleEffect(Area area, FlashDirectionEnum[] flashDirectionEnum, Point[] startPoint)
        {
            _flashEffectsBuilder.StartNewEffect();
            var baseFlashType = new BaseContext(_dimension, ColorEnum.Black, true);
            _flashEffectsBuilder.CreateNewContinuedPack(baseFlashType);

            // Takes the shorter length so that neither array is indexed past its end, e.g. lengths
            // 2 and 4 give 2 steps.
            var steps = (flashDirectionEnum.Length < startPoint.Length)? flashDirectionEnum.Length : startPoint.Length;
            for (var i = 0; i < steps; i++)
            {
                var particleContextDestroy = new ParticleContext(
                      area
                    , flashDirectionEnum[i].GetDirectionVectorByFlashDirectionType()
                    , ColorEnum.Blue
                    , point => true
                    , FlashAreaEnum.Grid
                    , ParticleMode.DirectionBroad
                    , false
                );
                _flashEffectsBuilder.CreateParticleEffect(particleContextDestroy, _cellSuperVisor, area, flashDirectionEnum[i], startPoint[i], ObjectTypeEnum.CFXM2_EnemyDeathSkull_Ground_Green);
            }

            return _flashEffectsBuilder.GetResultPack();
        }

        /// <summary>
        /// Opens no pack. The value of CreateParticleDestroyEffect is returned directly instead of
        /// the builder's result pack, so only this one particle effect makes up the command.
        /// </summary>
        public IFlashCommand GetParticleDestroyEffect(Area area, FlashDirectionEnum flashDirectionEnum, Point startPoint)
        {
            _flashEffectsBuilder.StartNewEffect();
            var particleContextDestroy = new ParticleContext(
                area
                , flashDirectionEnum.GetDirectionVectorByFlashDirectionType()
                , ColorEnum.Blue
                , point => true
                , FlashAreaEnum.Grid
                , ParticleMode.DirectionBroad
                , false
            );
           return _flashEffectsBuilder.CreateParticleDestroyEffect(particleContextDestroy, _cellSuperVisor, startPoint, ObjectTypeEnum.CFXM3_Hit_Misc_D_Blue);
        }
        /// <summary>
        /// Fixed sequence on hard-coded cells. An outer continued pack holds two parallel packs.
        /// The first has timed explosions at (1,1), (1,2), (1,3) and (2,3). The second has particle
        /// effects starting at (7,7), (6,6) and (5,5). Three CloseCurrentPack calls match the three
        /// opened packs.
        /// </summary>
        public IFlashCommand GetHeavyEffect()
        {
            #region Round 1
            _flashEffectsBuilder.StartNewEffect();
            var baseFlashType = new BaseContext(_dimension, ColorEnum.Black, true);
            _flashEffectsBuilder.CreateNewContinuedPack(baseFlashType);

            _flashEffectsBuilder.CreateNewParallelPack(_cellSuperVisor, baseFlashType);

            var ctxExplToRandomPoint = new ExplosionContext(_dimension, ColorEnum.Blue, (point, i) => new List<Point> { point }, FlashAreaEnum.Free, ExplosionMode.ExplosionOutside);

            _flashEffectsBuilder.CreateExplosionTimedEffect(ctxExplToRandomPoint, _cellSuperVisor, _dimension, new Point(1, 1), 1, ObjectTypeEnum.CFXM3_DarkMagicAura_A, FlashAreaEnum.Grid);
            _flashEffectsBuilder.CreateExplosionTimedEffect(ctxExplToRandomPoint, _cellSuperVisor, _dimension, new Point(1, 2), 1, ObjectTypeEnum.CFXM3_Hit_Ice_A_Air_Purple, FlashAreaEnum.Grid);
            _flashEffectsBuilder.CreateExplosionTimedEffect(ctxExplToRandomPoint, _cellSuperVisor, _dimension, new Point(1, 3), 1, ObjectTypeEnum.CFXM3_IceBall_A, FlashAreaEnum.Grid);
            _flashEffectsBuilder.CreateExplosionTimedEffect(ctxExplToRandomPoint, _cellSuperVisor, _dimension, new Point(2, 3), 1, ObjectTypeEnum.CFXM3_LightBall_A_Blue, FlashAreaEnum.Grid);
            

            _flashEffectsBuilder.CloseCurrentPack();

            _flashEffectsBuilder.CreateNewParallelPack(_cellSuperVisor, baseFlashType);
            Area a = new Area(0, 0, 14, 14);
                    var particleQuadrantContextDestroy2 = new ParticleContext(
                        a
                        , FlashDirectionEnum.ParticleHorizontLeft.GetDirectionVectorByFlashDirectionType()
                        , ColorEnum.Blue
                        , point=> true
                        , FlashAreaEnum.Grid
                        , ParticleMode.DirectionBroad
                        , false
                    );
            // The context's direction comes from ParticleHorizontLeft, while each call passes
            // ParticleQuadrantThird. The same context object serves all three calls.
            _flashEffectsBuilder.CreateParticleEffect(particleQuadrantContextDestroy2, _cellSuperVisor, a, FlashDirectionEnum.ParticleQuadrantThird, new Point(7, 7), ObjectTypeEnum.CFXM3_LightBall_A_Blue);
            _flashEffectsBuilder.CreateParticleEffect(particleQuadrantContextDestroy2, _cellSuperVisor, a, FlashDirectionEnum.ParticleQuadrantThird, new Point(6, 6), ObjectTypeEnum.CFXM3_LightBall_A_Blue);
            _flashEffectsBuilder.CreateParticleEffect(particleQuadrantContextDestroy2, _cellSuperVisor, a, FlashDirectionEnum.ParticleQuadrantThird, new Point(5, 5), ObjectTypeEnum.CFXM3_LightBall_A_Blue);

            _flashEffectsBuilder.CloseCurrentPack();
            #endregion

            _flashEffectsBuilder.CloseCurrentPack();
            return _flashEffectsBuilder.GetResultPack();
        }
        /// <summary>
        /// Fireworks effect. First a particle flies from startPoint toward explosionPoint. Then,
        /// for each direction in GameConstants.FlashDirectionsStar, a particle flies outward from
        /// explosionPoint and a timed explosion is set where that particle ends. The per-direction
        /// pairs sit side by side in one parallel pack, inside the outer continued pack.
        /// </summary>
        public IFlashCommand GetSalutEffect(Point startPoint, Point explosionPoint, Area area)
        {
            #region Round 1
            _flashEffectsBuilder.StartNewEffect();
            var baseFlashType = new BaseContext(area, ColorEnum.Black, true);
            _flashEffectsBuilder.CreateNewContinuedPack(baseFlashType);

            // Offset from start to explosion: start (2,3) and explosion (6,8) give (4,5). That
            // offset is both the particle's direction and the last two arguments of its context
            // Area.
            var directionByPoint = new Vector(explosionPoint.X - startPoint.X, explosionPoint.Y - startPoint.Y);

            var particleContextDestroy = new ParticleContext(
                new Area(startPoint.X, startPoint.Y, directionByPoint.X, directionByPoint.Y)
                , directionByPoint
                , ColorEnum.Green
                , point => true
                , FlashAreaEnum.Grid
                , ParticleMode.DirectionBroad
                , false
            );

            _flashEffectsBuilder.CreateParticleEffect(particleContextDestroy, _cellSuperVisor, area, FlashDirectionEnum.ParticleHorizontLeft, startPoint, ObjectTypeEnum.CFXM3_LightBall_B);
            #endregion

            var flashDirectionsStar = GameConstants.FlashDirectionsStar;

            #region Round 3
            _flashEffectsBuilder.CreateNewParallelPack(_cellSuperVisor, baseFlashType);
            foreach (var flashDirectionEnum in flashDirectionsStar)
            {
                // Each star direction gets its own continued pack, holding its particle and the
                // explosion that follows it.
                _flashEffectsBuilder.CreateNewContinuedPack(baseFlashType);
                #region FireWorkExplosion
                var particleContextDestroys = new ParticleContext(
                    area
                    , Vector.Default
                    , ColorEnum.Green
                    , point => true
                    , FlashAreaEnum.Grid
                    , ParticleMode.DirectionBroad
                    , false
                );
                // A new template is built on each pass, and the clone receives the current star
                // direction's vector.
                var particleContextDestroy2 = particleContextDestroys.Clone();
                particleContextDestroy2.Direction = flashDirectionEnum.GetDirectionVectorByFlashDirectionType();
                var effect = _flashEffectsBuilder.CreateParticleEffect(particleContextDestroy2, _cellSuperVisor, area, flashDirectionEnum, explosionPoint, ObjectTypeEnum.CFXM2_WWExplosion);
                #endregion
                #region Explosion
                // Unlike the other explosion contexts here, CollectorFunction targets random
                // neighbours of the centre rather than the centre itself.
                var ctxExplToRandomPoint = new ExplosionContext(_dimension, ColorEnum.Blue, CollectorFunction, FlashAreaEnum.Free, ExplosionMode.ExplosionOutside);
                // effect.EndPoint is the cell where this direction's particle stops, so the
                // explosion is placed at the end of its path.
                _flashEffectsBuilder.CreateExplosionTimedEffect(ctxExplToRandomPoint, _cellSuperVisor, _dimension, effect.EndPoint, 1, ObjectTypeEnum.CFXM2_WWExplosion_Blue, FlashAreaEnum.Free); 
                #endregion

                _flashEffectsBuilder.CloseCurrentPack();
            }
            // Closes the parallel pack of star directions; the next close ends the continued pack
            // opened at the start.
            _flashEffectsBuilder.CloseCurrentPack();
            #endregion
            _flashEffectsBuilder.CloseCurrentPack();
            return _flashEffectsBuilder.GetResultPack();
        }
        /// <summary>
        /// Gets the square neighbours of startPoint, draws amount of them through
        /// RandomProvider.GetRandomExclusiveSequenceByArray and returns them as a list.
        /// </summary>
        private List<Point> CollectorFunction(Point startPoint, int amount) {
            var neighboursAroundPoint = startPoint.GetSquareNeighboursAroundPoint();
            return RandomProvider.GetRandomExclusiveSequenceByArray(amount, neighboursAroundPoint).ConvertArrayToList();
        }
    }
}
