/*
 * Builds hard-coded tables that map object identifiers to Probability values, and wraps each table
 * in a ProbabilitiesDictionary. An identifier is an object type, optionally combined with a color,
 * a background texture or a location. Most public methods return either one table or a two-element
 * array. In the array, the first element comes from an ...AddNewObjects builder and the second
 * from a ...FillGrid builder. Some builders are shared: OpeningDoor reuses FreeFromPrison, and
 * LQTWO194 reuses the TPBO fill-grid table. The class has no fields and every call builds new
 * dictionaries, so there is no shared state and no required call order.
 */
using System.Collections.Generic;
using Assets.Scripts.Levels;
using Assets.Scripts.Shared;


namespace Assets.Scripts.InternalTests
{
    public static class TestProbabilitiesProvider
    {
        #region Probabilities

        /// <summary>
        /// This is the only table that mixes literal entries with the two generator helpers. Those
        /// helpers use Dictionary.Add, which throws ArgumentException on an existing key. Any
        /// literal entry added before a helper must therefore not collide with a key that the
        /// helper generates.
        /// </summary>
        public static ProbabilitiesDictionary GetProbabilitiesTest_1()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();
            // The base block is Empty 60 + Random 30 + GoalMolder 10 = 100. In this table,
            // GoalMolder is the only entry given the three-argument Probability constructor.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(60));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(30));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(10, 2, 3));

            // Adds the five rune identifiers at 20 each, so the rune block reaches 100 without
            // being written out here.
            ActivateRunesProbabilities(dictionary);
            // Fills the enemy block with every enemy type of the Enemy group crossed with every
            // default color. Integer division splits 100 across those pairs, and any remainder
            // goes to EnemyGroup1 Green.
            ActivateMultipleTypesColoredProbabilities(ObjectGroupEnum.Enemy, dictionary);
            // The plain SpecialCollect1Match key has no color or texture. The helper on the next
            // line then adds color-and-texture variants of the same type. Those variants must
            // compare unequal to this plain key, or their Add calls throw.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match), new Probability(100));
            // Spreads 100 over every default color crossed with every collect-match texture from
            // Helper. The remainder lands on the Green, SpecialCollectPea variant.
            ActivateSingleTypeBackColorProbabilities(ObjectTypeEnum.SpecialCollect1Match, dictionary);
            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Uses the same base block as Test_1. The enemy, rune and special blocks each have a
        /// single member at 100, instead of being generated.
        /// </summary>
        public static ProbabilitiesDictionary GetProbabilitiesTest_2()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(60));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(30));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(10, 2, 3));

            // This is the same EnemyGroup1 Green identifier that
            // ActivateMultipleTypesColoredProbabilities favours in Test_1. Here it is the entire
            // enemy block.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyGroup1, ColorEnum.Green),
                new Probability(100));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(100));
            // SpecialCollect1Match is always given both a color and a background texture in this
            // file, through the three-argument identifier constructor.
            dictionary.Add(
                new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match, ColorEnum.Yellow,
                    BackgroundTextureEnum.SpecialCollectGreen), new Probability(100));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Index 0 holds the add-new-objects table and index 1 holds the fill-grid table. Code that
        /// reads the array by position depends on this order. Both tables are built fresh on every
        /// call.
        /// </summary>
        public static ProbabilitiesDictionary[] GetProbabilitiesCollect1Match()
        {
            var addNewObjects = GetProbabilitiesCollect1MatchAddNewObjects();
            var fillGrid = GetProbabilitiesCollect1MatchFillGrid();

            return new[] { addNewObjects, fillGrid};
        }

        /// <summary>
        /// Unlike its add-new counterpart, this table has Box2Hits in the base block: 50 + 20 + 10
        /// + 20 = 100. It also has an extra block of collectors.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesCollect1MatchFillGrid()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(20, 2, 3));
            // Here Random takes the three-argument form (10, 1, 5). The Test tables use the
            // one-argument form, Random(30). Random and Box2Hits share the trailing pair 1, 5 in
            // this table.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(10, 1, 5));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Box2Hits), new Probability(20, 1, 5));

            // The enemy block has a single member, a Yellow ColoredBeetle, at 100.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.ColoredBeetle, ColorEnum.Yellow), new Probability(100));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(50));

            // The two special collect entries split 100 as 50/50. They differ in both color (Green
            // vs Cyan) and texture (Carrot vs Pea), so they are distinct keys.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match, ColorEnum.Green,
                BackgroundTextureEnum.SpecialCollectCarrot), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match, ColorEnum.Cyan,
                BackgroundTextureEnum.SpecialCollectPea), new Probability(50));

            // SpaceCollector with no extras and SpaceCollectorBrownEgg share 100 between them.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollector), new Probability(50));

            // SpaceCollectorBrownEgg uses the identifier constructor that takes a
            // LocationTypeEnum, here Desert. The Score fill-grid table uses the same type with
            // Underground.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollectorBrownEgg, LocationTypeEnum.Desert), 
                new Probability(50));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// The beetle, rune and special blocks match the fill-grid table entry for entry. The base
        /// block here is Empty 60 + GoalMolder 20 + Random 20, with no Box2Hits and no collector
        /// block.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesCollect1MatchAddNewObjects()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(60));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(20, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(20, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.ColoredBeetle, ColorEnum.Yellow), new Probability(100));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(50));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match, ColorEnum.Green,
                BackgroundTextureEnum.SpecialCollectCarrot), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match, ColorEnum.Cyan,
                BackgroundTextureEnum.SpecialCollectPea), new Probability(50));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Adds RuneGreen, RuneViolet, RuneYellow, RuneRed and RuneBlue at 20 each, so 5 × 20 =
        /// 100. Because it uses Add, it throws if any of these rune keys is already in the
        /// dictionary. It must run before any rune is added by hand.
        /// </summary>
        private static void ActivateRunesProbabilities(Dictionary<ObjectTypeIdentifier, Probability> probabilitiesDictionary)
        {
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(20));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(20));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), new Probability(20));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), new Probability(20));
            probabilitiesDictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(20));
        }

        /// <summary>
        /// Gives every (type, color) pair an equal integer share of 100, then hands the
        /// integer-division remainder to one fixed identifier. Example: with 5 colors and 3 types
        /// there are 15 pairs. Each pair gets 100 / 15 = 6, the remainder is 100 % 15 = 10, and the
        /// favoured pair ends at 16, so 14 × 6 + 16 = 100. If there are more than 100 pairs, every
        /// share is 0 and the favoured pair gets the whole 100.
        /// </summary>
        private static void ActivateMultipleTypesColoredProbabilities(ObjectGroupEnum coloredAndTexturedType,
            Dictionary<ObjectTypeIdentifier, Probability> probabilitiesDictionary)
        {
            // Both arrays come from Helper. If either one is empty, the product on the next lines
            // is zero and the division throws DivideByZeroException.
            var allColors = Helper.ColorsDefaultArray;
            var objectTypes = Helper.GetTypesByGroup(coloredAndTexturedType);

            var minProbability = 100/(allColors.Length*objectTypes.Length);
            // The remainder is always smaller than the pair count. Added to one share, it restores
            // the total of 100 only when the favoured identifier is one of the generated pairs.
            var extraPropability = 100%(allColors.Length*objectTypes.Length);

            // The outer loop runs over types and the inner loop over colors, so each pair is added
            // exactly once. A duplicate type or color in the Helper arrays would repeat a key and
            // make Add throw.
            for (var typeIndex = 0; typeIndex < objectTypes.Length; typeIndex++)
            {
                for (var colorIndex = 0; colorIndex < allColors.Length; colorIndex++)
                {
                    var objectTypeIdentifier = new ObjectTypeIdentifier(objectTypes[typeIndex], allColors[colorIndex]);
                    probabilitiesDictionary.Add(objectTypeIdentifier, new Probability(minProbability));
                }
            }

            // This identifier is fixed as EnemyGroup1 Green. It is not derived from the
            // coloredAndTexturedType argument.
            var greenEggIdentifier = new ObjectTypeIdentifier(ObjectTypeEnum.EnemyGroup1,
                ColorEnum.Green);

            // The indexer setter replaces the share given in the loop when this pair was
            // generated. Otherwise it inserts a new key, and the total then comes to the pair
            // count × share + share + remainder.
            probabilitiesDictionary[greenEggIdentifier] = new Probability(minProbability + extraPropability);
        }

        /// <summary>
        /// Uses the same even-split-plus-remainder scheme as the colored helper, but crosses
        /// default colors with collect-match textures for a single object type. Every generated
        /// identifier carries all three parts: type, color and texture.
        /// </summary>
        private static void ActivateSingleTypeBackColorProbabilities(ObjectTypeEnum singleType,
            Dictionary<ObjectTypeIdentifier, Probability> probabilitiesDictionary)
        {
            var allColors = Helper.ColorsDefaultArray;
            // The product of these two array lengths is the divisor. Empty arrays make the
            // division throw, just as in the multiple-type helper.
            var allBgTexture = Helper.GetCollectMatchSubTypesByTexture();

            // Example: with 5 colors and 4 textures there are 20 pairs. Each gets 100 / 20 = 5
            // with remainder 0, so the favoured pair also stays at 5. With 6 colors and 4
            // textures, there are 24 pairs at 4 each and the remainder 4 gives the favoured pair
            // 8: 23 × 4 + 8 = 100.
            var minProbability = 100 / (allColors.Length * allBgTexture.Length);
            var extraPropability = 100 % (allColors.Length * allBgTexture.Length);

            for (var colorIndex = 0; colorIndex < allColors.Length; colorIndex++)
            {
                for (var bgIndex = 0; bgIndex < allBgTexture.Length; bgIndex++)
                {
                    var objectTypeIdentifier = new ObjectTypeIdentifier(singleType, allColors[colorIndex],
                        allBgTexture[bgIndex]);
                    probabilitiesDictionary.Add(objectTypeIdentifier, new Probability(minProbability));
                }
            }

            // The favoured key is hard-wired to SpecialCollect1Match with Green and
            // SpecialCollectPea. The singleType argument is ignored here, so for any other type
            // this key is not among the generated ones.
            var greenEggIdentifier = new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match,
                ColorEnum.Green, BackgroundTextureEnum.SpecialCollectPea);

            // The indexer overwrites the generated share when this key exists, or adds the key if
            // it does not.
            probabilitiesDictionary[greenEggIdentifier] = new Probability(minProbability + extraPropability);
        }
        #endregion Probabilities

        /// <summary>
        /// A single table. Empty 80 + GoalMolder 20 leaves Random at 0, so the base block still
        /// adds up to 100.
        /// </summary>
        public static ProbabilitiesDictionary GetProbabilitiesFillPocket()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(80));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(20, 2, 3));
            // Random keeps its key and its trailing 1, 5 arguments while contributing 0 to the
            // block total.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            // The enemy block is one Yellow archer at 100. The runes split 100 unevenly as 5 / 50
            // / 45.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(100));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(5));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(45));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Same layout as the other pairs: index 0 is the add-new table and index 1 is the
        /// fill-grid table.
        /// </summary>
        public static ProbabilitiesDictionary[] GetProbabilitiesKillEnemies()
        {
            var addNewObjects = GetProbabilitiesKillEnemiesAddNewObjects();
            var fillGrid = GetProbabilitiesKillEnemiesFillGrid();

            return new[] { addNewObjects, fillGrid };
        }

        /// <summary>
        /// In the base block, both Random and Box2Hits are 0, so Empty 90 and GoalMolder 10 make up
        /// the whole 100.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesKillEnemiesFillGrid()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(90));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(10, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Box2Hits), new Probability(0, 1, 5));

            // Three enemies share 100 as 34 / 33 / 33. One entry gets 34 so the integer values
            // reach 100. Two pistol types appear, Pistol1 and Pistol2, with different colors.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Yellow), new Probability(34));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Red), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol2, ColorEnum.Cyan), new Probability(33));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(30));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), new Probability(30));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(40));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// The base and rune blocks match the fill-grid table, except that Box2Hits is absent. The
        /// enemy block drops the pistols for a Yellow archer and a Red machete at 50 each.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesKillEnemiesAddNewObjects()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(90));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(10, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow),
                new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Red),
                new Probability(50));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(30));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), new Probability(30));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(40));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// A single table. Only GoalMolder 5 sits beside Empty 95 in the base block, and the
        /// enemies split 33 / 33 / 34.
        /// </summary>
        public static ProbabilitiesDictionary GetProbabilitiesIcedHumanoids()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(95));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(5, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Red), new Probability(33));
            // Pistol1 is paired with Red here. The same type is used with Yellow or Cyan in other
            // tables, so the color is part of what makes each key distinct.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Red), new Probability(34));

            // The three runes add up to 100 as 40 / 20 / 40, giving RuneRed half the share of the
            // other two.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), new Probability(40));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(40));

            return new ProbabilitiesDictionary(dictionary);
        }
        
        /// <summary>
        /// Index 0 is the add-new table and index 1 is the fill-grid table, both built fresh on
        /// each call.
        /// </summary>
        public static ProbabilitiesDictionary[] GetProbabilitiesDropping()
        {
            var addNewObjects = GetProbabilitiesDroppingAddNewObjects();
            var fillGrid = GetProbabilitiesDroppingFillGrid();

            return new[] { addNewObjects, fillGrid };
        }

        /// <summary>
        /// Random 5 is the only non-Empty share in the base block, since GoalMolder and Box2Hits
        /// are both 0. Box2Hits uses the trailing arguments 2, 3 here instead of the 1, 5 used
        /// elsewhere.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesDroppingFillGrid()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(95));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(0, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Box2Hits), new Probability(0, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(5, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Cyan), new Probability(100));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(60));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(40));

            // In the special block, only the Cyan BossCrawler2 has a non-zero value (0 + 100 + 0).
            // The two zero entries keep their keys in the table.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match,
                ColorEnum.Yellow, BackgroundTextureEnum.SpecialCollectGreen), new Probability(0));
            // The two BossCrawler2 keys share type and FunRightDown texture and differ only by
            // color. That difference alone is what keeps them from colliding in Add.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.BossCrawler2,
                ColorEnum.Cyan, BackgroundTextureEnum.FunRightDown), new Probability(100));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.BossCrawler2,
                ColorEnum.Green, BackgroundTextureEnum.FunRightDown), new Probability(0));

            return new ProbabilitiesDictionary(dictionary);
        }

       /// <summary>
       /// The rune and enemy blocks match the fill-grid table. The base block here is 80 / 20 / 0,
       /// and the special block splits 3 / 50 / 47 instead of 0 / 100 / 0.
       /// </summary>
       private static ProbabilitiesDictionary GetProbabilitiesDroppingAddNewObjects()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(80));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(20, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Cyan), new Probability(100));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(60));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(40));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match,
                ColorEnum.Yellow, BackgroundTextureEnum.SpecialCollectGreen), new Probability(3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.BossCrawler2,
                ColorEnum.Cyan, BackgroundTextureEnum.FunRightDown), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.BossCrawler2,
                ColorEnum.Green, BackgroundTextureEnum.FunRightDown), new Probability(47));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// A single table. It gives GoalMolder its largest share in this file, 40, against Empty
        /// 60, with Random at 0.
        /// </summary>
        public static ProbabilitiesDictionary GetProbabilitiesFreeFromPrison()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(60));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(40, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Yellow), new Probability(100));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(50));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Delegates to GetProbabilitiesFreeFromPrison, so each call returns a new, separate
        /// dictionary with identical content. Editing FreeFromPrison changes this result too.
        /// </summary>
        public static ProbabilitiesDictionary GetProbabilitiesOpeningDoor()
        {
            return GetProbabilitiesFreeFromPrison();
        }

        /// <summary>
        /// A single table whose base and rune blocks equal those of
        /// GetProbabilitiesKillEnemiesAddNewObjects. The only difference is the enemy block: a
        /// Yellow archer and a Red Pistol1 at 50 each.
        /// </summary>
        public static ProbabilitiesDictionary GetProbabilitiesKillEnemiesByTypes()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(90));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(10, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Red), new Probability(50));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(30));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), new Probability(30));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(40));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// The add-new table at index 0 and the fill-grid table at index 1 hold the same enemy and
        /// rune entries. They differ only in whether a Box2Hits key exists.
        /// </summary>
        public static ProbabilitiesDictionary[] GetProbabilitiesIcedHumanoidsByType()
        {
            var addNewObjects = GetProbabilitiesIcedHumanoidsAddNewObjects();
            var fillGrid = GetProbabilitiesIcedHumanoidsFillGrid();

            return new[] { addNewObjects, fillGrid };
        }

        /// <summary>
        /// Base block 95 / 5 / 0. A Brown archer 40 and a Cyan Pistol1 60 make up the enemy block,
        /// and the runes split 40 / 60.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesIcedHumanoidsAddNewObjects()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(95));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(5, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Brown), new Probability(40));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Cyan), 
                new Probability(60));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), new Probability(40));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(60));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Identical to the add-new table apart from the Box2Hits key. Box2Hits is added at 0, so
        /// the base block total stays at 100.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesIcedHumanoidsFillGrid()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(95));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(5, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Box2Hits), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Brown), new Probability(40));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Cyan), new Probability(60));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), new Probability(40));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(60));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Index 0 is the add-new table and index 1 is the fill-grid table, both built fresh on
        /// each call.
        /// </summary>
        public static ProbabilitiesDictionary[] GetProbabilitiesDigging()
        {
            var addNewObjects = GetProbabilitiesDiggingAddNewObjects();
            var fillGrid = GetProbabilitiesDiggingFillGrid();

            return new[] { addNewObjects, fillGrid };
        }

        /// <summary>
        /// Box2Hits 5 is the only non-Empty share in the base block. The rune block splits 33 / 34
        /// / 33, putting the extra point on RuneGreen.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesDiggingFillGrid()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(95));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(0, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Box2Hits), new Probability(5, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Green), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Cyan), new Probability(34));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(34));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(33));

            // Cannon uses the identifier constructor that takes a type and a background texture
            // with no color. It forms its own block at 100.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Cannon,
                BackgroundTextureEnum.CannonTextureBrown), new Probability(100));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Each non-base block has one member at 100: a Brown archer and RuneYellow. GoalMolder
        /// takes the 5 beside Empty 95.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesDiggingAddNewObjects()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(95));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(5, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Brown), new Probability(100));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), new Probability(100));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Index 0 is the add-new table and index 1 is the fill-grid table, both built fresh on
        /// each call.
        /// </summary>
        public static ProbabilitiesDictionary[] GetProbabilitiesScore()
        {
            var addNewObjects = GetProbabilitiesScoreAddNewObjects();
            var fillGrid = GetProbabilitiesScoreFillGrid();

            return new[] { addNewObjects, fillGrid };
        }

        /// <summary>
        /// Base block 90 + 5 + 5. All five runes take 20 each, written out here instead of coming
        /// from ActivateRunesProbabilities.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesScoreAddNewObjects()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(90));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(5, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(5, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Red), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Red), new Probability(34));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(20));

            // This three-entry special block, 3 + 50 + 47 = 100, is repeated verbatim in the TPBO
            // and LQTWO194 add-new tables.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match,
                ColorEnum.Yellow, BackgroundTextureEnum.SpecialCollectGreen), new Probability(3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match,
                ColorEnum.Cyan, BackgroundTextureEnum.SpecialCollectCarrot), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.BossCrawler2,
                ColorEnum.Green, BackgroundTextureEnum.FunRightDown), new Probability(47));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Box2Hits 10 is the only non-Empty share in the base block. The enemy and rune blocks
        /// match the add-new table.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesScoreFillGrid()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(90));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(0, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Box2Hits), new Probability(10, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Red), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Red), new Probability(34));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneRed), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(20));

            // Four collectors at 10 each plus Cannon at 60 make this last block 100.
            // SpaceCollectorBrownEgg is keyed with the Underground location here.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollectorBrownEgg, LocationTypeEnum.Underground), new Probability(10));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollector), new Probability(10));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollector2), new Probability(10));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollector4), new Probability(10));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Cannon,
                BackgroundTextureEnum.CannonTextureBrown), new Probability(60));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Index 0 is the add-new table and index 1 is the fill-grid table. The fill-grid builder
        /// is also reused by GetProbabilities_LQTWO194.
        /// </summary>
        public static ProbabilitiesDictionary[] GetProbabilitiesThreePartsBreakableObstacles()
        {
            var addNewObjects = GetProbabilitiesTPBOAddNewObjects();
            var fillGrid = GetProbabilitiesTPBOFillGrid();

            return new[] { addNewObjects, fillGrid };
        }

        /// <summary>
        /// The base block is 75 + 5 + 0 + 20 = 100. Box2Hits gets a larger share here than in any
        /// other fill-grid table in this file.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesTPBOFillGrid()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(75));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(5, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Box2Hits), new Probability(20, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Green), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Cyan), new Probability(34));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(34));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(33));

            // ObstacleBreaker carries both a color and a texture. At 40, it shares its block with
            // three collectors at 20 each, reaching 100.
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.ObstacleBreaker,
                ColorEnum.Green, BackgroundTextureEnum.Obstacle3PartsBrown), new Probability(40));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollector), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollector2), new Probability(20));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollector4), new Probability(20));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Base block 90 / 5 / 5. The runes split 33 / 34 / 33 with the extra point on RuneBlue,
        /// and the special block is the common 3 / 50 / 47 trio.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesTPBOAddNewObjects()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(90));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(5, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(5, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Green), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Cyan), new Probability(34));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(34));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneGreen), new Probability(33));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match,
                ColorEnum.Yellow, BackgroundTextureEnum.SpecialCollectGreen), new Probability(3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match,
                ColorEnum.Cyan, BackgroundTextureEnum.SpecialCollectCarrot), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.BossCrawler2,
                ColorEnum.Green, BackgroundTextureEnum.FunRightDown), new Probability(47));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Reached only through GetProbabilities_LQTWO194. It differs from the TPBO add-new table
        /// in its base block (95 / 5 / 0) and in its two-rune block (violet 60, yellow 40).
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilities_LQTWO194_AddNewObjects()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(95));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(5, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Green), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Cyan), new Probability(34));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(60));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneYellow), new Probability(40));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match,
                ColorEnum.Yellow, BackgroundTextureEnum.SpecialCollectGreen), new Probability(3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpecialCollect1Match,
                ColorEnum.Cyan, BackgroundTextureEnum.SpecialCollectCarrot), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.BossCrawler2,
                ColorEnum.Green, BackgroundTextureEnum.FunRightDown), new Probability(47));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Pairs its own add-new table with the TPBO fill-grid table. Any change to
        /// GetProbabilitiesTPBOFillGrid also changes index 1 of this result.
        /// </summary>
        public static ProbabilitiesDictionary[] GetProbabilities_LQTWO194()
        {
            var addNewObjects = GetProbabilities_LQTWO194_AddNewObjects();
            var fillGrid = GetProbabilitiesTPBOFillGrid();

            return new[] { addNewObjects, fillGrid };
        }

        /// <summary>
        /// Index 0 is the add-new table and index 1 is the fill-grid table, both built fresh on
        /// each call.
        /// </summary>
        public static ProbabilitiesDictionary[] GetProbabilitiesSlimes()
        {
            var addNewObjects = GetProbabilitiesSlimeAddNewObjects();
            var fillGrid = GetProbabilitiesSlimeFillGrid();

            return new[] { addNewObjects, fillGrid };
        }

        /// <summary>
        /// Box2Hits 5 is the only non-Empty share in the base block. SpaceCollector4 alone fills
        /// the last block at 100.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesSlimeFillGrid()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(95));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(0, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Box2Hits), new Probability(5, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol1, ColorEnum.Yellow), new Probability(34));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Red), new Probability(33));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidPistol2, ColorEnum.Cyan), new Probability(33));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(60));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(40));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.SpaceCollector4), new Probability(100));

            return new ProbabilitiesDictionary(dictionary);
        }

        /// <summary>
        /// Empty takes the full 100, and GoalMolder and Random are present at 0, so no other
        /// base-block kind gets any share. The enemy and rune blocks still have non-zero values.
        /// </summary>
        private static ProbabilitiesDictionary GetProbabilitiesSlimeAddNewObjects()
        {
            var dictionary = new Dictionary<ObjectTypeIdentifier, Probability>();

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Empty), new Probability(100));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.GoalMolder), new Probability(0, 2, 3));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.Random), new Probability(0, 1, 5));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidArcher, ColorEnum.Yellow), new Probability(50));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.EnemyHumanoidMachete, ColorEnum.Red), new Probability(50));

            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneViolet), new Probability(60));
            dictionary.Add(new ObjectTypeIdentifier(ObjectTypeEnum.RuneBlue), new Probability(40));

            return new ProbabilitiesDictionary(dictionary);
        }
    }
}
