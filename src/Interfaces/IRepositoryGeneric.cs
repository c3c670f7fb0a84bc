/*
 * Repository over infrastructure entities, offering predicate queries, a random pick, add and
 * remove, and lookup by Guid. Remove and RemoveById report success as a bool.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.AppEngine.Infrascructure.Entity;

namespace Assets.Scripts.Interfaces
{
    public interface IRepositoryGeneric <T> where T : BaseInfrastractureEntity
    {
        T GetRandom(Func<T,bool> expr);
        T Get(Func<T,bool> where);
        IEnumerable<T> GetMany(Func<T,bool> where);
        IEnumerable<T> GetAll();

        void Add(T item);
        bool Remove(T item);

        T GetItemById(Guid id);
        bool RemoveById(Guid id);
    }
}
