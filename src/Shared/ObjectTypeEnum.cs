namespace Assets.Scripts.Shared
{
    public enum ObjectTypeEnum : short
    {
        Undefined = 0x00,
        // /*Runas*/
        RuneAbstract = 4095,
        RuneYellow = 4, // Sun
        RuneRed = 1, // Axe
        RuneBlue = 3, // Knife
        RuneGreen = 2, // Roach
        RunePurple = 5, //Magic

        RuneForRunicChest = 6,
        // /*Doors*/
        RunicDoorKey = 8,                               // Ключ от рунических дверей
        Prison = 9,                                     // Тюрьма
        PrisonBackground = 10,                          // Фон тюрьмы
        // /*Препятствия*/
        ObstacleAbstract = 14,
        ObstacleSpaceTextured = 15,                     // Препятствие пустая клетка с текстурой
        ObstacleSpaceEmpty = 16,                        // Препятствие пустая клетка
        ObstacleSpaceBordered = 17,                     // Препятствие пустая клетка с границами
        ObstacleSpacePathThrough = 52,                  // Препятствие пустая клетка с пройденным путем(Dijsktra)
        ObstacleDigging = 19,                   // Копалово
        ObstacleThreePartsBreakable = 20,
        ObstacleRunicChest = 24,
        ObstacleSlime = 25,
        ObstacleSlimeClassic = 48,                      // Классическая сложность Слайма
        // /*Препятствие дверь*/
        RunicDoor = 7,
        // /*Available descent*/
        SpecialAbstract = 4094,
        SpecialDropping = 18,                                 // Элемент с возможностью падения на дно
        // Red particle - dropping
        // /*SpecialBoost*/
        HealthPotion = 11,                              // Зелье здоровья
        SoftCurrency = 12,                              // Валюта - 1
        HardCurrency = 13,                              // Валюта - 2
        // /*Special Example Collect Match*/
        SpecialCollect1Match = 27,                            // 1 match!
        Collect2WoW1 = 49,
        Collect2WoW2 = 50,
        Collect2WoW3 = 51,
        // Враги
        EnemyAbstract = 32,
        EnemySkeleton = 33,
        EnemySkeletonSoldier = 34,
        EnemySkeletonArcher = 35,
        EnemyUndead = 36,
        EnemyUndeadBrute = 37,
        EnemyGhost = 38,
        EnemyBrigandArcher = 39,
        EnemyCaveTroll = 40,
        EnemyForestGoblin = 41,
        EnemyForestElfArcher = 42,
        EnemyRockMonster = 43,
        EnemyDesertOrcArcher = 44,
        EnemyOgre = 45,
        EnemyFireDragon = 46,
        EnemyImp = 47,
        // Заленденые
        HumanoidIced = 53,
        // NonXmlObjectTypeEnums
        NonXmlObjectTypeEnums = 4096,
        // Boss
        BossBackground = 4108,
        ObstaclePocket = 4109,
        ScoreText = 4110,
        LabelText = 4111,

        PowerUpWarriorMatch5 = 4097,
        PowerUpWarriorMatch6 = 4098,
        PowerUpWarriorMatch7 = 4099,
        PowerUpRangerMatch5 = 4100,
        PowerUpRangerMatch6 = 4101,
        PowerUpRangerMatch7 = 4102,
        PowerUpMageMatch5 = 4103,
        PowerUpMageMatch6 = 4104,
        PowerUpMageMatch7 = 4105,
        Collapse = 4106,

        Boss = 4107,
        

        Detonator = 4112,

        Particle = 4113,

        // -- RichFlash --
        [BaseGameObjectType("RichFlashSystem")]
        RichFlashSystemParticle = 4114,
        [BaseGameObjectType("RichFlashSystem")]
        RichFlashSystemExplosion = 4115,

        /// New Types for fx Particles from Assets/Resources/Internal/FX/GamePlayActItems 16.11.2016

        /// CFXM3 series
        CFXM3_Fireball_A = 4116,
        CFXM3_Hit_Fire_A_Air = 4117,
        CFXM3_Hit_Electric_A_Air = 4118,
        CFXM3_Vortex_Air_Yellow = 4119,
        CFXM3_Vortex_Air_Blue = 4120,
        CFXM3_Vortex_Air_Red = 4121,
        CFXM3_Shield_Rays_Blue = 4122,
        CFXM3_IceBall_A_Orange = 4123,
        CFXM3_IceBall_A = 4124,
        CFXM3_LightBall_A = 4125,
        CFXM3_LightBall_B = 4126,
        CFXM3_LightGlow_A_Air = 4127,
        CFXM3_LightGlow_B_Air = 4128,
        CFXM3_LightGlow_C_Air = 4129,
        CFXM3_LightBall_A_Blue = 4130,
        CFXM3_LightBall_A_Green = 4131,
        CFXM3_Vortex_Air = 4132,
        CFXM3_Shield_Rays_Green = 4133,
        CFXM3_Shield_Rays_Intense = 4134,
        CFXM3_ResurrectionLight_Circle = 4135,
        CFXM3_MagicAura_D_Runic = 4136,
        CFXM3_LightGlow_C_Air_Pink = 4137,
        CFXM3_DarkMagicAura_A = 4138,
        CFXM3_DarkMagicAura_A_Blue = 4139,
        CFXM3_DarkMagicAura_A_Red = 4140,
        CFXM3_MagicAura_A_Pink = 4141,
        CFXM3_DarkMagicAura_B_Runic = 4142,
        CFXM3_DarkMagicAura_B_Runic_Black = 4143,
        CFXM3_DarkMagicAura_B_Runic_Blue = 4144,
        CFXM3_DarkMagicAura_B_Runic_Green = 4145,
        CFXM3_DarkMagicAura_C = 4146,
        CFXM3_Hit_Electric_A_Air_Purple = 4147,
        CFXM3_Fireball_A_Blue = 4148,
        CFXM3_Fireball_A_Green = 4149,
        CFXM3_Fireball_A_PurpleBlue = 4150,
        CFXM3_Fireball_A_Yellow = 4151,
        CFXM3_Hit_Fire_A_Air_Green = 4152,
        CFXM3_Hit_Fire_A_Air_Yellow = 4153,
        CFXM3_Hit_Fire_B_Air_Green = 4154,
        CFXM3_Hit_Fire_B_Air_PurpleBlue = 4155,
        CFXM3_Hit_Fire_B_Air_Yellow = 4156,
        CFXM3_Hit_Misc_D_Blue = 4157,
        CFXM3_Hit_Misc_D_Orange = 4158,
        CFXM3_Hit_Misc_E_Skull = 4159,
        CFXM3_Hit_Ice_A_Air = 4160,
        CFXM3_Hit_Ice_A_Air_Orange = 4161,
        CFXM3_Hit_Ice_A_Air_Purple = 4162,
        CFXM3_Hit_Ice_B_Air = 4163,
        CFXM3_Hit_Ice_B_Air_DarkBlue = 4164,
        CFXM3_Hit_Ice_B_Air_Green = 4165,
        CFXM3_Hit_Ice_B_Air_Red = 4166,
        CFXM3_Hit_SmokePuff = 4167,
        CFXM3_Vortex_Ground = 4168,
        CFXM3_VortexTornado = 4169,
        CFXM3_ResurrectionLight_Circle_Purple = 4170,
        CFXM3_Hit_Light_A_Air_Blue = 4171,

        CFXM_Virus = 4172,
        CFXM_Explosion = 4173,

        CFXM2_WWExplosion = 4174,
        CFXM2_WWExplosion_Blue = 4175,
        CFXM2_WWExplosion_NoTrail = 4176,
        CFXM2_WWExplosion_NoTrail_Blue = 4177,
        CFXM2_EnemyDeathSkull_Ground_Green = 4178,
        CFXM2_PoisonCloud = 4179,

        EAI_Effect_1 = 4180,
        EAI_Effect_2 = 4181,
        EAI_Effect_3 = 4182,
        EAI_Effect_4 = 4183,
        EAI_Effect_5 = 4184,
        EAI_Effect_6 = 4185,
        EAI_Effect_7 = 4186,
        EAI_Effect_8 = 4187,
        EAI_Effect_9 = 4188,
        EAI_Effect_10 = 4189,

        CFXM2_EnemyDeathGhost = 4190,
        CFXM2_EnemyDeathSkull = 4191,
        CFXM2_SkullEyes = 4192,
        CFXM2_SkullEyes_Purple = 4193,
        CFXM2_SkullRotate = 4194,
        CFXM2_SkullRotate_Green = 4195,
        CFXM2_BrokenHeart = 4196,
        CFXM2_SoulsEscape_Rainbow = 4197,
    }
}
