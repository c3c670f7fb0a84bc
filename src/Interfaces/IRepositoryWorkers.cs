/*
 * Holds gameplay workers and lets callers fetch them by type or predicate, add them and delete
 * them. It also carries a back-reference to the WorkersManager, which is set through
 * SetManagerWorkers and read back through the WorkersManager property.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Game.GameplayWorkers.BaseClasses;
using Assets.Scripts.Game.GameplayWorkers.Managers;

namespace Assets.Scripts.Interfaces
{
    /// <summary>
    /// Хранилище работников компонента Работники
    /// </summary>
    public interface IRepositoryWorkers <T> where T : BaseWorker
    {
        /// <summary>
        /// Список всех работников
        /// </summary>
        /// <returns></returns>
        IEnumerable<T> GetAll();
        /// <summary>
        /// This overload filters with Predicate&lt;T&gt;, whereas IRepositoryGeneric takes
        /// Func&lt;T,bool&gt;.
        /// </summary>
        IEnumerable<T> GetAll(Predicate<T> predicate);
        /// <summary>
        /// Работник данного типа
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        T GetByType(Type type);
        /// <summary>
        /// The type argument T1 is independent of the repository's T; it names the worker type to
        /// look up, as a generic alternative to GetByType(Type).
        /// </summary>
        T GetByType<T1>();
		/// <summary>
		/// Добавить работника в список
		/// </summary>
		/// <param name="item"></param>
		void Add(T item);
        /// <summary>
        /// Удалить Работника
        /// </summary>
        /// <param name="item"></param>
        void Delete(T item);
        WorkersManager WorkersManager { get; }
        void SetManagerWorkers(WorkersManager workersManager);
    }
}
