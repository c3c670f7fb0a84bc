/*
 * Drop chance with a min to max count range for one object kind; Zero is the fallback that
 * ProbabilitiesDictionary returns for unknown kinds.
 */
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Levels
{
   public struct Probability
   {
      private float _dropChance;
   
      public float DropChance
      {
         get { return _dropChance; }  
      }
      private int _min;
      public int Min
      {
         get { return _min;}  
      }
      private int _max;
      public int Max
      {
         get { return _max;}   
      }
   
      public static Probability Zero = new Probability(0.0f, 0,0);

      /// <summary>
      /// Leaves the range at 0 to 0.
      /// </summary>
      public Probability(float dropChance)
      {
         _dropChance = dropChance;
         _min = 0;
         _max = 0; 
      }
   
      /// <summary>
      /// Only max &lt; min is rejected: min equal to max is allowed, and dropChance is stored
      /// without any check.
      /// </summary>
      public Probability(float dropChance, int min, int max)
      {
         _dropChance = dropChance;
         if (max < min)
            throw new UnityException(ErrorMessages.ErrorNoValidProbability);
         _min = min;
         _max = max;
      }
      
   
   }

}
