/*
 * Maps DataProvidersIdentifier to a provider; its hiding members go through the non-generic
 * IDictionary view of itself, and its indexer returns null for an absent key instead of throwing.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Interfaces;

namespace Assets.Scripts.Data
{
    public class DataProvidersDictionary: Dictionary<DataProvidersIdentifier, IDataProviderSimple>
    {
        /// <summary>
        /// Copies each pair in enumeration order; a repeated key makes Add throw.
        /// </summary>
        public DataProvidersDictionary(IEnumerable<KeyValuePair<DataProvidersIdentifier, IDataProviderSimple>> dictionary)
        {
            foreach (var keyValuePair in dictionary)
            {
                Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        public DataProvidersDictionary()
        {
            
        }


        private IDictionary Dictionary
        {
            get { return this; }
        }

        public new ICollection Keys {
            get { return Dictionary.Keys; }
        }

        public bool Contains(DataProvidersIdentifier key)
        {
            return Dictionary.Contains(key);
        }

        /// <summary>
        /// This indexer applies only when the variable's static type is DataProvidersDictionary;
        /// through a Dictionary reference the base indexer, which throws on a missing key, is used
        /// instead.
        /// </summary>
        public new IDataProviderSimple this[DataProvidersIdentifier index]
        {
            get
            {
                if (Dictionary.Contains(index))
                {
                    return Dictionary[index] as IDataProviderSimple;
                }
                return null;
            }
        }

        internal void Add(DataProvidersIdentifier key, IDataProviderSimple val)
        {
            Dictionary.Add(key, val);
        }
    }
}
