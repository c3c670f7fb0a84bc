/*
 * Where an animated person enters the scene, where it stops, and how fast it walks there.
 */
namespace Assets.Scripts.Shared
{
    public struct AnimatedPlayerAppearingContext
    {
        public FloatPoint StartPoint;
        public FloatPoint EndPoint;
        public float Speed;

        public AnimatedPlayerAppearingContext(FloatPoint startPoint, FloatPoint endPoint, float speed)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            Speed = speed;
        }
    }
}
