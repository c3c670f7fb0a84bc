/*
 * Immutable level position that splits a zero-based level index into groups of five:
 * MainLevelIndex is the group, LocalLevel the slot within it, and RealNumber the one-based number
 * shown to players. Either public constructor fills all four fields from one of the other forms,
 * and Next and Previous step with clamping. Equality, hashing, ordering and the operators compare
 * LevelIndex alone.
 */
namespace Assets.Scripts.GUI.Map
{
    using System;
    using Assets.Scripts.Levels.Progress;
    using UnityEngine;

    public struct LevelNumber : IComparable, IComparable<LevelNumber>
    {
        /// <summary>
        /// Built with all fields zero, so its RealNumber is 0, whereas new LevelNumber(0) has 1;
        /// the two still compare equal because only LevelIndex counts.
        /// </summary>
        public static LevelNumber Zero = new LevelNumber(0, 0, 0, 0);

        public LevelNumber Next
        {
            get
            {
                // Clamped at LevelsProgressStorage.MaxLevel, so Next of the last level is that
                // level itself.
                return new LevelNumber(Mathf.Min(this.LevelIndex + 1, LevelsProgressStorage.MaxLevel.LevelIndex));
            }
        }

        public LevelNumber Previous
        {
            get
            {
                // Clamped at index 0.
                return new LevelNumber(Mathf.Max(0, this.LevelIndex - 1));
            }
        }

        public readonly int RealNumber;
        public readonly int LevelIndex;
        public readonly int MainLevelIndex;
        public readonly int LocalLevel;

        public LevelNumber(int levelIndex)
        {
            this.LevelIndex = levelIndex;
            this.RealNumber = this.LevelIndex + 1;
            // Floor division: index 12 gives group 2 and slot 2, with real number 13. A negative
            // index floors downward, so -1 gives group -1 and slot 4.
            this.MainLevelIndex = Mathf.FloorToInt(levelIndex / (float)5);
            this.LocalLevel = this.LevelIndex - (this.MainLevelIndex * 5);
        }

        public LevelNumber(int mainLevelIndex, int localLevel)
        {
            this.MainLevelIndex = mainLevelIndex;
            this.LocalLevel = localLevel;
            // The slot is not range-checked: (0, 7) yields index 7, the same as (1, 2).
            LevelIndex = MainLevelIndex * 5 + LocalLevel;
            this.RealNumber = this.LevelIndex + 1;
        }

        /// <summary>
        /// Stores the given values as they are, with no consistency enforced between them.
        /// </summary>
        private LevelNumber(int realNumber, int levelIndex, int mainLevelIndex, int localLevel)
        {
            this.MainLevelIndex = mainLevelIndex;
            this.LocalLevel = localLevel;
            this.LevelIndex = levelIndex;
            this.RealNumber = realNumber;
        }

        public override string ToString()
        {
            // Prints the one-based RealNumber, so Zero prints 0.
            return RealNumber.ToString();
        }

        #region Sort and Compare

        public  int CompareTo(LevelNumber other)
        {
            return this.LevelIndex.CompareTo(other.LevelIndex);
        }

        public int CompareTo(object obj)
        {
            // A null argument sorts before this value, and an object of any other type returns -1.
            if (ReferenceEquals(null, obj))
            {
                return 1;
            }

            if (ReferenceEquals(this, obj))
            {
                return 0;
            }

            if (obj.GetType() != this.GetType())
            {
                return -1;
            }

            return this.CompareTo((LevelNumber)obj);
        }

        public bool Equals(LevelNumber other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return this.LevelIndex == other.LevelIndex;
        }

        /// <summary>
        /// Null or any other type is unequal; otherwise only LevelIndex is compared, matching
        /// GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.LevelIndex == ((LevelNumber)obj).LevelIndex;
        }

        public override int GetHashCode()
        {
            // The hash is the index itself, consistent with equality on LevelIndex.
            return this.LevelIndex;
        }

        #endregion

        #region operators

        /// <summary>
        /// All six operators reduce to comparing LevelIndex; the group and slot fields never take
        /// part.
        /// </summary>
        public static bool operator > (LevelNumber a, LevelNumber b)
        {
            if (ReferenceEquals(null, b))
            {
                return true;
            }

            if (ReferenceEquals(null, a))
            {
                return false;
            }

            return a.LevelIndex > b.LevelIndex;
        }

        public static bool operator >= (LevelNumber a, LevelNumber b)
        {
            if (ReferenceEquals(null, b))
            {
                return true;
            }

            if (ReferenceEquals(null, a))
            {
                return true;
            }

            return a.LevelIndex >= b.LevelIndex;
        }

        public static bool operator <(LevelNumber a, LevelNumber b)
        {
            if (ReferenceEquals(null, b))
            {
                return false;
            }

            if (ReferenceEquals(null, a))
            {
                return true;
            }

            return a.LevelIndex < b.LevelIndex;
        }

        public static bool operator <=(LevelNumber a, LevelNumber b)
        {
            if (ReferenceEquals(null, b))
            {
                return false;
            }

            if (ReferenceEquals(null, a))
            {
                return true;
            }

            return a.LevelIndex <= b.LevelIndex;
        }

        public static bool operator ==(LevelNumber a, LevelNumber b)
        {
            if (ReferenceEquals(null, b))
            {
                return false;
            }

            if (ReferenceEquals(null, a))
            {
                return false;
            }

            if (ReferenceEquals(a, b))
            {
                return true;
            }

            return a.LevelIndex == b.LevelIndex;
        }

        public static bool operator !=(LevelNumber a, LevelNumber b)
        {
            if (ReferenceEquals(null, b))
            {
                return true;
            }

            if (ReferenceEquals(null, a))
            {
                return true;
            }

            if (ReferenceEquals(a, b))
            {
                return false;
            }

            return a.LevelIndex != b.LevelIndex;
        }

        #endregion
    }
}
