/*
 * Generic in-memory entity stores: BaseRepository keeps entities in a List and answers predicate
 * and ID lookups against it. BaseRepositoryServerSynced adds a per-type local cache path and a
 * synchronizer field that subclasses create in their constructors. Subclasses that restore from
 * JSON call the synced base's UpdateFromJSON first, which validates the input and empties the
 * list, and then fill _Collection themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.AppEngine.Infrascructure;
using Assets.Scripts.AppEngine.Infrascructure.Entity;
using Assets.Scripts.AppEngine.Infrascructure.Storages.Base;
using Assets.Scripts.Extensions;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Levels;
using Assets.Scripts.Server.Interfaces;
using Assets.Scripts.Server.Requests;
using Assets.Scripts.Shared;
using Assets.Scripts.UserFileSystem;
using UnityEngine;

namespace Assets.Scripts.AppEngine.Infrascructure.Storages.Base
{
    public abstract class BaseRepository<T> : IRepositoryGeneric<T> where T : BaseInfrastractureEntity
    {
        /// <summary>
        /// Shared backing list that derived repositories read and refill directly; it starts empty.
        /// </summary>
        protected List<T> _Collection;

        protected BaseRepository()
        {
            _Collection = new List<T>();
        }

        public T GetRandom(Func<T, bool> expr)
        {
            return _Collection.RandomElement(expr);
        }

        public T Get(Func<T, bool> @where)
        {
            return _Collection.Where(@where).FirstOrDefault();
        }

        public IEnumerable<T> GetMany(Func<T, bool> @where)
        {
            // The filter runs lazily, each time the result is enumerated, so it reflects later
            // changes to the list, and changing the list during that enumeration throws.
            return _Collection.Where(@where);
        }

        public IEnumerable<T> GetAll()
        {
            // Hands back the list itself typed as IEnumerable, not a copy.
            return _Collection.AsEnumerable();
        }

        public void Add(T item)
        {
            _Collection.Add(item);
        }

        public bool Remove(T item)
        {
            return _Collection.Remove(item);
        }

        public T GetItemById(Guid id)
        {
            return _Collection.FirstOrDefault(f => f.ID == id);
        }

        public bool RemoveById(Guid id)
        {
            // When no item has this ID, itemToRemove is null, Remove finds nothing and the method
            // returns false.
            T itemToRemove = _Collection.FirstOrDefault(f => f.ID == id);
            return _Collection.Remove(itemToRemove);
        }
    }

    public abstract class BaseRepositoryServerSynced<T> : BaseRepository<T>, IDataSynchronizable, IJsonRestorable where T : BaseInfrastractureEntity
    {
        protected string _StrPathLocal;
        protected IDataSynchronizer _Synchronizer;

        protected BaseRepositoryServerSynced()
        {
            // The file name comes from the runtime type, so each concrete repository gets its own
            // cache file, e.g. one named after RepositoryGearGlobal.
            _StrPathLocal = string.Format(FileExtensions.GetPathTemplateForFileWithExtension(GlobalConstants.StrPathCacheStorages), GetType().Name, GlobalConstants.StrTextFilesExt);
        }

        public IDataSynchronizer Synchronizer
        {
            get
            {
                return _Synchronizer;
            }
        }

        public virtual void UpdateFromJSON(JSONObject obj)
        {
            if (obj == null || obj.IsNull)
            {
                throw new UnityException(ErrorMessages.ErrorNullJSONObj + GetType());
            }

            if (obj.type != JSONObject.Type.ARRAY)
            {
                throw new UnityException(ErrorMessages.ErrorJSONCollectionObjIsNotArray + GetType());
            }

            // Only validation and clearing happen here; overrides call this first and then add the
            // parsed items.
            _Collection.Clear();
        }
    }
}
