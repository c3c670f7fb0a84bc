/*
 * Names of the child particle systems that a ray or quadrant effect view holds.
 */
namespace Assets.Scripts.Shared
{
    public static class CustomUnityNames
    {
        public const string ParticleTop = "ParticleTop";
        public const string ParticleBottom = "ParticleBottom";
        public const string ParticleLeft = "ParticleLeft";
        public const string ParticleRight = "ParticleRight";
        public const string ParticleQuadrantFirst = "ParticleQuadrantFirst";
        public const string ParticleQuadrantSecond = "ParticleQuadrantSecond";
        public const string ParticleQuadrantThird = "ParticleQuadrantThird";
        public const string ParticleQuadrantFourth = "ParticleQuadrantFourth";
    }
}
