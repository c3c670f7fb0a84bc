namespace Assets.Scripts.Shared
{
    public enum BackgroundTextureEnum : byte
    {
        Undefined = 0x00,
        Girl = 0x01,
        Boy = 0x02,
        Colect_11 = 0x3,
        Colect_12 = 0x4,
        Colect_13 = 0x5,
        Colect_14 = 0x6,
        Dropping_1 = 0x7,
        Dropping_2 = 0x8,
        Digging_1 = 0x9,
        Digging_2 = 0xa,
        ThreePartsBreakableBarrel = 0xb,
        ThreePartsBreakableDerbis = 0xc,
        ThreePartsBreakableChest = 0xd,
        ThreePartsBreakableCrate = 0xe,
        DirtStones = 0xf,
        HeadLights = 0x10,
        Null = Undefined,
        NoTexture = Undefined,
        NoValid = Undefined,
    }
}
