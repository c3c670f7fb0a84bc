/*
 * Builds fixed board layouts by hand. Each public static method takes the object storage and
 * places one object per grid cell, row by row from Y = 0 and, within a row, from X = 0 upward. An
 * omitted X or Y in a Point initializer stays at its default, and the cell labels treat that as 0.
 * Every placement goes through IObjectStorage.AddGameObject with FlashAreaEnum.One; cells that
 * need a preset use the overload with an out parameter, which hands back the new PuzzleGameObject
 * so Color, BackgroundTexture, Location or KickCounter can be set right after. The methods share
 * no state and never call one another.
 */
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Interfaces;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Game.Kernel
{
    /// <summary>
    /// Holds only static layout methods and no fields, so nothing carries over from one call to the
    /// next. Everything a layout produces lives in the storage object the caller passes in, and
    /// each method can run on its own against any storage of that type.
    /// </summary>
    public static class HandModeFiller
    {
        /// <summary>
        /// Fills an 8 by 6 board (columns X = 0 to 7, rows Y = 0 to 5) with Lake0001 and Lake0000
        /// tiles and puts three ChestAtmosphere0000 objects at (4,2), (5,4) and (5,5) with a preset
        /// colour and texture. Unlike every other layout here, its cell labels count from 1. Label
        /// 21, for example, is the cell at index 20: row 2 times 8 columns plus X = 4. Rows 2 to 5
        /// mix the two lake types cell by cell, so changing a tile type means finding the label
        /// that matches its row and column.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_IcedHumanoidsTest(IObjectStorage<PuzzleGameObject> _objectsStorage)
        {
            //1
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point(), FlashAreaEnum.One);
            //2
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1 }, FlashAreaEnum.One);
            //3
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2 }, FlashAreaEnum.One);
            //4
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3 }, FlashAreaEnum.One);
            //5
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4 }, FlashAreaEnum.One);
            //6
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5 }, FlashAreaEnum.One);
            //7
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6 }, FlashAreaEnum.One);
            //8
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7 }, FlashAreaEnum.One);
            //9
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 1 }, FlashAreaEnum.One);
            //10
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 1 }, FlashAreaEnum.One);
            //11
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 1 }, FlashAreaEnum.One);
            //12
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 1 }, out var objectToCut, FlashAreaEnum.One);
            //13
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 1 }, FlashAreaEnum.One);
            //14
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 1 }, FlashAreaEnum.One);
            //15
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 1 }, FlashAreaEnum.One);
            //16
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 1 }, FlashAreaEnum.One);

            //17
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { Y = 2 }, FlashAreaEnum.One);
            //18
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 1, Y = 2 }, FlashAreaEnum.One);
            //19
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 2, Y = 2 }, FlashAreaEnum.One);
            //20
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 3, Y = 2 },     FlashAreaEnum.One);
            //21
			_objectsStorage.AddGameObject(ObjectTypeEnum.ChestAtmosphere0000, new Point { X = 4, Y = 2 }, out var currentObject, FlashAreaEnum.One);
			// This assignment has to come after the call, because the out variable currentObject
			// is assigned only when AddGameObject returns. It sets the chest at (4,2) to Yellow,
			// the only Yellow object in this layout.
			currentObject.Color = ColorEnum.Yellow;
			// Of the three chests, only this one gets the Boy texture; the chests at (5,4) and
			// (5,5) both get Girl.
			currentObject.BackgroundTexture =
				BackgroundTextureEnum.Boy;
                //22
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //23
			_objectsStorage.AddGameObject(
				ObjectTypeEnum.Lake0000,
				new Point { X = 6, Y = 2 },
				FlashAreaEnum.One
			);
            //24
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 2 },     FlashAreaEnum.One);
            //25
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 3 },     FlashAreaEnum.One);
            //26
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 1, Y = 3 }, FlashAreaEnum.One);
            //27
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 3 }, FlashAreaEnum.One);
            //28
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 3 }, FlashAreaEnum.One);
            //29
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
            //30
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 5, Y = 3 }, FlashAreaEnum.One);
            //31
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 3 }, FlashAreaEnum.One);
            //32
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 3 }, FlashAreaEnum.One);
            //33
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 4 }, FlashAreaEnum.One);
            //34
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 4 }, FlashAreaEnum.One);
            //35
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 2, Y = 4 }, FlashAreaEnum.One);
            //36
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 4 }, FlashAreaEnum.One);
            //37
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 4, Y = 4 }, FlashAreaEnum.One);
            //38
			_objectsStorage.AddGameObject(ObjectTypeEnum.ChestAtmosphere0000, new Point { X = 5, Y = 4 }, out currentObject, FlashAreaEnum.One);
			// currentObject is reused through a plain out argument instead of a new declaration,
			// so it now refers to the chest at (5,4). Reassigning the variable leaves the (4,2)
			// chest with the Yellow it was given earlier, because only the variable moves, not the
			// earlier object's property.
			currentObject.Color = ColorEnum.Purple;
			// Girl texture, the same as the chest below it at (5,5). The two stacked chests differ
			// only in colour: Purple here and Blue there.
			currentObject.BackgroundTexture = BackgroundTextureEnum.Girl;
                //39
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 4 }, FlashAreaEnum.One);
            //40
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 4 }, FlashAreaEnum.One);
            //41
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { Y = 5 }, FlashAreaEnum.One);
            //42
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //43
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //44
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //45
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 5 }, FlashAreaEnum.One);
            //46
			_objectsStorage.AddGameObject(ObjectTypeEnum.ChestAtmosphere0000, 
				new Point { X = 5, Y = 5 }, out currentObject, FlashAreaEnum.One);
			// Third chest, at (5,5), directly below the (5,4) one. Its index is 5 times 8 plus 5 =
			// 45, and because this layout counts from 1 its label is 46. Blue gives column X = 5 a
			// Purple chest above a Blue chest.
			currentObject
				.Color = ColorEnum.Blue;
			// Girl again, matching the chest above. Editing this line alone is enough to make the
			// two stacked chests differ in texture as well as colour.
			currentObject.BackgroundTexture = BackgroundTextureEnum.Girl;
			
			//47
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0000, new Point { X = 6, Y = 5 },     FlashAreaEnum.One);
            //48
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 5 }, FlashAreaEnum.One);
        }

        /// <summary>
        /// Lays out an 8 by 6 board of Stone, Ground, walls and three DoorRune objects at (3,1),
        /// (4,2) and (5,5), plus one PostForWingedRings at (4,4) set to Lava. Row 0 is Stone at X =
        /// 0 to 2 and Ground from X = 3. Row 3 holds a line of textured and coloured walls, and
        /// rows 4 and 5 are mostly Stone. ThreePartsBreakableTest below repeats rows 0, 2, 3, 4 and
        /// 5 of this layout cell for cell, so a change to one of those rows here may need the same
        /// change there.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_RunicDoorTest(IObjectStorage<PuzzleGameObject> _objectsStorage)
        {
            //0
            _objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point(), FlashAreaEnum.One);
            //1
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 1 }, out var objectToCut, FlashAreaEnum.One);

            //2
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 2 }, FlashAreaEnum.One);
            //3
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 3 },     FlashAreaEnum.One);
            //4
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 4 },    FlashAreaEnum.One);
            //5
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 5 },     FlashAreaEnum.One);
            //6
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 6 }, FlashAreaEnum.One);
            //7
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 7 }, FlashAreaEnum.One);
            //8
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { Y = 1 }, FlashAreaEnum.One);
            //9
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 1, Y = 1 }, FlashAreaEnum.One);
            //10
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 2, Y = 1 },     FlashAreaEnum.One);
            //11
			_objectsStorage.AddGameObject(ObjectTypeEnum.DoorRune, 
				new Point { X = 3, Y = 1 }, out objectToCut, FlashAreaEnum.One);
			// objectToCut was first bound by the Stone call at X = 1 and is rebound here by the
			// out argument, so Red lands on the DoorRune at (3,1), not on that Stone. Of the three
			// runes in this layout only this one gets a colour; the runes at (4,2) and (5,5) keep
			// whatever AddGameObject gives them.
			objectToCut
				.Color = ColorEnum.Red;
            //12
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 4, Y = 1 },     FlashAreaEnum.One);
            //13
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0000, 
				new Point { X = 5, Y = 1 }, out var wallObject, FlashAreaEnum.One);
			// wallObject is the new Wall0000 at (5,1), label 13. The three walls at X = 5, 6 and 7
			// of row 1 are all Red, the same colour as the rune at (3,1) in that row.
			wallObject
				.Color = ColorEnum.Red;
            //14
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0000, 
				new Point { X = 6, Y = 1 }, out wallObject, FlashAreaEnum.One);
			// Second Red wall, at (6,1), label 14. The out argument just above rebound wallObject,
			// so each Color assignment reaches a different wall, not the first one again.
			wallObject.Color = ColorEnum.Red;
            //15
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0000, 
				new Point { X = 7, Y = 1 }, out wallObject, FlashAreaEnum.One);
			// Last Red wall, closing row 1 at X = 7. Row 1 now reads Ground, Ground, Ground, Red
			// rune, Ground, then three Red walls.
			wallObject.Color = ColorEnum.Red;
            //16
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { Y = 2 },     FlashAreaEnum.One);
            //17
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 1, Y = 2 },     FlashAreaEnum.One);
            //18
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 2, Y = 2 }, FlashAreaEnum.One);
            //19
            _objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 3, Y = 2 }, FlashAreaEnum.One);
            //20
			_objectsStorage.AddGameObject(ObjectTypeEnum.DoorRune, 
				new Point { X = 4, Y = 2 }, out objectToCut, FlashAreaEnum.One);
            //21
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //22
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 6, Y = 2 }, FlashAreaEnum.One);
            //23
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 7, Y = 2 }, FlashAreaEnum.One);
            //24
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { Y = 3 }, FlashAreaEnum.One);
            //25
			_objectsStorage.AddGameObject(ObjectTypeEnum.WallWooden, 
				new Point { X = 1, Y = 3 }, out objectToCut, FlashAreaEnum.One);
			// The WallWooden at (1,3) gets a texture but no colour. The two WallWooden objects in
			// this row differ only in texture: Boy here and Girl at (3,3).
			objectToCut.BackgroundTexture = BackgroundTextureEnum.Boy;
            //26
			_objectsStorage.AddGameObject(ObjectTypeEnum.WallBrick, new Point { X = 2, Y = 3 }, out objectToCut, FlashAreaEnum.One);
			// The WallBrick between the two wooden walls, at (2,3), is the only object in row 3
			// that gets a colour. It is Red, like the rune and walls of row 1.
			objectToCut
				.Color = ColorEnum.Red;
            //27
			_objectsStorage.AddGameObject(ObjectTypeEnum.WallWooden, 
				new Point { X = 3, Y = 3 }, out objectToCut, FlashAreaEnum.One);
			// Girl texture for the wooden wall at (3,3). Row 3 keeps a Ground cell at (4,3)
			// between this wall and the Wall0001 run at X = 5 to 7, directly above the post at
			// (4,4).
			objectToCut.BackgroundTexture = BackgroundTextureEnum.Girl;
            //28
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
            //29
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 5, Y = 3 },     FlashAreaEnum.One);
            //30
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 6, Y = 3 }, FlashAreaEnum.One);
            //31
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 7, Y = 3 }, FlashAreaEnum.One);
            //32
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { Y = 4 }, FlashAreaEnum.One);
            //33
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 1, Y = 4 },     FlashAreaEnum.One);
            //34
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 2, Y = 4 },     FlashAreaEnum.One);
            //35
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 3, Y = 4 },     FlashAreaEnum.One);
            //36
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, 
				new Point { X = 4, Y = 4 }, out var postForWingedRings, FlashAreaEnum.One);
			// The post at (4,4), label 36, gets Location Lava. It sits in column X = 4, with
			// Ground at (4,3) above it and Stone at (4,5) below it.
			postForWingedRings.Location = LocationTypeEnum.Lava; 
            //37
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 5, Y = 4 },     FlashAreaEnum.One);
            //38
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 6, Y = 4 },     FlashAreaEnum.One);
            //39
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 7, Y = 4 },     FlashAreaEnum.One);
            //40
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { Y = 5 }, FlashAreaEnum.One);
            //41
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //42
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //43
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //44
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 4, Y = 5 },     FlashAreaEnum.One);
            //45
            _objectsStorage.AddGameObject(ObjectTypeEnum.DoorRune, 
                new Point { X = 5, Y = 5 }, out objectToCut, FlashAreaEnum.One);
            //46
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 6, Y = 5 }, FlashAreaEnum.One);
            //47
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 7, Y = 5 },
				FlashAreaEnum.One);
        }

        /// <summary>
        /// Fills an 8 by 6 board with Lake0001 except for row 4 and one coloured lake. Row 4 is a
        /// full line of eight PostForWingedRings, each set to Forest, and the Lake0001 at (4,2) is
        /// coloured Purple. Each post gets its Location right after its own AddGameObject call, so
        /// a post added without the following line keeps whatever Location AddGameObject gives it,
        /// and the row would no longer be uniform.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_ObstaclesTest(IObjectStorage<PuzzleGameObject> _objectsStorage)
        {
            //0
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point(), FlashAreaEnum.One);
            //1
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1 }, FlashAreaEnum.One);
            //2
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2 }, FlashAreaEnum.One);
            //3
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3 },  FlashAreaEnum.One);
            //4
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4 }, FlashAreaEnum.One);
            //5
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5 }, FlashAreaEnum.One);
            //6
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6 }, FlashAreaEnum.One);
            //7
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7 }, FlashAreaEnum.One);
            //8
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 1 }, FlashAreaEnum.One);
            //9
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 1 },     FlashAreaEnum.One);
            //10
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 1 }, FlashAreaEnum.One);
            //11
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 1 }, out var objectToCut, FlashAreaEnum.One);
            //12
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 1 }, FlashAreaEnum.One);
            //13
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 1 }, FlashAreaEnum.One);
            //14
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 1 }, FlashAreaEnum.One);
            //15
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 1 }, FlashAreaEnum.One);
            //16
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 2 }, FlashAreaEnum.One);
            //17
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 2 }, FlashAreaEnum.One);
            //18
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 2 }, FlashAreaEnum.One);
            //19
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 2 }, FlashAreaEnum.One);
            //20
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, 
				new Point { X = 4, Y = 2 }, out objectToCut, FlashAreaEnum.One);
			// The lake tile at (4,2), index 2 times 8 plus 4 = 20, is the only coloured cell in
			// this layout. The Pockets, _5 and Digging layouts below also colour the lake at (4,2)
			// Purple.
			objectToCut
				.Color = ColorEnum.Purple;
            //21
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //22
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 2 }, FlashAreaEnum.One);
            //23
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 2 }, FlashAreaEnum.One);
            //24
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 3 },     FlashAreaEnum.One);
            //25
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 3 }, FlashAreaEnum.One);
            //26
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 3 }, FlashAreaEnum.One);
            //27
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 3 }, FlashAreaEnum.One);
            //28
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
            //29
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 3 }, FlashAreaEnum.One);
            //30
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 3 }, FlashAreaEnum.One);
            //31
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 3 }, FlashAreaEnum.One);
            //32
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { Y = 4 }, out var postForWingedRings, FlashAreaEnum.One);
			// Row 4 starts here with the post at (0,4), label 32 = 4 times 8 plus 0. Every post in
			// this row gets Forest, so the row is uniform from X = 0 to X = 7.
			postForWingedRings.Location = LocationTypeEnum.Forest;
            //33
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 1, Y = 4 }, out postForWingedRings, FlashAreaEnum.One);
			// Post at (1,4), label 33. The out argument rebinds postForWingedRings, so this Forest
			// goes onto the new post and leaves the one at (0,4) as it was set.
			postForWingedRings.Location = LocationTypeEnum.Forest;
			//34
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 2, Y = 4 }, out postForWingedRings, FlashAreaEnum.One); 
			// Post at (2,4), label 34, with the same Forest preset as its neighbours.
			postForWingedRings.Location = LocationTypeEnum.Forest;
            //35
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 3, Y = 4 }, out postForWingedRings, FlashAreaEnum.One);
			// Post at (3,4), label 35. Changing one post's Location would break the uniform row
			// without touching the others, because each assignment reaches only the object the
			// call just returned.
			postForWingedRings.Location = LocationTypeEnum.Forest;
			//36
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 4, Y = 4 }, out postForWingedRings, FlashAreaEnum.One);
			// Post at (4,4), label 36, in the middle of the row and two rows below the Purple lake
			// at (4,2).
			postForWingedRings.Location = LocationTypeEnum.Forest;
			//37
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 5, Y = 4 }, out postForWingedRings, FlashAreaEnum.One);
			// Post at (5,4), label 37. It is still Forest and still set right after its own call.
			postForWingedRings.Location = LocationTypeEnum.Forest;
			//38
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 6, Y = 4 }, out postForWingedRings, FlashAreaEnum.One); 
			// Post at (6,4), label 38, also Forest.
			postForWingedRings.Location = LocationTypeEnum.Forest;
			//39
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 7, Y = 4 }, out postForWingedRings, FlashAreaEnum.One);
			// Post at (7,4), label 39, the last in the row. Row 5 after it goes back to plain
			// Lake0001 with no presets.
			postForWingedRings.Location = LocationTypeEnum.Forest;
			//40
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 5 }, FlashAreaEnum.One);
            //41
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //42
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //43
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //44
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 5 }, FlashAreaEnum.One);
            //45
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 5 }, FlashAreaEnum.One);
            //46
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 5 },     FlashAreaEnum.One);
            //47
            _objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 5 },     FlashAreaEnum.One);
        }

        /// <summary>
        /// Builds an 8 by 6 board of Lake0001 in which row 1 alternates plain lakes with three
        /// WoodenChestBroken0 objects at X = 1, 3 and 5, coloured Blue, Yellow and Blue. Lakes at
        /// (4,2), (5,4) and (5,5) are coloured Purple, and a single Stone sits in the corner at
        /// (7,5). One PuzzleGameObject variable, declared up front, receives every object that
        /// needs a preset.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_PocketsTest(IObjectStorage<PuzzleGameObject> _objectsStorage)
        {
            // Declared without a value and first assigned by the out argument of the call at
            // (1,0). C# treats an out argument as definitely assigned once the call returns, so
            // every property set below acts on the object placed just before it.
            PuzzleGameObject puzzleGameObject;

            //0
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point(), FlashAreaEnum.One);
            //1
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1 }, out puzzleGameObject, FlashAreaEnum.One);

            //2
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2 }, FlashAreaEnum.One);
            //3
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3 }, FlashAreaEnum.One);
            //4
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4 }, FlashAreaEnum.One);
            //5
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5 }, FlashAreaEnum.One);
            //6
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6 }, FlashAreaEnum.One);
            //7
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7 }, FlashAreaEnum.One);

            //8
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 1 }, FlashAreaEnum.One);
            //9
			_objectsStorage.AddGameObject(ObjectTypeEnum.WoodenChestBroken0, 
				new Point { X = 1, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Chest at (1,1), label 9, coloured Blue. Its neighbours at X = 0 and X = 2 are plain
			// lakes.
			puzzleGameObject.Color = ColorEnum.Blue;
			
			//10
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 1 }, FlashAreaEnum.One);
            //11
			_objectsStorage.AddGameObject(ObjectTypeEnum.WoodenChestBroken0, 
				new Point { X = 3, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Chest at (3,1), label 11, coloured Yellow: the odd one out between two Blue chests.
			puzzleGameObject.Color = ColorEnum.Yellow;
			
			//12
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 1 }, FlashAreaEnum.One);
            //13
			_objectsStorage.AddGameObject(ObjectTypeEnum.WoodenChestBroken0, 
				new Point { X = 5, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);


			// Chest at (5,1), label 13, Blue again. X = 6 and 7 of row 1 stay plain lake, so the
			// chests sit on every other column from 1 to 5.
			puzzleGameObject.Color = ColorEnum.Blue;
            //14
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 1 }, FlashAreaEnum.One);
            //15
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 1 }, FlashAreaEnum.One);

            //16
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 2 }, FlashAreaEnum.One);
            //17
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 2 }, FlashAreaEnum.One);
            //18
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 2 }, FlashAreaEnum.One);
            //19
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 2 }, FlashAreaEnum.One);
            //20
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 2 }, out puzzleGameObject, FlashAreaEnum.One);

			// Purple lake at (4,2), label 20, directly below the plain lake at (4,1) that
			// separates the Yellow chest from the second Blue chest.
			puzzleGameObject.Color = ColorEnum.Purple;
			//21
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //22
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 2 }, FlashAreaEnum.One);
            //23
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 2 }, FlashAreaEnum.One);

            //24
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 3 }, FlashAreaEnum.One);
            //25
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 3 }, FlashAreaEnum.One);
            //26
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 3 }, FlashAreaEnum.One);
            //27
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 3 }, FlashAreaEnum.One);
            //28
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
            //29
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 3 }, FlashAreaEnum.One);
            //30
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 3 }, FlashAreaEnum.One);
            //31
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 3 }, FlashAreaEnum.One);
            //32
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 4 }, FlashAreaEnum.One);
            //33
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 4 }, FlashAreaEnum.One);
            //34
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 4 }, FlashAreaEnum.One);
            //35
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 4 }, FlashAreaEnum.One);
            //36
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 4 }, FlashAreaEnum.One);
            //37
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Purple lake at (5,4), label 37 = 4 times 8 plus 5.
			puzzleGameObject.Color = ColorEnum.Purple;
			//38
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 4 }, FlashAreaEnum.One);
            //39
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 4 }, FlashAreaEnum.One);

            //40
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 5 }, FlashAreaEnum.One);
            //41
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //42
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //43
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //44
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 5 }, FlashAreaEnum.One);
            //45
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 5 }, out puzzleGameObject, FlashAreaEnum.One);

			// Purple lake at (5,5), label 45, right below (5,4), which makes a two-cell Purple
			// column at X = 5. The last cell, (7,5), is then a Stone, the only terrain tile in
			// this layout that is not a lake.
			puzzleGameObject.Color = ColorEnum.Purple;
			//46
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 5 }, FlashAreaEnum.One);
            //47
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 7, Y = 5 },     FlashAreaEnum.One);
        }
        
        /// <summary>
        /// Fills a 7 by 9 board (columns X = 0 to 6, rows Y = 0 to 8), so its 63 cells are labelled
        /// 0 to 62 and each row advances the label by 7, not 8. Every cell is Lake0001 except row
        /// 5, which holds a PostForWingedRings in every column but X = 3. The post at (5,5) and the
        /// lakes at (4,6) and (5,6) are coloured Purple. For example, label 40 is row 5 times 7
        /// plus X = 5.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_EnemiesTest(IObjectStorage<PuzzleGameObject> _objectsStorage)
        {
            //0
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point(), FlashAreaEnum.One);
            //1
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1 }, FlashAreaEnum.One);
            //2
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2 }, FlashAreaEnum.One);
            //3
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3 }, FlashAreaEnum.One);
            //4
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4 }, FlashAreaEnum.One);
            //5
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5 }, FlashAreaEnum.One);
            //6
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6 }, FlashAreaEnum.One);
            //7
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 1 }, FlashAreaEnum.One);
            //8
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 1 }, FlashAreaEnum.One);
            //9
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 1 }, FlashAreaEnum.One);
            //10
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 1 }, FlashAreaEnum.One);
            //11
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 1 }, FlashAreaEnum.One);
            //12
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 1 }, FlashAreaEnum.One);
            //13
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 1 }, FlashAreaEnum.One);
            //14
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 2 }, FlashAreaEnum.One);
            //15
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 2 }, FlashAreaEnum.One);
            //16
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 2 }, FlashAreaEnum.One);
            //17
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 2 }, FlashAreaEnum.One);

            //18
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 2 }, FlashAreaEnum.One);
            //19
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //20
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 2 }, FlashAreaEnum.One);
            //21
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 3 }, FlashAreaEnum.One);
            //22
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 3 }, FlashAreaEnum.One);
            //23
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 3 }, FlashAreaEnum.One);
            //24
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 3 }, FlashAreaEnum.One);
            //25
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
            //26
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 3 }, FlashAreaEnum.One);
            //27
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 3 }, FlashAreaEnum.One);
            //28
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 4 }, FlashAreaEnum.One);
            //29
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 4 }, FlashAreaEnum.One);
            //30
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 4 }, FlashAreaEnum.One);
            //31
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 4 }, FlashAreaEnum.One);
            //32
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 4 }, FlashAreaEnum.One);
            //33
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 4 }, FlashAreaEnum.One);
            //34
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 4 }, FlashAreaEnum.One);
            //35
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { Y = 5 }, FlashAreaEnum.One);
            //36
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //37
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //38
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //39
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 4, Y = 5 }, FlashAreaEnum.One);
            //40
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 5, Y = 5 }, out var runeObject, FlashAreaEnum.One);
			// runeObject holds the PostForWingedRings at (5,5), the only post in row 5 that gets a
			// preset. The other five posts are added through the overload without an out argument
			// and keep whatever AddGameObject gives them.
			runeObject.Color = ColorEnum.Purple;
            //41
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 6, Y = 5 }, FlashAreaEnum.One);
            //42
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 6 }, FlashAreaEnum.One);
            //43
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 6 }, FlashAreaEnum.One);
            //44
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 6 }, FlashAreaEnum.One);
            //45
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 6 }, FlashAreaEnum.One);
            //46
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 6 }, out runeObject, FlashAreaEnum.One);
			// Despite its name, runeObject is rebound here by the out argument to the Lake0001 at
			// (4,6), label 46 = 6 times 7 plus 4, so Purple goes onto this lake tile.
			runeObject.Color = ColorEnum.Purple;
            //47
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 6 }, out runeObject, FlashAreaEnum.One);
			// Lake at (5,6), label 47, directly below the Purple post at (5,5). Column X = 5
			// therefore has Purple at rows 5 and 6, and (4,6) beside it makes a two-cell Purple
			// strip under the posts.
			runeObject.Color = ColorEnum.Purple;
            //48
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 6 }, FlashAreaEnum.One);
            //49
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 7 }, FlashAreaEnum.One);
            //50
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 7 }, FlashAreaEnum.One);
            //51
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 7 }, FlashAreaEnum.One);
            //52
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 7 }, FlashAreaEnum.One);
            //53
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 7 }, FlashAreaEnum.One);
            //54
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 7 }, FlashAreaEnum.One);
            //55
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 7 }, FlashAreaEnum.One);
            //56
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 8 }, FlashAreaEnum.One);
            //57
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 8 }, FlashAreaEnum.One);
            //58
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 8 }, FlashAreaEnum.One);
            //59
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 8 }, FlashAreaEnum.One);
            //60
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 8 }, FlashAreaEnum.One);
            //61
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 8 }, FlashAreaEnum.One);
            //62
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 8 }, FlashAreaEnum.One);
        }

        /// <summary>
        /// Builds another 7 by 9 board, labelled 0 to 62 with seven cells per row. It is mostly
        /// Lake0001, with a WoodenChestBroken0 at (1,0), a PostForWingedRings at (3,1) and a
        /// WoodenBridge_Visible at (3,3), none of which get presets. Lakes at (4,2), (5,4), (5,5),
        /// (4,6) and (5,6) are coloured Purple. The puzzleGameObject variable is declared by the
        /// first out call and rebound by each later one, so each Color line affects only the lake
        /// placed just before it.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_5(IObjectStorage<PuzzleGameObject> _objectsStorage)
        {
            //0
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point(), FlashAreaEnum.One);
            //1
			_objectsStorage.AddGameObject(ObjectTypeEnum.WoodenChestBroken0, 
				new Point { X = 1 }, out var puzzleGameObject, FlashAreaEnum.One);

            //2
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2 }, FlashAreaEnum.One);
            //3
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3 }, FlashAreaEnum.One);
            //4
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4 }, FlashAreaEnum.One);
            //5
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5 }, FlashAreaEnum.One);
            //6
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6 }, FlashAreaEnum.One);
            //7
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 1 }, FlashAreaEnum.One);
            //8
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 1 }, FlashAreaEnum.One);
            //9
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 1 }, FlashAreaEnum.One);
            //10
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, 
				new Point { X = 3, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);
            //11
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 1 }, FlashAreaEnum.One);
            //12
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 1 }, FlashAreaEnum.One);
            //13
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 1 }, FlashAreaEnum.One);
            //14
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 2 }, FlashAreaEnum.One);
            //15
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 2 }, FlashAreaEnum.One);
            //16
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 2 }, FlashAreaEnum.One);
            //17
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 2 }, FlashAreaEnum.One);

            //18
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 2 }, out puzzleGameObject, FlashAreaEnum.One);

			// Purple lake at (4,2). Its label is 18, not 20 as in the 8-wide layouts, because this
			// board is 7 wide: 2 times 7 plus 4.
			puzzleGameObject.Color = ColorEnum.Purple;
			//19
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //20
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 2 }, FlashAreaEnum.One);
            //21
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 3 }, FlashAreaEnum.One);
            //22
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 3 }, FlashAreaEnum.One);
            //23
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 3 }, FlashAreaEnum.One);
            //24
			_objectsStorage.AddGameObject(ObjectTypeEnum.WoodenBridge_Visible, new Point { X = 3, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One);

			//25
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
            //26
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 3 }, FlashAreaEnum.One);
            //27
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 3 }, FlashAreaEnum.One);
            //28
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 4 }, FlashAreaEnum.One);
            //29
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 4 }, FlashAreaEnum.One);
            //30
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 4 }, FlashAreaEnum.One);
            //31
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 4 }, FlashAreaEnum.One);
            //32
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 4 }, FlashAreaEnum.One);
            //33
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Purple lake at (5,4), label 33 = 4 times 7 plus 5.
			puzzleGameObject.Color = ColorEnum.Purple;
			//34
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 4 }, FlashAreaEnum.One);
            //35
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 5 }, FlashAreaEnum.One);
            //36
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //37
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //38
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //39
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 5 }, FlashAreaEnum.One);
            //40
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 5 }, out puzzleGameObject, FlashAreaEnum.One);

			// Purple lake at (5,5), label 40, directly below the one at (5,4).
			puzzleGameObject.Color = ColorEnum.Purple;
			//41
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 5 }, FlashAreaEnum.One);
            //42
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 6 }, FlashAreaEnum.One);
            //43
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 6 }, FlashAreaEnum.One);
            //44
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 6 }, FlashAreaEnum.One);
            //45
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 6 }, FlashAreaEnum.One);
            //46
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 6 }, out puzzleGameObject, FlashAreaEnum.One);

			// Purple lake at (4,6), label 46 = 6 times 7 plus 4.
			puzzleGameObject.Color = ColorEnum.Purple;
			//47
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 6 }, out puzzleGameObject, FlashAreaEnum.One);

			// Purple lake at (5,6), label 47. Column X = 5 now has Purple at rows 4, 5 and 6, and
			// (4,6) beside it adds a second Purple cell on row 6.
			puzzleGameObject.Color = ColorEnum.Purple;
			//48
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 6 }, FlashAreaEnum.One);
            //49
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 7 }, FlashAreaEnum.One);
            //50
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 7 }, FlashAreaEnum.One);
            //51
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 7 }, FlashAreaEnum.One);
            //52
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 7 }, FlashAreaEnum.One);
            //53
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 7 }, FlashAreaEnum.One);
            //54
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 7 }, FlashAreaEnum.One);
            //55
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 7 }, FlashAreaEnum.One);
            //56
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 8 }, FlashAreaEnum.One);
            //57
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 8 }, FlashAreaEnum.One);
            //58
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 8 }, FlashAreaEnum.One);
            //59
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 8 }, FlashAreaEnum.One);
            //60
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 8 }, FlashAreaEnum.One);
            //61
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 8 }, FlashAreaEnum.One);
            //62
			_objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 8 }, FlashAreaEnum.One);
        }

        /// <summary>
        /// Rebuilds the RunicDoor layout on an 8 by 6 board with only row 1 changed. That row holds
        /// three ThreePartsBreakableWoodenChestTemplate objects at (3,1), (5,1) and (6,1), all with
        /// the ThreePartsBreakableBarrel texture and coloured Red, Green and Blue, and a Green
        /// Wall0000 at (7,1). The second and third barrels get KickCounter 2 and 3; the first gets
        /// none here. The local woodenBarrel is bound by the Stone call at X = 1 and used nowhere
        /// after that.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_ThreePartsBreakableTest(IObjectStorage<PuzzleGameObject> _objectsStorage)
        {
            //0
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point(), FlashAreaEnum.One);
            //1
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 1 }, out var woodenBarrel, FlashAreaEnum.One);
			//2
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 2 }, FlashAreaEnum.One);
            //3
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 3 }, FlashAreaEnum.One);
            //4
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 4 }, FlashAreaEnum.One);
            //5
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 5 }, FlashAreaEnum.One);
            //6
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 6 }, FlashAreaEnum.One);
            //7
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 7 }, FlashAreaEnum.One);
            //8
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { Y = 1 }, FlashAreaEnum.One);
            //9
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 1, Y = 1 }, FlashAreaEnum.One);
            //10
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 2, Y = 1 }, FlashAreaEnum.One);
            //11
			_objectsStorage.AddGameObject(ObjectTypeEnum.ThreePartsBreakableWoodenChestTemplate, new Point { X = 3, Y = 1 }, out var puzzleGameObject, FlashAreaEnum.One);

			// First barrel, at (3,1), the cell where RunicDoor has its Red rune. It gets the
			// barrel texture here and Red on the next line, but no KickCounter.
			puzzleGameObject
				.BackgroundTexture = BackgroundTextureEnum.ThreePartsBreakableBarrel;
			// Red keeps this cell the same colour as the rune it replaces in the RunicDoor layout.
			puzzleGameObject.Color = ColorEnum.Red;
			//12
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 4, Y = 1 }, FlashAreaEnum.One);
            //13
			_objectsStorage.AddGameObject(
				ObjectTypeEnum.ThreePartsBreakableWoodenChestTemplate, 
				new Point { X = 5, Y = 1 }, 
				out puzzleGameObject, 
				FlashAreaEnum.One
			);
			// Second barrel, at (5,1), label 13, coloured Green: the same colour as the Wall0000
			// that closes the row at (7,1).
			puzzleGameObject.Color = ColorEnum.Green;
			// Same barrel texture as the other two, so only colour and KickCounter set the three
			// barrels apart.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.ThreePartsBreakableBarrel;
			// KickCounter is 2 here and 3 on the next barrel, so across X = 3, 5 and 6 the presets
			// run none, 2, 3.
			puzzleGameObject
				.KickCounter = 2;
            //14
			_objectsStorage.AddGameObject(ObjectTypeEnum.ThreePartsBreakableWoodenChestTemplate, new Point { X = 6, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Third barrel, at (6,1), label 14, coloured Blue.
			puzzleGameObject.Color = ColorEnum.Blue;
			// KickCounter 3, one more than on the Green barrel at (5,1).
			puzzleGameObject
				.KickCounter = 3;
			// The texture is set last on this barrel, but like the other two it still ends up with
			// ThreePartsBreakableBarrel.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.ThreePartsBreakableBarrel;
			//15
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0000, new Point { X = 7, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// The Wall0000 at (7,1) is Green where the RunicDoor layout has a Red wall. Apart from
			// the Red WallBrick at (2,3), it is the only wall in this layout with a colour.
			puzzleGameObject.Color = ColorEnum.Green;
			//16
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { Y = 2 }, FlashAreaEnum.One);
            //17
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 1, Y = 2 }, FlashAreaEnum.One);
            //18
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 2, Y = 2 }, FlashAreaEnum.One);
            //19
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 3, Y = 2 }, FlashAreaEnum.One);
            //20
			_objectsStorage.AddGameObject(ObjectTypeEnum.DoorRune, new Point { X = 4, Y = 2 }, out puzzleGameObject, FlashAreaEnum.One);

			//21
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //22
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 6, Y = 2 }, FlashAreaEnum.One);
            //23
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 7, Y = 2 }, FlashAreaEnum.One);
            //24
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { Y = 3 }, FlashAreaEnum.One);
            //25
			_objectsStorage.AddGameObject(ObjectTypeEnum.WallWooden, new Point { X = 1, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One);
			// From here to (4,3), row 3 matches RunicDoor, starting with the wooden wall at (1,3)
			// with the Boy texture.
			puzzleGameObject
				.BackgroundTexture = BackgroundTextureEnum.Boy;
			//26
			_objectsStorage.AddGameObject(ObjectTypeEnum.WallBrick, new Point { X = 2, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One);
			// Red WallBrick at (2,3), label 26, between the two wooden walls.
			puzzleGameObject
				.Color = ColorEnum.Red;
            //27
			_objectsStorage.AddGameObject(ObjectTypeEnum.WallWooden, new Point { X = 3, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One);
			// Wooden wall with the Girl texture at (3,3), label 27. Ground follows at (4,3), above
			// the post.
			puzzleGameObject
				.BackgroundTexture = BackgroundTextureEnum.Girl;
			//28
			_objectsStorage.AddGameObject(ObjectTypeEnum.Ground, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
            //29
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 5, Y = 3 }, FlashAreaEnum.One);
            //30
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 6, Y = 3 }, FlashAreaEnum.One);
            //31
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 7, Y = 3 }, FlashAreaEnum.One);
            //32
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { Y = 4 }, FlashAreaEnum.One);
            //33
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 1, Y = 4 }, FlashAreaEnum.One);
            //34
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 2, Y = 4 }, FlashAreaEnum.One);
            //35
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 3, Y = 4 }, FlashAreaEnum.One);
            //36
			_objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 4, Y = 4 }, out var postForWingedRings, FlashAreaEnum.One);
			// Lava post at (4,4), as in RunicDoor. The postForWingedRings variable is declared by
			// this call and serves only this assignment.
			postForWingedRings.Location = LocationTypeEnum.Lava; 
            //37
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 5, Y = 4 }, FlashAreaEnum.One);
            //38
			_objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 6, Y = 4 }, FlashAreaEnum.One);
            //39
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 7, Y = 4 }, FlashAreaEnum.One);
            //40
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { Y = 5 }, FlashAreaEnum.One);
            //41
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //42
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //43
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //44
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 4, Y = 5 }, FlashAreaEnum.One);
            //45
			_objectsStorage.AddGameObject(ObjectTypeEnum.DoorRune, new Point { X = 5, Y = 5 }, out puzzleGameObject, FlashAreaEnum.One);
            //46
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 6, Y = 5 }, FlashAreaEnum.One);
            //47
			_objectsStorage.AddGameObject(ObjectTypeEnum.Stone, new Point { X = 7, Y = 5 }, FlashAreaEnum.One);
        }
        /// <summary>
        /// Places two full rows of DiggingObject on an 8 by 6 board, at Y = 1 and Y = 4, each block
        /// with the Digging_1 texture. Every other cell is Lake0001, and the lake at (4,2) is
        /// coloured Purple. No KickCounter is set here, unlike the Slime layout, so these blocks
        /// keep whatever value AddGameObject gives them. From this method on the parameter is named
        /// objectsStorage instead of _objectsStorage, with the same interface type.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_Digging(IObjectStorage<PuzzleGameObject> objectsStorage)
        {
            //0
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point(), FlashAreaEnum.One);
            //1
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1 }, out var puzzleGameObject, FlashAreaEnum.One);
			//2
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2 }, FlashAreaEnum.One);
            //3
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3 }, FlashAreaEnum.One);
            //4
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4 }, FlashAreaEnum.One);
            //5
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5 }, FlashAreaEnum.One);
            //6
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6 }, FlashAreaEnum.One);
            //7
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7 }, FlashAreaEnum.One);
            //8
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Row 1 of diggable blocks starts at (0,1), label 8. Each of the eight blocks gets
			// Digging_1 right after its own call, so dropping one assignment leaves only that
			// block with the texture AddGameObject gave it.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//9
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 1, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (1,1), label 9. puzzleGameObject was just rebound by the out argument, so
			// Digging_1 reaches this block and not the previous one.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//10
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 2, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (2,1), label 10, with the same texture.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//11
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 3, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (3,1), label 11.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//12
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 4, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (4,1), label 12, directly above the Purple lake at (4,2).
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//13
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 5, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (5,1), label 13.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//14
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 6, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (6,1), label 14.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//15
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 7, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (7,1), label 15, which completes the first digging row across all eight
			// columns.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//16
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 2 }, FlashAreaEnum.One);
            //17
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 2 }, FlashAreaEnum.One);
            //18
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 2 }, FlashAreaEnum.One);
            //19
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 2 }, FlashAreaEnum.One);
            //20
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 2 }, out puzzleGameObject, FlashAreaEnum.One);

			// Purple lake at (4,2), label 20, between the two digging rows and the only coloured
			// cell in this layout.
			puzzleGameObject.Color = ColorEnum.Purple;
			//21
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //22
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 2 }, FlashAreaEnum.One);
            //23
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 2 }, FlashAreaEnum.One);

            //24
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 3 }, FlashAreaEnum.One);
            //25
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 3 }, FlashAreaEnum.One);
            //26
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 3 }, FlashAreaEnum.One);
			//27
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One); 
			//28
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
            //29
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 3 }, FlashAreaEnum.One);
            //30
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 3 }, FlashAreaEnum.One);
            //31
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 3 }, FlashAreaEnum.One);
            //32
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// The second digging row starts at (0,4), label 32, three rows below the first. Row 2,
			// with its Purple lake, and row 3, all plain lakes, lie between them.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//33
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 1, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (1,4), label 33, with Digging_1 like every block in this row.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//34
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 2, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (2,4), label 34.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//35
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 3, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (3,4), label 35.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//36
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 4, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (4,4), label 36, in the same column as the Purple lake two rows up.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//37
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 5, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (5,4), label 37.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//38
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 6, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (6,4), label 38.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//39
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 7, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (7,4), label 39, the last in the row. Row 5 below is plain Lake0001 again.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			//40
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 5 }, FlashAreaEnum.One);
            //41
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //42
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //43
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //44
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 5 }, FlashAreaEnum.One);
            //45
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 5 }, out puzzleGameObject, FlashAreaEnum.One);
            //46
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 5 }, FlashAreaEnum.One);
            //47
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 5 }, FlashAreaEnum.One);
        }
        
        /// <summary>
        /// Fills an 8 by 6 board with Lake0001 except for a 3 by 3 block in the lower right,
        /// columns X = 5 to 7 and rows Y = 3 to 5. Eight of the nine block cells are DiggingObject
        /// with Digging_1 and KickCounter 3. The centre cell, (6,4), is
        /// DiggingObject_WithSlimeForDies with KickCounter 1 and no texture set. The block's cells
        /// carry labels 29 to 31, 37 to 39 and 45 to 47, because each row starts 8 labels after the
        /// one above.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_Slime(IObjectStorage<PuzzleGameObject> objectsStorage)
        {
            //0
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point(), FlashAreaEnum.One);
            //1
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1 }, FlashAreaEnum.One);
            //2
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2 }, FlashAreaEnum.One);
            //3
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3 }, FlashAreaEnum.One);
            //4
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4 }, FlashAreaEnum.One);
            //5
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5 }, FlashAreaEnum.One);
            //6
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6 }, FlashAreaEnum.One);
            //7
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7 }, FlashAreaEnum.One);
            //8
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 1 }, FlashAreaEnum.One);
            //9
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 1 }, FlashAreaEnum.One);
            //10
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 1 }, FlashAreaEnum.One);
            //11
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 1 }, FlashAreaEnum.One);
            //12
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 1 }, FlashAreaEnum.One);
            //13
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 1 }, FlashAreaEnum.One);
            //14
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 1 }, FlashAreaEnum.One);
            //15
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 1 }, FlashAreaEnum.One);
            //16
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 2 }, FlashAreaEnum.One);
            //17
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 2 }, FlashAreaEnum.One);
            //18
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 2 }, FlashAreaEnum.One);
            //19
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 2 }, FlashAreaEnum.One);
            //20
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 2 }, FlashAreaEnum.One);
            //21
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //22
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 2 }, FlashAreaEnum.One);
            //23
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 2 }, FlashAreaEnum.One);
            //24
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 3 }, FlashAreaEnum.One);
            //25
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 3 }, FlashAreaEnum.One);
            //26
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 3 }, FlashAreaEnum.One);
            //27
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 3 }, FlashAreaEnum.One);
            //28
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
			//29
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 5, Y = 3 }, out var puzzleGameObject, FlashAreaEnum.One);

			// Top-left cell of the block, (5,3), label 29 = 3 times 8 plus 5. This out call
			// declares puzzleGameObject, which every later block cell reuses.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3 is set on every plain block cell; only the centre cell at (6,4) gets a
			// different value.
			puzzleGameObject
				.KickCounter = 3;
			//30
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 6, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (6,3), label 30, directly above the centre cell.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3, set right after the texture on the same object.
			puzzleGameObject
				.KickCounter = 3;
			//31
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 7, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (7,3), label 31, the top-right corner of the block.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3, which completes the top row of the block.
			puzzleGameObject
				.KickCounter = 3;
            //32
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 4 }, FlashAreaEnum.One);
            //33
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 4 }, FlashAreaEnum.One);
            //34
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 4 }, FlashAreaEnum.One);
            //35
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 4 }, FlashAreaEnum.One);
            //36
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 4 }, FlashAreaEnum.One);
			//37
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 5, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (5,4), label 37, to the left of the centre cell.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3, like the other plain block cells.
			puzzleGameObject
				.KickCounter = 3;
			//38
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject_WithSlimeForDies, new Point { X = 6, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// The centre cell gets KickCounter 1, a third of the 3 on its neighbours. No
			// BackgroundTexture is assigned here, so it keeps whatever texture AddGameObject gives
			// it.
			puzzleGameObject.KickCounter = 1;
			//39
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 7, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (7,4), label 39, to the right of the centre cell.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3, matching the rest of the ring around the centre.
			puzzleGameObject
				.KickCounter = 3;
            //40
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 5 }, FlashAreaEnum.One);
            //41
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //42
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //43
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //44
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 5 }, FlashAreaEnum.One);
			//45
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 5, Y = 5}, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (5,5), label 45, the bottom-left corner of the block.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3.
			puzzleGameObject
				.KickCounter = 3;
			//46
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 6, Y = 5 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (6,5), label 46, directly below the centre cell.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3.
			puzzleGameObject
				.KickCounter = 3;
			//47
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, new Point { X = 7, Y = 5 }, out puzzleGameObject, FlashAreaEnum.One);

			// Block at (7,5), label 47, the last cell of the board.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3. With this line all eight plain cells around the centre share the same
			// preset.
			puzzleGameObject
				.KickCounter = 3;
        }

        /// <summary>
        /// Builds an 8 by 6 board of Wall0001, Lake0001, diggable blocks and posts. Every
        /// PostForWingedRings gets Location Underground: those at (0,0), (7,0), (2,1) and (5,1),
        /// and those along row 5 at X = 5 to 7. A Green WoodenChestBroken sits at (2,2). On row 3,
        /// X = 5 to 7 repeats the Slime layout's Digging_1 blocks with KickCounter 3, but row 4 in
        /// those columns is Wall0001 and row 5 holds posts.
        /// </summary>
        public static void FillGridByObjectsByCustomWay_LQTWO_194(IObjectStorage<PuzzleGameObject> objectsStorage)
        {
            //0
			objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point(), out var puzzleGameObject, FlashAreaEnum.One);

			// Post at the top-left corner, (0,0). This first out call declares puzzleGameObject,
			// which every later preset in the method reuses.
			puzzleGameObject.Location = LocationTypeEnum.Underground;
			//1
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 1 }, FlashAreaEnum.One);
            //2
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 2 }, FlashAreaEnum.One);
            //3
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3 }, FlashAreaEnum.One);
            //4
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 4 }, FlashAreaEnum.One);
            //5
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 5 }, FlashAreaEnum.One);
            //6
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 6 }, FlashAreaEnum.One);
            //7
			objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 7 }, out puzzleGameObject, FlashAreaEnum.One);

			// Post at the other end of row 0, (7,0), label 7, also Underground. Between the two
			// posts only (3,0) is a lake; the rest of the row is Wall0001.
			puzzleGameObject.Location = LocationTypeEnum.Underground;
			//8
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { Y = 1 }, FlashAreaEnum.One);
            //9
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 1, Y = 1 }, FlashAreaEnum.One);
            //10
			objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 2, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Post at (2,1), label 10, Underground, with Wall0001 on both sides of it.
			puzzleGameObject.Location = LocationTypeEnum.Underground;
            //11
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 3, Y = 1 }, FlashAreaEnum.One);
			//12
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 4, Y = 1 }, FlashAreaEnum.One);
            //13
			objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 5, Y = 1 }, out puzzleGameObject, FlashAreaEnum.One);

			// Post at (5,1), label 13, Underground. Row 1 then ends with two lakes at X = 6 and 7.
			puzzleGameObject.Location = LocationTypeEnum.Underground;
			//14
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 6, Y = 1 }, FlashAreaEnum.One);
            //15
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 1 }, FlashAreaEnum.One);
            //16
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 2 }, FlashAreaEnum.One);
            //17
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 1, Y = 2 }, FlashAreaEnum.One);
			//18
			objectsStorage.AddGameObject(ObjectTypeEnum.WoodenChestBroken, new Point { X = 2, Y = 2 }, out puzzleGameObject, FlashAreaEnum.One);

			// WoodenChestBroken at (2,2), label 18, coloured Green. This is a different type from
			// the WoodenChestBroken0 used in Pockets and _5, and it sits directly below the post
			// at (2,1).
			puzzleGameObject.Color = ColorEnum.Green;
            //19
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 2 }, FlashAreaEnum.One);
            //20
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 4, Y = 2 }, FlashAreaEnum.One);
            //21
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 5, Y = 2 }, FlashAreaEnum.One);
            //22
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 6, Y = 2 }, FlashAreaEnum.One);
            //23
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 7, Y = 2 }, FlashAreaEnum.One);
            //24
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { Y = 3 }, FlashAreaEnum.One);
            //25
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 1, Y = 3 }, FlashAreaEnum.One);
            //26
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 2, Y = 3 }, FlashAreaEnum.One);
            //27
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 3, Y = 3 }, FlashAreaEnum.One);
            //28
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 3 }, FlashAreaEnum.One);
			//29
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, 
				new Point { X = 5, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One);
			
			// Digging block at (5,3), label 29, with the same texture and count as the matching
			// cell of the Slime layout.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3.
			puzzleGameObject
				.KickCounter = 3;
			//30
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, 
				new Point { X = 6, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One);
			
			// Digging block at (6,3), label 30.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3.
			puzzleGameObject
				.KickCounter = 3;
			//31
			objectsStorage.AddGameObject(ObjectTypeEnum.DiggingObject, 
				new Point { X = 7, Y = 3 }, out puzzleGameObject, FlashAreaEnum.One);
			
			// Digging block at (7,3), label 31, the end of the three-block run on row 3.
			puzzleGameObject.BackgroundTexture = BackgroundTextureEnum.Digging_1;
			// KickCounter 3.
			puzzleGameObject
				.KickCounter = 3;
            //32
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 4 }, FlashAreaEnum.One);
            //33
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 4 }, FlashAreaEnum.One);
            //34
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 4 }, FlashAreaEnum.One);
            //35
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 4 }, FlashAreaEnum.One);
			// Cells 36 to 39, row 4: a lake at (4,4) followed by three Wall0001 at X = 5 to 7,
			// which separate the digging blocks above from the posts below.
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 4 }, FlashAreaEnum.One);
			// These walls are added through the out overload, but no property is set afterwards,
			// so each keeps whatever AddGameObject gives it.
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 5, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);
			// Wall0001 at (6,4), label 38, directly below the digging block at (6,3).
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 6, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);
			// Wall0001 at (7,4), label 39, the last cell of row 4.
			objectsStorage.AddGameObject(ObjectTypeEnum.Wall0001, new Point { X = 7, Y = 4 }, out puzzleGameObject, FlashAreaEnum.One);
			//40
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { Y = 5 }, FlashAreaEnum.One);
            //41
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 1, Y = 5 }, FlashAreaEnum.One);
            //42
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 2, Y = 5 }, FlashAreaEnum.One);
            //43
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 3, Y = 5 }, FlashAreaEnum.One);
            //44
			objectsStorage.AddGameObject(ObjectTypeEnum.Lake0001, new Point { X = 4, Y = 5 }, FlashAreaEnum.One);
			//45
			objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 5, Y = 5 }, out puzzleGameObject, FlashAreaEnum.One);
			// Post at (5,5), label 45, Underground, under the wall at (5,4).
			puzzleGameObject.Location = LocationTypeEnum.Underground;
			//46
			objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 6, Y = 5 }, out puzzleGameObject, FlashAreaEnum.One);
			// Post at (6,5), label 46, Underground.
			puzzleGameObject.Location = LocationTypeEnum.Underground;
			//47
			objectsStorage.AddGameObject(ObjectTypeEnum.PostForWingedRings, new Point { X = 7, Y = 5 }, out puzzleGameObject, FlashAreaEnum.One);
			// Post at (7,5), label 47, the last cell of the board. Like every post in this method
			// it is set to Underground.
			puzzleGameObject.Location = LocationTypeEnum.Underground;
		}
    }
}
