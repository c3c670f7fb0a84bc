/*
 * The gameplay balance coefficients; the balance table names each by its member name in its "type"
 * field.
 */

namespace Assets.Scripts.AppEngine.Infrascructure.Balance.ConstAndHelpers
{
    public enum BalanceCoeffTypeEnum
    {
        KMoves,
        KRewMin,
        KRewMax,
        KLevels,
        KDmgMin,
        KDmgMax,
        KPieces,
        KPowerups,
    }
}
