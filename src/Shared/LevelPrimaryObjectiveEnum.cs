/*
 * Byte level objectives; only members carrying InfoAttribute have display labels, and a label can
 * differ from its name, as OpenRunicDoors is labeled Prison.
 */
namespace Assets.Scripts.Shared
{
    public enum LevelPrimaryObjectiveEnum : byte
    {
        Undefined = 0x00,

        // 27.02.2016 - Score objective
        [InfoAttribute("Score")]
        Score = 0x01,

        // Tests group
        Test = 0x02,
        /// <summary>
        /// Values 3–9 continue the test group, and none of them carries an InfoAttribute label.
        /// </summary>
        FillPocketsByTypes = 0x3,
        FillPockets = 0x4,
        DroppingByTypes = 0x5,
        KillEnemiesByTypes = 0x06,
        FreeFromCaptureByTypes = 0x7,
        FreeFromPrison = 0x8,
        FreeFromPrisonByTypes = 0x9,


        // CF1.0
        CollectMatchByTypeAndColor = 0x0a,
        [InfoAttribute("Kill enemies")]
        KillEnemies = 0x0b,
        [InfoAttribute("Prison")]
        OpenRunicDoors = 0x0c,
        [InfoAttribute("Digging")]
        Digging = 0x0d,
        [InfoAttribute("Save persons")]
        FreeFromCapture = 0x0e,
        [InfoAttribute("Collect match")]
        CollectMatch = 0x0f,
        [InfoAttribute("Dropping")]
        Dropping = 0x10,

        /// <summary>
        /// Capture and Collect follow at 17 and 18, both without labels.
        /// </summary>
        Capture = 0x11,
        Collect = 0x12,
    }
}
