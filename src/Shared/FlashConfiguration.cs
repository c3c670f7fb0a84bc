/*
 * The effect object types of one gameplay act: the particle that flies and the explosion it ends in.
 */
namespace Assets.Scripts.Shared
{
    public struct FlashConfiguration
    {
        private readonly ObjectTypeEnum _particleBase;
        private readonly ObjectTypeEnum _explosionBase;

        public FlashConfiguration(ObjectTypeEnum particleBase, ObjectTypeEnum explosionBase)
        {
            _particleBase = particleBase;
            _explosionBase = explosionBase;
        }

        public ObjectTypeEnum ParticleBase
        {
            get { return _particleBase; }
        }

        public ObjectTypeEnum ExplosionBase
        {
            get { return _explosionBase; }
        }
    }
}
