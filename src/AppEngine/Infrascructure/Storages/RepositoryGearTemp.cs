/*
 * In-memory gear list using the base repository's lookups, without JSON loading or server sync.
 */
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;

namespace Assets.Scripts.AppEngine.Infrascructure.Storages
{
    public class RepositoryGearTemp : BaseRepository<EntityGear>
    {
    }
}
