/*
 * Abstract base for infrastructure entities. It gives each instance a random GUID and a type-name
 * ToString. Its JSON restore hook only rejects null; subclasses supply ConvertToJSON and the
 * actual restore logic.
 */
using System;
using Assets.Scripts.Interfaces;

namespace Assets.Scripts.AppEngine.Infrascructure.Entity
{
    public abstract class BaseInfrastractureEntity : IJsonConvertible, IJsonRestorable, IUniqueID
    {
        #region Constructors

        protected BaseInfrastractureEntity()
        {
            _ID = Guid.NewGuid();
        }

        #endregion

        #region Members

        /// <summary>
        /// Protected so subclasses can replace the generated identifier with a stored one, as
        /// EntityGear does when restoring.
        /// </summary>
        protected Guid _ID;

        #endregion

        #region Implementation of IUniqueID

        public Guid ID
        {
            get { return _ID; }
        }

        #endregion

        #region Overrides of Object

        public override String ToString()
        {
            return String.Format("type: {0}", GetType() + "\n");
        }

        #endregion

        #region Implementation of IJsonConvertible

        public abstract JSONObject ConvertToJSON();

        #endregion

        #region Implementation of IJsonRestorable

        /// <summary>
        /// Overrides call this first, so null input fails with a UnityException naming the concrete
        /// type before any field changes.
        /// </summary>
        public virtual void UpdateFromJSON(JSONObject obj)
        {
            if (obj == null)
            {
                throw new UnityEngine.UnityException(" JSON object is NULL." + "Init from JSON failded in " + GetType());
            }

        }


        #endregion
    }
}
