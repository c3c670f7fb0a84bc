/*
 * Stores workers keyed by their runtime type, so the repository holds at most one worker per
 * concrete class and finds it by that class. Workers are added and removed by their own GetType(),
 * read all at once or through a predicate, and fetched by Type or by type argument. A
 * WorkersManager can be attached once and read back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.Managers;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;
using JetBrains.Annotations;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;

namespace Assets.Scripts.Game
{
    public class WorkersRepository<T> : IRepositoryWorkers<T> where T : BaseWorker
    {
        /// <summary>
        /// The key is item.GetType(), not T. Two different subclasses of BaseWorker can sit side by
        /// side, but a second instance of the same class cannot be added.
        /// </summary>
        private readonly Dictionary<Type, T> _dictionary;
        private WorkersManager _workersManager;
        public WorkersRepository()
        {
            _dictionary = new Dictionary<Type, T>();
        }

        /// <summary>
        /// Returns the dictionary's live value collection, so later Add or Delete calls show up in
        /// it.
        /// </summary>
        public IEnumerable<T> GetAll()
        {
            return _dictionary.Values;
        }

        [SuppressMessage("Microsoft.Design", "CA1062: Validate arguments of public methods", MessageId = "0"), NotNull]
        [SuppressMessage("Microsoft.Design", "CA1062: Validate arguments of public methods", MessageId = "1")]
        public IEnumerable<T> GetAll(Predicate<T> predicate)
        {
            var collection = new T[_dictionary.Values.Count];
            _dictionary.Values.CopyTo(collection,0);
            var filteredCollection = Array.FindAll(collection, predicate);
            return Helper.ConvertArrayToList(filteredCollection);
        }

        [SuppressMessage("Microsoft.Design", "CA1031: Do not catch general exception types")]
        [SuppressMessage("Microsoft.Usage", "CA2208: Instantiate argument exceptions correctly")]
        [SuppressMessage("Microsoft.Naming", "CA1725: Parameter names should match base declaration"), SuppressMessage("Microsoft.Usage", "CA2200:RethrowToPreserveStackDetails", Justification = "<Pending>")]
        public T GetByType(Type type)
        {
            if (_dictionary.ContainsKey(type))
            {
                return _dictionary[type];
            }
            // A missing key raises a UnityException with a fixed message instead of
            // KeyNotFoundException.
            throw new UnityEngine.UnityException(ErrorMessages.ErrorCanNotFindKeyInWorkersRepository);
        }

        public T GetByType<T1>()
        {
            // There is no ContainsKey check here, so a missing type surfaces as the dictionary's
            // KeyNotFoundException.
            return _dictionary[typeof(T1)];
        }

        public void Add(T item)
        {
            // Dictionary.Add throws ArgumentException when a worker of the same runtime type is
            // already stored.
            _dictionary.Add(item.GetType(), item);
        }

        public void Delete(T item)
        {
            // Removes whatever is stored under the item's runtime type, even if that is a
            // different instance. An absent key is ignored.
            _dictionary.Remove(item.GetType());
        }

        public WorkersManager WorkersManager {
            get { return _workersManager; }    
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062: Validate arguments of public methods", MessageId = "0")]
        public void SetManagerWorkers(WorkersManager workersManager)
        {
            // The first assignment wins and later calls are ignored. Passing null while unset
            // leaves it unset, so a later call can still assign a manager.
            if (_workersManager != null)
            {
                return;
            }
            _workersManager = workersManager;
        }
    }
}
