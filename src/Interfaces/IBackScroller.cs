/*
 * Background scroller driven through CustomUpdate, started with Go and stopped with Stop, with a
 * settable relief configuration, data provider and location type.
 */
using Assets.Scripts.Animation.BackGround.Relief;
using Assets.Scripts.Data;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Interfaces
{
    public interface IBackScroller : ICustomUpdatable
    {
        void Go();
        void Stop();

        IReliefConfiguration<BaseReliefObject> Configuration { get; set; }
        IDataProvider DataProvider { get; set; }
        LocationTypeEnum LocationType { get; set; }

        /// <summary>
        /// Its signature matches EventHandler&lt;EventArgsGeneric&lt;object&gt;&gt;, so it can be
        /// attached directly to events of that type.
        /// </summary>
        void LocationTypeChanged(object sender, EventArgsGeneric<object> e);
    }
}
