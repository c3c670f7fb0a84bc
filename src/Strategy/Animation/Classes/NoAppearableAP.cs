using Assets.Scripts.Animation.PlayerObjects;
using Assets.Scripts.Strategy.Animation.Interfaces;
using Assets.Scripts.Strategy.Animation.Interfaces.Common;

namespace Assets.Scripts.Strategy.Animation.Classes
{
    ///<summary>
    ///Management for movement section "Appearable" for GameObject (Player <-> NonPlayer) <-> (ActionAreaGameObject <- IActionAreaGameObject3d)
    ///</summary>
    public class NoAppearableAP : IPlayerObject, IAppearableAP
    {
        ///<summary>
        ///Null object pattern
        ///</summary>
        public NoAppearableAP()
        {
        }


        public void Appear()
        {
        }

        public ActionAreaGameObject PlayerObject { get; set; }
    }
}
