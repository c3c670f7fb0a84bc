/*
 * Lookup from object identifiers to drop probabilities, filled from the pairs given to the
 * constructor; its indexer answers a missing key with Probability.Zero instead of throwing.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Levels
{
   public class ProbabilitiesDictionary : Dictionary<ObjectTypeIdentifier, Probability>
   {
      public ProbabilitiesDictionary(IEnumerable<KeyValuePair<ObjectTypeIdentifier, Probability>> dictionary)
      {
         foreach (KeyValuePair<ObjectTypeIdentifier, Probability> kvp in dictionary)
         {
            // A duplicate key in the input throws, as it does for Dictionary.Add.
            Add(kvp.Key, kvp.Value);
         }  
      }

      private IDictionary Dictionary
      {
         get { return this; }
      }

      public ICollection Keys
      {
         get { return Dictionary.Keys; }
      }

      /// <summary>
      /// Hides the base indexer and has no setter, so only calls made through this type get the
      /// Zero fallback.
      /// </summary>
      public new Probability this[ObjectTypeIdentifier index]
      {
         get
         {
            if (Dictionary.Contains(index))
               return (Probability) Dictionary[index];
            return Probability.Zero;
         }
      }

      private void Add(ObjectTypeIdentifier key, Probability val)
      {
         Dictionary.Add(key, val);
      }
   }
   
}
