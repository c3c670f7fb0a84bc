namespace Assets.Scripts.Shared
{
    public enum GameFeatureTypeEnum : byte
    {
        IsWithRuneYellow = 0x00,
        IsWithRuneRed = 0x01,
        IsWithRuneBlue = 0x02,
        IsWithRuneGreen = 0x03,
        IsWithRunePurple = 0x04,
        IsWithHumanoidIced = 0x05,
        IsWithObstacleDropping = 0x06,
        IsWithObstacleFillSquare = 0x07,
        IsWithObstacleBlocked = 0x08,
        IsWithObstacleDigging = 0x09,
        IsWithObstacleBlockedBorders = 0x0a,
        IsWithScoreText = 0x0b,
        IsWithCollapse = 0x0c,
        IsWithObstaclePocket = 0x0d,
        IsWithBoss = 0x0e,
        IsWithBossBackground = 0x0f,
        IsWithSlime = 0x10,
        IsWithPowerUpRocket = 0x11,
        IsWithPowerUpBomb = 0x12,
        IsWithPowerUpPrism = 0x13,
        IsWithPowerUpPreciseShot = 0x14,
        IsWithPowerUpExplosiveArrow = 0x15,
        IsWithPowerUpVolleyShot = 0x16,
        IsWithPowerUpMagicStrike = 0x17,
        IsWithPowerUpFireTrail = 0x18,
        IsWithPowerUpVanish = 0x19,
        Undefined = 0x1a,
    }
}
