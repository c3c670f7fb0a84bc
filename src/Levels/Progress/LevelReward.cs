/*
 * Immutable bundle of soft currency, hard currency and experience, compared by value and added
 * component by component.
 */
namespace Assets.Scripts.Levels.Progress
{
	public struct LevelReward
	{
		public readonly int Soft;
		public readonly int Hard;
		public readonly int Experience;

		public LevelReward(int soft, int hard, int experience)
		{
			Soft = soft;
			Hard = hard;
			Experience = experience;
		}

		public static LevelReward Zero = new LevelReward(0, 0, 0);

		public bool Equals(LevelReward other)
		{
			return Soft == other.Soft && Hard == other.Hard && Experience == other.Experience;
		}

		public override bool Equals(object obj)
		{
			return Soft == ((LevelReward)obj).Soft && 
				   Hard == ((LevelReward)obj).Hard &&
				   Experience == ((LevelReward)obj).Experience;
		}

		public override int GetHashCode()
		{
			// XOR of the three parts, so for example (1, 1, 0) and (0, 0, 0) both hash to 0;
			// equality still tells them apart.
			return Soft ^ Hard ^ Experience;
		}

		/// <summary>
		/// Totals the rewards of a five-level group: (1, 2, 3) + (4, 0, 1) gives (5, 2, 4).
		/// </summary>
		public static LevelReward operator +(LevelReward a, LevelReward b)
		{
			return new LevelReward(a.Soft + b.Soft, a.Hard + b.Hard, a.Experience + b.Experience);
		}

		public static bool operator ==(LevelReward a, LevelReward b)
		{
			return a.Soft == b.Soft && a.Hard == b.Hard && a.Experience == b.Experience;
		}

		public static bool operator !=(LevelReward a, LevelReward b)
		{
			return !(a.Soft == b.Soft && a.Hard == b.Hard && a.Experience == b.Experience);
		}
	}
}
