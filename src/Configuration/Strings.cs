/*
 * Builds and serves Unity resource paths for prefabs, textures, meshes, materials and sounds.
 * InitResources must run before any getter: it creates the lookup dictionaries, fills the prefab
 * tables from literal entries and from enum arrays supplied by Helper, sets the single-path
 * fields, and builds the texture tables last through InitTexturesDictionary. Most paths are made
 * by joining a fixed folder with enum names, lowercased color names and a running index, so
 * renaming an enum member or an asset changes the path without any compile error. The texture
 * getters read these tables and throw UnityException for an absent key, while the sound getter
 * builds its path on demand.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Assets.Scripts.Configuration.PredefinedCollections;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Configuration
{
	/// <summary>
	/// Handles game's programmatic string references.
	/// </summary>
	public static class Strings
	{
		/// <summary>
		///     The URI resource back ground scroller
		/// </summary>
		internal const string UriResourceBackGroundScroller = "Prefabs/Backscroller/backscroller";

		/// <summary>
		/// Number of numbered URIs made for each location and relief pair in UriResourceLocation;
		/// GenerateUris uses it as the array length, so with 4 each entry ends in 1 through 4.
		/// </summary>
		public const int CapacityLocationPack = 4;

		/// <summary>
		///     The common base
		/// </summary>
		private const string CommonBase = "Prefabs/Locations/";

		/// <summary>
		/// Texture paths keyed by TextureIdentifier, built with several constructor shapes: object
		/// type with color, with location, with subtype and index, or with subtype, index and
		/// color. A lookup must use the same shape and values that the matching Init method used
		/// for its Add.
		/// </summary>
		private static Dictionary<TextureIdentifier, string> ResourceTextures;

		/// <summary>
		/// Equipment texture paths keyed by role, gradation, slot and gear type, filled only by
		/// InitMainRoleEquipmentTextures.
		/// </summary>
		private static Dictionary<EquipmentIdentifierStruct, string> ResourceEquipmentTextures;

		/// <summary>
		/// Mesh paths for the same keys as ResourceEquipmentTextures. The two tables are filled in
		/// the same loop, so a key present in one is present in the other.
		/// </summary>
		private static Dictionary<EquipmentIdentifierStruct, string> ResourceEquipmentMeshes;

		/// <summary>
		///     The URI resource dictionary (location)
		/// </summary>
		internal static IDictionary<ObjectTypeEnum, string> UriResourceDictionaryMainObjects;

		/// <summary>
		///     The URI resource dictionary persons
		/// </summary>
		internal static IDictionary<PlayerRoleEnum, string> UriResourceDictionaryAnimatedObjects;

		/// <summary>
		///     The URI resource dictionary (relieves)
		/// </summary>
		internal static IDictionary<ReliefObjectTypeEnum, string> UriResourceDictionaryReliefObjects;

		/// <summary>
		/// The URI resource location
		/// </summary>
		internal static IDictionary<LocationIdentifier, string[]>
			UriResourceLocation;

		/// <summary>
		/// The URI resource line
		/// </summary>
		internal static string UriResourceLine;

		/// <summary>
		/// The URI resource collapse
		/// </summary>
		internal static string UriResourceCollapse;

		/// <summary>
		/// The URI resource mix fill bar
		/// </summary>
		internal static string UriResourceMixFillBar;

		// Obstacle Space materials
		internal static string UriResourceMaterialBorder0000;
		/// <summary>
		/// Each border material field stays null until InitResources assigns it.
		/// </summary>
		internal static string UriResourceMaterialBorder1000;
		internal static string UriResourceMaterialBorder0100;
		internal static string UriResourceMaterialBorder0010;
		internal static string UriResourceMaterialBorder0001;

		#region URI String Constants Initializations

		/// <summary>
		///     Inits the resources.
		/// </summary>
		public static void InitResources()
		{
			// These three tables are rebuilt on every call, which is why InitTexturesDictionary
			// must run after them; a repeated call therefore starts from empty tables instead of
			// failing on duplicate keys.
			ResourceTextures = new Dictionary<TextureIdentifier, string>();
			ResourceEquipmentTextures = new Dictionary<EquipmentIdentifierStruct, string>();
			ResourceEquipmentMeshes = new Dictionary<EquipmentIdentifierStruct, string>();

			// Fills UriResourceLocation with every valid location and relief combination before
			// any prefab table is built; it does not depend on the other dictionaries.
			InitLocationsActionArea();

			// Init Relief Objects Strings
			UriResourceDictionaryReliefObjects = new Dictionary<ReliefObjectTypeEnum, string>
			{
				{ReliefObjectTypeEnum.Tree, "Prefabs/Backscroller/tree"}
			};

			// Builds the animated-person table in its own method because part of it comes from a
			// Helper enum array and part from two fixed hero entries.
			InitDictionaryForAnimatedPersons();

			// Literal prefab table for main objects. It is a Dictionary collection initializer,
			// which calls Add per entry, so listing the same enum key twice throws
			// ArgumentException at this point and stops InitResources.
			UriResourceDictionaryMainObjects =
				new Dictionary<ObjectTypeEnum, string>
				{
					{ObjectTypeEnum.RunicDoor, "Prefabs/PuzzleArea/RunicDoor/AP_RunicDoor"},
					{ObjectTypeEnum.RunicKey, "Prefabs/PuzzleArea/RunicDoor/Key"},
					{ObjectTypeEnum.Prison, "Prefabs/PuzzleArea/Prison/Prison"},
					{ObjectTypeEnum.PrisonBackground, "Prefabs/PuzzleArea/Prison/PrisonBackground"},
					{ObjectTypeEnum.PowerUpHealthPotion, "Prefabs/PuzzleArea/Fake/HealthPotion"},
					{ObjectTypeEnum.PowerUpSoftCurrency, "Prefabs/PuzzleArea/Fake/SoftCurrency"},
					{ObjectTypeEnum.PowerUpHardCurrency, "Prefabs/PuzzleArea/Fake/HardCurrency"},
					{ObjectTypeEnum.HumanoidIced, "Prefabs/PuzzleArea/IceHumanoid"},
					{ObjectTypeEnum.Humanoid, "Prefabs/PuzzleArea/Dropping"},
					{ObjectTypeEnum.ObstacleSpaceTextured, "Prefabs/PuzzleArea/Obstacles/ObstacleSpaceTextured"},
					{ObjectTypeEnum.ObstacleSpaceEmpty, "Prefabs/PuzzleArea/Obstacles/ObstacleSpaceEmpty"},
					{ObjectTypeEnum.ObstacleDigging, "Prefabs/PuzzleArea/Digging/Digging"},
					{ObjectTypeEnum.ObstacleSpaceBordered, "Prefabs/PuzzleArea/Obstacles/ObstacleSpaceBordered"},
					{ObjectTypeEnum.MixFill, "Prefabs/Fake/SlimeClassic"},
					{ObjectTypeEnum.MixFillFake, "Animation/Slime/Slime"},
					{
						ObjectTypeEnum.ObstacleThreePartsBreakable,
						"Prefabs/PuzzleArea/Obstacles/ObstacleThreePartsBreakable"
					},
					{ObjectTypeEnum.ObstacleSpaceWithPocket, "Prefabs/PuzzleArea/Obstacles/ObstaclePocket"},
					{ObjectTypeEnum.ObstaclePocketAdded, "Prefabs/PuzzleArea/Obstacles/ObstaclePocketAdded"},
					{ObjectTypeEnum.RunicChestFake, "Prefabs/PuzzleArea/Fake/ObstacleRunicChest"},
					{ObjectTypeEnum.RunicChestRune, "Prefabs/PuzzleArea/Fake/RuneForRunicChest"},
					{
						ObjectTypeEnum.ArmageddonObstacle,
						"Prefabs/PuzzleArea/Collect_1_Match/Collect_1_Match"
					},
					{ObjectTypeEnum.Collect2WoWMale, "Prefabs/PuzzleArea/CollectMatch/Collect2WoW1"},
					{ObjectTypeEnum.Collect2WoWFemale, "Prefabs/PuzzleArea/CollectMatch/Collect2WoW2"},
					{ObjectTypeEnum.Collect2WoWSlime, "Prefabs/PuzzleArea/CollectMatch/Collect2WoW3"},
					{ObjectTypeEnum.ScoreText, "Prefabs/PuzzleArea/ScoreText"},
					{ObjectTypeEnum.LabelText, "Prefabs/PuzzleArea/LabelText"},
					{ObjectTypeEnum.BossFake, "Prefabs/Fake/Boss"},
					{ObjectTypeEnum.BossBackground, "Prefabs/Fake/BossBack"},
					{ObjectTypeEnum.Rocket, "Prefabs/PuzzleArea/Spells/Rocket"},
					{ObjectTypeEnum.Bomb, "Prefabs/PuzzleArea/Spells/Bomb"},
					{ObjectTypeEnum.Prism, "Prefabs/PuzzleArea/Spells/Prism"},
					{ObjectTypeEnum.PreciseShot, "Prefabs/PuzzleArea/Spells/PreciseShot"},
					{ObjectTypeEnum.ExplosiveArrow, "Prefabs/PuzzleArea/Spells/ExplosiveArrow"},
					{ObjectTypeEnum.VolleyShot, "Prefabs/PuzzleArea/Spells/VolleyShot"},
					{ObjectTypeEnum.DetonatorAddition, "Prefabs/Detonators/Detonator"},
					{ObjectTypeEnum.ParticleAddition, "Prefabs/Particles/Particle"},
					{ObjectTypeEnum.MagicStrike, "Prefabs/Fake/MagicStrike"},
					{ObjectTypeEnum.FireTrail, "Prefabs/Fake/FireTrail"},
					{ObjectTypeEnum.Vanish, "Prefabs/Fake/Vanish"},
					{ObjectTypeEnum.VirusHit, "Prefabs/CartoonFX/CFXM_Virus"},
					{ObjectTypeEnum.NotHit, "Prefabs/CartoonFX/CFXM_Explosion"},
					
					{ObjectTypeEnum.FireBallOrange, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/CFXM3_Fireball_A"},
					{ObjectTypeEnum.FireBallOrangeBlue, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/Color Variants/CFXM3_Fireball_A (Blue)"},
					{ObjectTypeEnum.FireBallOrangeGreen, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/Color Variants/CFXM3_Fireball_A (Green)"},
					{ObjectTypeEnum.FireBallOrangePurple, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/Color Variants/CFXM3_Fireball_A (PurpleBlue)"},
					{ObjectTypeEnum.FireBallOrangeYellow, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/Color Variants/CFXM3_Fireball_A (Yellow)"},
					
					{ObjectTypeEnum.VortexAir, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Misc/CFXM3_Vortex_Air"},
					{ObjectTypeEnum.VortexAirYellow, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Misc/Color Variants/CFXM3_Vortex_Air (Yellow)"},
					{ObjectTypeEnum.VortexAirBlue, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Misc/Color Variants/CFXM3_Vortex_Air (Blue)"},
					{ObjectTypeEnum.VortexAirRed, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Misc/Color Variants/CFXM3_Vortex_Air (Red)"},
					{ObjectTypeEnum.VortexGround, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Misc/CFXM3_Vortex_Ground"},
					{ObjectTypeEnum.VortexTornado, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Misc/CFXM3_VortexTornado"},
					
					{ObjectTypeEnum.ShieldRaysBlue, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/Color Variants/CFXM3_Shield_Rays (Blue)"},
					{ObjectTypeEnum.ShieldRaysGreen, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/Color Variants/CFXM3_Shield_Rays (Green)"},
					{ObjectTypeEnum.ShieldRaysR, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/CFXM3_Shield_Rays_Intense"},
					
					{ObjectTypeEnum.IceBallOrange, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Ice/Color Variants/CFXM3_IceBall_A (Orange)"},
					{ObjectTypeEnum.IceBalR, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Ice/CFXM3_IceBall_A"},
					
					{ObjectTypeEnum.LightBallR, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/CFXM3_LightBall_A"},
					{ObjectTypeEnum.LightBallRO, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/CFXM3_LightBall_B"},
					
					{ObjectTypeEnum.LightGlow, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/CFXM3_LightGlow_A_Air"},
					{ObjectTypeEnum.LightGlowRO, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/CFXM3_LightGlow_B_Air"},
					{ObjectTypeEnum.LightGlowYellow, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/CFXM3_LightGlow_C_Air"},
					{ObjectTypeEnum.LightGlowPink, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/Color Variants/CFXM3_LightGlow_C_Air (Pink)"},
						
					{ObjectTypeEnum.LightBallBlue, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/Color Variants/CFXM3_LightBall_A (Blue)"},
					{ObjectTypeEnum.LightBallGreen, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/Color Variants/CFXM3_LightBall_A (Green)"},
					

					{ObjectTypeEnum.ResurrectionLight, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/CFXM3_ResurrectionLight_Circle"},
					{ObjectTypeEnum.ResurrectionLightPurple, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/Color Variants/CFXM3_ResurrectionLight_Circle_Purple"},
					
					{ObjectTypeEnum.MagicAura, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Misc/CFXM3_MagicAura_D_Runic"},
					{ObjectTypeEnum.MagicAuraPink, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Misc/Color Variants/CFXM3_MagicAura_A_Pink"},
					
					{ObjectTypeEnum.DarkMagicAura, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Dark/CFXM3_DarkMagicAura_A"},
					{ObjectTypeEnum.DarkMagicAuraBlue, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Dark/Color Variants/CFXM3_DarkMagicAura_A (Blue)"},
					{ObjectTypeEnum.DarkMagicAuraRed, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Dark/Color Variants/CFXM3_DarkMagicAura_A (Red)"},
					
					{ObjectTypeEnum.DarkMagicAuraRunic, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Dark/CFXM3_DarkMagicAura_B_Runic"},
					{ObjectTypeEnum.DarkMagicAuraRunicBlack, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Dark/Color Variants/CFXM3_DarkMagicAura_B_Runic (Black)"},
					{ObjectTypeEnum.DarkMagicAuraRunicBlue, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Dark/Color Variants/CFXM3_DarkMagicAura_B_Runic (Blue)"},
					{ObjectTypeEnum.DarkMagicAuraRunicGreen, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Dark/Color Variants/CFXM3_DarkMagicAura_B_Runic (Green)"},
					
					{ObjectTypeEnum.DarkMagicAuraC, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Magic Dark/CFXM3_DarkMagicAura_C"},
					
					{ObjectTypeEnum.RichFlashSystemParticle, "Prefabs/CartoonFX/RichFlashSystemParticle"},
					
					{ObjectTypeEnum.SoulsEscapeRainbow, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/HeroDeath/CFXM2_SoulsEscape_Rainbow"},
					{ObjectTypeEnum.HeartBroke, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/HeroDeath/CFXM2_BrokenHeart"},
					
					{ObjectTypeEnum.CFXM2_EnemyDeathGhost, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/EnemyDeath/CFXM2_EnemyDeathGhost"},
					{ObjectTypeEnum.EnemySkull, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/EnemyDeath/CFXM2_EnemyDeathSkull"},
					{ObjectTypeEnum.EnemySkullEye, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/EnemyDeath/CFXM2_SkullEyes"},
					{ObjectTypeEnum.EnemySkullEyePurple, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/EnemyDeath/CFXM2_SkullEyes_Purple"},
					{ObjectTypeEnum.EnemySkullRotate, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/EnemyDeath/CFXM2_SkullRotate"},
					{ObjectTypeEnum.EnemySkullRotateGreen, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/EnemyDeath/CFXM2_SkullRotate_Green"},
					
					
					{ObjectTypeEnum.PoisonCloud, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/Explosions/CFXM2_PoisonCloud"},
					{ObjectTypeEnum.EnemySkullGroundGreen, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/Explosions/CFXM2_EnemyDeathSkull_Ground_Green"},
					{ObjectTypeEnum.WWExplosionInnerBlue, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/Explosions/CFXM2_WWExplosion_NoTrail_Blue"},
					{ObjectTypeEnum.WWExplosionInner, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/Explosions/CFXM2_WWExplosion_NoTrail"},
					{ObjectTypeEnum.WWExplosionBlue, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/Explosions/CFXM2_WWExplosion_Blue"},
					{ObjectTypeEnum.WWExplosion, "Prefabs/CartoonFX/CFX2 Prefabs (Mobile)/Explosions/CFXM2_WWExplosion"},
					
					
					{ObjectTypeEnum.HitElectricA, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Electric/CFXM3_Hit_Electric_A_Air"},
					{ObjectTypeEnum.HitFireOrangeA, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/CFXM3_Hit_Fire_A_Air"},
					{ObjectTypeEnum.HitElectricAP, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Electric/Color Variants/CFXM3_Hit_Electric_A_Air (Purple)"},
					{ObjectTypeEnum.HitFireOrangeAG, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/Color Variants/CFXM3_Hit_Fire_A_Air (Green)"},
					{ObjectTypeEnum.HitFireOrangeAY, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/Color Variants/CFXM3_Hit_Fire_A_Air (Yellow)"},
					{ObjectTypeEnum.HitFireOrangeBG, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/Color Variants/CFXM3_Hit_Fire_B_Air (Green)"},
					{ObjectTypeEnum.HitFireOrangeBPB, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/Color Variants/CFXM3_Hit_Fire_B_Air (PurpleBlue)"},
					{ObjectTypeEnum.HitFireOrangeBY, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Fire/Color Variants/CFXM3_Hit_Fire_B_Air (Yellow)"},
					{ObjectTypeEnum.HitMiscBlue, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Misc/Color Variants/CFXM3_Hit_Misc_D (Blue)"},
					{ObjectTypeEnum.HitMiscOrange, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Misc/Color Variants/CFXM3_Hit_Misc_D (Orange)"},
					{ObjectTypeEnum.HitMiscSkull, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Misc/CFXM3_Hit_Misc_E_Skull"},
					{ObjectTypeEnum.HitIceA, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Ice/CFXM3_Hit_Ice_A_Air"},
					{ObjectTypeEnum.HitIceAOrange, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Ice/Color Variants/CFXM3_Hit_Ice_A_Air (Orange)"},
					{ObjectTypeEnum.HitIceAPurple, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Ice/Color Variants/CFXM3_Hit_Ice_A_Air (Purple)"},
					{ObjectTypeEnum.HitIceBAir, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Ice/CFXM3_Hit_Ice_B_Air"},
					{ObjectTypeEnum.HitIceBDarkBlue, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Ice/Color Variants/CFXM3_Hit_Ice_B_Air (DarkBlue)"},
					{ObjectTypeEnum.HitIceBGreen, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Ice/Color Variants/CFXM3_Hit_Ice_B_Air (Green)"},
					{ObjectTypeEnum.HitIceBRed, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Ice/Color Variants/CFXM3_Hit_Ice_B_Air (Red)"},
					{ObjectTypeEnum.HitSmokePuff, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Misc/CFXM3_Hit_SmokePuff"},
					
					
					{ObjectTypeEnum.LightBallBlue2, "Prefabs/CartoonFX/CFX3 Prefabs (Mobile)/Light/Color Variants/CFXM3_Hit_Light_A_Air (Blue)"},
					
					
					
					
					{ObjectTypeEnum.ExplosionParticleSimpleFx, "Prefabs/CartoonFX/RichFlashSystemExplosion"},
					
				};

			// These three calls append to UriResourceDictionaryMainObjects, so they must come
			// after it is assigned above. Any type they return that already has a literal entry
			// makes Add throw.
			InitSelreliaEffectsPrefabs();
			InitPuzzleEnemiesPrefabs();
			InitRunesPrefabs();

			// Single-path fields used outside the dictionaries; until this point they are null.
			UriResourceLine = "Prefabs/Fake/LinePrefab";
			UriResourceCollapse = "Prefabs/Fake/Collapse";
			UriResourceMixFillBar = "Prefabs/Fake/MixFillBarPlane";

			UriResourceMaterialBorder1000 = "Materials/PuzzleArea/Obstacles/border_1000";
			UriResourceMaterialBorder0100 = "Materials/PuzzleArea/Obstacles/border_0100";
			UriResourceMaterialBorder0010 = "Materials/PuzzleArea/Obstacles/border_0010";
			UriResourceMaterialBorder0001 = "Materials/PuzzleArea/Obstacles/border_0001";
			UriResourceMaterialBorder0000 = "Materials/PuzzleArea/Obstacles/Transparent";

			// Runs last because every texture Init method adds to ResourceTextures or the
			// equipment tables created at the top of this method.
			InitTexturesDictionary();
		}

		/// <summary>
		/// Inits the effects prefabs.
		/// </summary>
		private static void InitSelreliaEffectsPrefabs()
		{
			// The prefab file is chosen by position in this array, not by enum name: the first
			// type maps to EAI_Effect_1, the second to EAI_Effect_2, and so on. Reordering the
			// array Helper returns moves each type onto a different prefab.
			ObjectTypeEnum[] selreliaEffectsTypes = Helper.GetSelreliaEffectsTypes();
			string pullsPath = "Prefabs/PuzzleArea/Effects/";

			for (int i = 0; i < selreliaEffectsTypes.Length; i++)
			{
				// i is zero-based while the file numbers start at one, hence i + 1; for i = 2 the
				// path is Prefabs/PuzzleArea/Effects/EAI_Effect_3.
				string typeUri = pullsPath + "EAI_Effect_" + (i + 1);
				UriResourceDictionaryMainObjects.Add(selreliaEffectsTypes[i], typeUri);
			}
		}

		/// <summary>
		/// Inits the runes prefabs.
		/// </summary>
		private static void InitRunesPrefabs()
		{
			// Unlike the effects, rune prefabs are named after the enum member itself, so each
			// file under Prefabs/PuzzleArea/Runes must carry the exact member name.
			ObjectTypeEnum[] runeTypes = Helper.GetRunesTypes();
			for (int i = 0; i < runeTypes.Length; i++)
			{
				// Concatenating an enum with a string calls its ToString, which yields the member
				// name as written, case included.
				UriResourceDictionaryMainObjects.Add(runeTypes[i],
					"Prefabs/PuzzleArea/Runes/" + runeTypes[i]);
			}
		}

		/// <summary>
		/// Inits the puzzle enemies prefabs.
		/// </summary>
		private static void InitPuzzleEnemiesPrefabs()
		{
			// Enemy prefabs follow the same member-name rule as runes; InitPuzzleEnemiesTextures
			// reads the same Helper array, so an enemy type usually needs both a prefab and
			// textures.
			ObjectTypeEnum[] objectTypeEnums = Helper.GetEnemyPuzzleTypes();
			for (int i = 0; i < objectTypeEnums.Length; i++)
			{
				UriResourceDictionaryMainObjects.Add(objectTypeEnums[i],
					"Prefabs/PuzzleArea/Enemies/" + objectTypeEnums[i]);
			}
		}

		/// <summary>
		/// Inits the dictionary for animated persons.
		/// </summary>
		private static void InitDictionaryForAnimatedPersons()
		{
			
			// Created fresh here, so the enemy entries and the two hero entries below together
			// make up the entire table.
			UriResourceDictionaryAnimatedObjects = new Dictionary<PlayerRoleEnum, string>();

			// Each enemy role maps to a prefab named AP_ followed by the role's member name.
			PlayerRoleEnum[] enemyRolesTypes = Helper.GetEnemyRolesTypes();
			for (int i = 0; i < enemyRolesTypes.Length; i++)
			{
				UriResourceDictionaryAnimatedObjects.Add(enemyRolesTypes[i],
					"Prefabs/AnimatedPersons/AP_" + enemyRolesTypes[i]);
			}

			// Hero prefabs use short names rather than the role name. If the Helper enemy array
			// ever contained either hero role, the Add here would throw.
			UriResourceDictionaryAnimatedObjects.Add(PlayerRoleEnum.MainRoleWarrior, "Prefabs/AnimatedPersons/AP_Warrior");
			UriResourceDictionaryAnimatedObjects.Add(PlayerRoleEnum.MainRoleRanger, "Prefabs/AnimatedPersons/AP_Ranger");
		}

		#region UriString Getters

		/// <summary>
		///     Gets the URI strings for a given location.
		/// </summary>
		/// <returns>The URI strings.</returns>
		/// <param name="locationIdentifier">Location Identifier.</param>
		private static string[] GetReliefUriStrings(LocationIdentifier locationIdentifier)
		{
			// Both parts of the identifier feed the path: the location name is used twice, as
			// folder and as file stem, and the relief adds a suffix from Helper.
			LocationTypeEnum location = locationIdentifier.LocationType;
			ReliefObjectTypeEnum reliefObjectType = locationIdentifier.ReliefObjectType;

			string reliefSuffix = Helper.GetReliefSuffix(reliefObjectType);

			string locationString = location.ToString();
			// The prefix is Prefabs/Locations/ + name + / + name + suffix, and GenerateUris
			// appends 1 to CapacityLocationPack; for a location L with suffix S the first entry is
			// Prefabs/Locations/L/LS1 and the last Prefabs/Locations/L/LS4.
			string[] result = GenerateUris(CommonBase + locationString + "/" + locationString + reliefSuffix,
				CapacityLocationPack);

			return result;
		}

		/// <summary>
		///     Inits the locations dictionary
		/// </summary>
		private static void InitLocationsActionArea()
		{
			// The table holds every location crossed with every relief type from these two arrays,
			// so its size is their product; a pair outside them has no entry.
			LocationTypeEnum[] locationTypes = Helper.GetValidLocationsForScroller();
			ReliefObjectTypeEnum[] validReliefsForScroller = Helper.GetValidReliefsForScroller();
			// A new dictionary is made here, so entries from an earlier InitResources call do not
			// remain.
			UriResourceLocation = new Dictionary<LocationIdentifier, string[]>();
			foreach (LocationTypeEnum location in locationTypes)
			{
				foreach (ReliefObjectTypeEnum reliefObjectType in validReliefsForScroller)
				{
					LocationIdentifier locationIdentifier = new LocationIdentifier(location, reliefObjectType);
					string[] reliefUriStrings = GetReliefUriStrings(locationIdentifier);
					// Uses the indexer rather than Add, so if the Helper arrays repeat a value the
					// later pair silently replaces the earlier one instead of throwing.
					UriResourceLocation[locationIdentifier] = reliefUriStrings;
				}
			}
		}

		/// <summary>
		///     Generates the URIS.
		/// </summary>
		/// <returns>The URIS.</returns>
		/// <param name="prefix">Prefix.</param>
		/// <param name="capacity">Capacity.</param>
		private static string[] GenerateUris(string prefix, int capacity)
		{
			// A capacity of zero gives an empty array; a negative capacity makes the array
			// allocation throw.
			string[] result = new string[capacity];
			for (int i = 0; i < capacity; i++)
			{
				// Numbers start at one and use the invariant culture so the digits never depend on
				// the device's locale; for prefix P and capacity 4 the result is P1, P2, P3, P4.
				result[i] = prefix + (i + 1).ToString(CultureInfo.InvariantCulture);
			}
			return result;
		}

		#endregion

		#endregion

		/// <summary>
		/// Inits the textures dictionary.
		/// </summary>
		private static void InitTexturesDictionary()
		{
			// Every method here adds to the shared tables with Add, so two methods producing the
			// same TextureIdentifier would throw; their keys differ by object type, which keeps
			// them apart.
			InitPuzzleEnemiesTextures();
			InitMainRoleEquipmentTextures();
			InitRunicDoorTextures();
			InitIcedHumanoidTextures();
			InitThreePartsBreakableTextures();
			InitDiggingTextures();
			InitObstacleSpaceTexturedTextures();
			InitPowerUpTextures();
			InitPocketTextures();
		}

		/// <summary>
		/// Keys are ObstacleSpaceWithPocket with one color each; the file name is Pocket_ plus the
		/// lowercased color name.
		/// </summary>
		private static void InitPocketTextures()
		{
			// Helper.ColorsDefaultArray defines which colors get a texture; a color missing from
			// it makes the color-based getter throw later.
			ColorEnum[] colors = Helper.ColorsDefaultArray;

			for (int k = 0; k < colors.Length; k++)
			{
				// ToLower here means asset file names must be all lowercase after the underscore,
				// while the key still uses the enum value.
				string uriString = "Textures/PuzzleArea/Pockets/Pocket_" + colors[k]
					.ToString().ToLower();

				ResourceTextures.Add(new TextureIdentifier(ObjectTypeEnum.ObstacleSpaceWithPocket, colors[k]),
					uriString);
			}
		}

		/// <summary>
		/// Builds one texture per power-up type and color; for a type T and a color C the path is
		/// Textures/PuzzleArea/Spells/T_ followed by C in lowercase.
		/// </summary>
		private static void InitPowerUpTextures()
		{
			ColorEnum[] colors = Helper.ColorsDefaultArray;

			ObjectTypeEnum[] powerUpTypes = Helper.GetPowerUpTypes();

			for (int i = 0; i < powerUpTypes.Length; i++)
			{
				// The type name keeps its original case; only the color part is lowercased below.
				string objectName = powerUpTypes[i] + "_";

				string uriCommon = "Textures/PuzzleArea/Spells/" + objectName;

				for (int j = 0; j < colors.Length; j++)
				{
					string uriString = uriCommon + colors[j].ToString().ToLower();

					ResourceTextures.Add(new TextureIdentifier(powerUpTypes[i], colors[j]), uriString);
				}
			}
		}

		/// <summary>
		/// Keys pair ObstacleSpaceTextured with a location, and the path ends with the location's
		/// member name unchanged, so the read side must go through the LocationTypeEnum overload.
		/// </summary>
		private static void InitObstacleSpaceTexturedTextures()
		{
			string uriForSpaceTextured = "Textures/PuzzleArea/Obstacles/ObstacleSpaceTextured_";

			LocationTypeEnum[] locationsDefaultArray = Helper.LocationsDefaultArray;

			for (int k = 0; k < locationsDefaultArray.Length; k++)
			{
				// One entry per location in Helper.LocationsDefaultArray; a location outside that
				// array has no obstacle texture.
				ResourceTextures.Add(new TextureIdentifier(ObjectTypeEnum.ObstacleSpaceTextured, locationsDefaultArray[k]),
					uriForSpaceTextured + locationsDefaultArray[k]);
			}
		}

		/// <summary>
		/// Each iced humanoid subtype and color gets five textures numbered 1 to 5, stored under
		/// keys carrying that number, which GetIcedHumanoidUriStrings later reads back.
		/// </summary>
		private static void InitIcedHumanoidTextures()
		{
			BackgroundTextureEnum[] sybtypesByTexturesForIcedHumanoid = Helper.GetIcedHumanoidSubTypesByTexture();
			ColorEnum[] colors = Helper.ColorsDefaultArray;

			foreach (BackgroundTextureEnum sybtype in sybtypesByTexturesForIcedHumanoid)
			{
				// Subtype names are lowercased and prefixed with npc_, so a subtype S and color C
				// give files npc_s_c_1 through npc_s_c_5.
				string objectName = "npc_" + sybtype.ToString().ToLower();

				foreach (ColorEnum color in colors)
				{
					string uriCommon = objectName + "_" + color.ToString().ToLower() + "_";

					// The bound of 6 yields indexes 1 to 5; GetIcedHumanoidUriStrings reads the
					// same range, so the two must change together.
					for (int j = 1; j < 6; j++)
					{
						string uriString = "Textures/PuzzleArea/IcedHumanoid/" + uriCommon + j;

						ResourceTextures.Add(new TextureIdentifier(ObjectTypeEnum.HumanoidIced, sybtype, j, color),
							uriString);
					}
				}
			}
		}

		/// <summary>
		/// Same scheme as the iced humanoids but with four numbered textures and the subtype name
		/// kept in its original case.
		/// </summary>
		private static void InitThreePartsBreakableTextures()
		{
			ColorEnum[] colors = Helper.ColorsDefaultArray;
			BackgroundTextureEnum[] sybtypesByTexturesForIcedHumanoid = Helper.GetThreePartsBreakableSubTypesByTexture();

			foreach (BackgroundTextureEnum sybtype in sybtypesByTexturesForIcedHumanoid)
			{
				string objectName = sybtype.ToString();

				foreach (ColorEnum color in colors)
				{
					string uriCommon = objectName + "_" + color.ToString().ToLower() + "_";

					// The bound of 5 yields indexes 1 to 4, matching the range read back in
					// GetThreePartsBreakableUriStrings.
					for (int j = 1; j < 5; j++)
					{
						string uriString = "Textures/PuzzleArea/Obstacles/ObstacleThreePartsBreakable/" + uriCommon + j;

						ResourceTextures.Add(
							new TextureIdentifier(ObjectTypeEnum.ObstacleThreePartsBreakable, sybtype, j, color),
							uriString);
					}
				}
			}
		}

		/// <summary>
		/// Digging textures have no color and are numbered from zero: each subtype S gives
		/// s_stone_0 through s_stone_3.
		/// </summary>
		private static void InitDiggingTextures()
		{
			BackgroundTextureEnum[] subtypesByTexturesForDigging = Helper.GetDiggingSubTypesByTexture();

			foreach (BackgroundTextureEnum subtype in subtypesByTexturesForDigging)
			{
				string uriName = subtype.ToString().ToLower() + "_stone_";

				// Indexes 0 to 3 here must match the 0 to 3 loop in the digging getter; a
				// one-based read would miss index 0 and throw at index 4.
				for (int j = 0; j < 4; j++)
				{
					string uriString = "Textures/PuzzleArea/Digging/" + uriName + j;

					ResourceTextures.Add(new TextureIdentifier(ObjectTypeEnum.ObstacleDigging, subtype, j),
						uriString);
				}
			}
		}


		/// <summary>
		///     Inits the main role equipment dictionary.
		/// </summary>
		private static void InitMainRoleEquipmentTextures()
		{
			// Every main role gets an entry for every gradation, every slot and every gear type
			// listed for that slot, so the table size is the product of those counts.
			PlayerRoleEnum[] mainRolesTypes = Helper.GetMainRolesTypes();
			EquipmentGradationEnum[] equipmentGradations = Helper.GetEquipmentGradations();
			GearSlotTypeEnum[] gearSlots = Helper.GetGearSlots();

			foreach (PlayerRoleEnum mainRole in mainRolesTypes)
			{
				string fastRole = mainRole.ToString();
				// Drops the first eight characters of the role name; for a role named
				// MainRoleWarrior this gives Warrior. A role name shorter than eight characters
				// makes Substring throw.
				string shorter = fastRole.Substring(8);

				// The returned map must have an entry for every slot in gearSlots, because the
				// indexer below throws KeyNotFoundException for a missing slot.
				IDictionary<GearSlotTypeEnum, List<GearTypeEnum>> gearList = Helper.GetGearTypesForMainRole(mainRole);

				foreach (EquipmentGradationEnum gradation in equipmentGradations)
				{
					foreach (GearSlotTypeEnum slot in gearSlots)
					{
						List<GearTypeEnum> gearType = gearList[slot];

						foreach (GearTypeEnum gearTypeEnum in gearType)
						{
							// The capacity of 10 is only an initial size; the builder grows as
							// needed, and one builder per gear item keeps paths from running
							// together.
							StringBuilder pathBuilder = new StringBuilder(10);
							pathBuilder.Append(slot);
							pathBuilder.Append("/");
							pathBuilder.Append(shorter);
							pathBuilder.Append("/");
							pathBuilder.Append(shorter);
							pathBuilder.Append("_");
							pathBuilder.Append(gearTypeEnum);
							pathBuilder.Append("_");
							// The relative path is slot/short/short_gear_gradation, built from
							// member names, and it is shared by the texture and mesh paths that
							// follow.
							pathBuilder.Append(gradation);

							// Concatenation calls the builder's ToString, so both strings get the
							// same relative path under different roots.
							string textureUri = "Textures/" + pathBuilder;
							string meshUri = "Meshes/" + pathBuilder;

							EquipmentIdentifierStruct idKey = new EquipmentIdentifierStruct(mainRole, gradation, slot,
								gearTypeEnum);

							ResourceEquipmentTextures.Add(idKey, textureUri);

							// The mesh path goes through ConstantsCollections.GetMeshUri along
							// with the default built here, so the stored mesh path need not equal
							// meshUri.
							string gearUriString = ConstantsCollections.GetMeshUri(idKey, meshUri);

							ResourceEquipmentMeshes.Add(idKey, gearUriString);
						}
					}
				}
			}
		}


		/// <summary>
		/// Each enemy type gets one texture per color under a folder named after the type, with the
		/// file named type_color in lowercase for the color only.
		/// </summary>
		private static void InitPuzzleEnemiesTextures()
		{
			ObjectTypeEnum[] objectTypeEnums = Helper.GetEnemyPuzzleTypes();
			ColorEnum[] colors = Helper.ColorsDefaultArray;

			foreach (ObjectTypeEnum type in objectTypeEnums)
			{
				string objectName = type.ToString();

				string uriCommon = "Textures/PuzzleArea/Enemies/" + objectName + "/";

				foreach (ColorEnum color in colors)
				{
					string rawName = objectName + "_" + color.ToString().ToLower();
					string uriString = uriCommon + rawName;

					ResourceTextures.Add(new TextureIdentifier(type, color), uriString);
				}
			}
		}

		/// <summary>
		///     Inits the runic door dictionary.
		/// </summary>
		private static void InitRunicDoorTextures()
		{
			// Key and door textures share a color loop but are stored under two object types, so
			// each color adds two entries.
			ColorEnum[] colors = Helper.ColorsDefaultArray;

			foreach (ColorEnum color in colors)
			{
				string keyIdString = "Textures/PuzzleArea/RunicDoor/Key_runic_door_" + color.ToString().ToLower();
				string doorIdString = "Textures/PuzzleArea/RunicDoor/Runic_door_" + color.ToString().ToLower();

				ResourceTextures.Add(new TextureIdentifier(ObjectTypeEnum.RunicKey, color), keyIdString);
				ResourceTextures.Add(new TextureIdentifier(ObjectTypeEnum.RunicDoor, color),
					doorIdString);
			}
		}


		/// <summary>
		/// Looks up the color-based entries added by the enemy, runic door, power-up and pocket
		/// methods. An unknown pair throws UnityException rather than returning null.
		/// </summary>
		internal static string GetUriTextureResourceForGameObjectType(ObjectTypeEnum objectType, ColorEnum color)
		{
			string result;

			bool success = ResourceTextures.TryGetValue(new TextureIdentifier(objectType, color), out result);
			if (!success)
			{
				throw new UnityException(ErrorMessages.ErrorCanNotFindTextureUrl);
			}

			return result;
		}

		/// <summary>
		/// Returns null for any object type other than the two checked below, so a caller must
		/// handle null for other types.
		/// </summary>
		public static List<string> GetUriTextureResourceForGameObjectType(ObjectTypeEnum objectType,
			BackgroundTextureEnum textureType, ColorEnum color)
		{
			List<string> result = null;

			// The two checks are not exclusive in form but the types differ, so at most one branch
			// runs.
			if (objectType == ObjectTypeEnum.HumanoidIced)
			{
				result = GetIcedHumanoidUriStrings(textureType, color);
			}
			if (objectType == ObjectTypeEnum.ObstacleThreePartsBreakable)
			{
				result = GetThreePartsBreakableUriStrings(textureType, color);
			}

			return result;
		}


		/// <summary>
		/// Shared guard for the color and subtype getters; it rejects the error sentinels before
		/// any table lookup.
		/// </summary>
		private static void ValidateColorAndBackTexture(BackgroundTextureEnum textureType, ColorEnum color)
		{
			if (color == ColorEnum.ColorError)
			{
				throw new UnityException(ErrorMessages.ErrorNoValidColor);
			}
			if (textureType == BackgroundTextureEnum.NoValid)
			{
				throw new UnityException(ErrorMessages.ErrorNoValidBackgroundTextureType);
			}
		}

		/// <summary>
		/// Returns the four textures for a subtype and color in index order 1 to 4.
		/// </summary>
		private static List<string> GetThreePartsBreakableUriStrings(BackgroundTextureEnum textureType, ColorEnum color)
		{
			ValidateColorAndBackTexture(textureType, color);

			BackgroundTextureEnum[] subtypesByTexturesForIcedHumanoid = Helper.GetThreePartsBreakableSubTypesByTexture();
			// Requires the subtype to appear exactly once in the Helper array; zero matches or a
			// repeated entry both throw.
			BackgroundTextureEnum[] indexes = Array.FindAll(subtypesByTexturesForIcedHumanoid,
				o => o == textureType);

			if (indexes.Length != 1)
			{
				throw new UnityException(ErrorMessages.ErrorNoValidBackgroundTextureType);
			}

			List<string> result = new List<string>();

			// Mirrors the 1 to 4 range used in InitThreePartsBreakableTextures; any gap throws
			// instead of returning a shorter list.
			for (int j = 1; j < 5; j++)
			{
				string textureUri;
				bool success = ResourceTextures.TryGetValue(
					new TextureIdentifier(ObjectTypeEnum.ObstacleThreePartsBreakable, textureType, j, color),
					out textureUri);

				if (!success)
				{
					throw new UnityException(ErrorMessages.ErrorCanNotFindTextureUrl);
				}

				result.Add(textureUri);
			}

			return result;
		}

		/// <summary>
		/// Returns the five iced humanoid textures in descending order, index 5 first and index 1
		/// last, so list position 0 holds texture 5.
		/// </summary>
		private static List<string> GetIcedHumanoidUriStrings(BackgroundTextureEnum textureType, ColorEnum color)
		{
			ValidateColorAndBackTexture(textureType, color);

			// Same exactly-once rule as the three-part getter, checked against the iced humanoid
			// subtype array.
			BackgroundTextureEnum[] subtypesByTexturesForIcedHumanoid = Helper.GetIcedHumanoidSubTypesByTexture();
			BackgroundTextureEnum[] indexes = Array.FindAll(subtypesByTexturesForIcedHumanoid,
				o => o == textureType);

			if (indexes.Length != 1)
			{
				throw new UnityException(ErrorMessages.ErrorNoValidBackgroundTextureType);
			}

			List<string> result = new List<string>();

			// Counting down from 5 to 1 fixes the descending order described above.
			for (int j = 5; j > 0; j--)
			{
				string textureUri;
				bool success = ResourceTextures.TryGetValue(
					new TextureIdentifier(ObjectTypeEnum.HumanoidIced, textureType, j, color), out textureUri);

				if (!success)
				{
					throw new UnityException(ErrorMessages.ErrorCanNotFindTextureUrl);
				}

				result.Add(textureUri);
			}

			return result;
		}


		/// <summary>
		/// Only ObstacleDigging is accepted; any other object type throws before the lookup.
		/// </summary>
		public static List<string> GetUriTextureResourceForGameObjectType(ObjectTypeEnum objectType,
			BackgroundTextureEnum textureType)
		{
			if (objectType != ObjectTypeEnum.ObstacleDigging)
			{
				throw new UnityException(ErrorMessages.ErrorNoValidObjectTypeForDigging);
			}

			// Color is not part of digging keys, so only the subtype is checked here, using the
			// same exactly-once rule.
			BackgroundTextureEnum[] sybtypesByTexturesForIcedHumanoid = Helper.GetDiggingSubTypesByTexture();
			BackgroundTextureEnum[] indexes = Array.FindAll(sybtypesByTexturesForIcedHumanoid,
				o => o == textureType);

			if (indexes.Length != 1)
			{
				throw new UnityException(ErrorMessages.ErrorNoValidBackgroundTextureType);
			}

			List<string> result = new List<string>();

			// Reads indexes 0 to 3 to match the zero-based numbering from InitDiggingTextures,
			// giving four paths in ascending order.
			for (int j = 0; j < 4; j++)
			{
				string textureUri;
				bool success = ResourceTextures.TryGetValue(
					new TextureIdentifier(objectType, textureType, j), out textureUri);

				if (!success)
				{
					throw new UnityException(ErrorMessages.ErrorCanNotFindTextureUrl);
				}

				result.Add(textureUri);
			}

			return result;
		}

		/// <summary>
		/// Reads the table filled by InitMainRoleEquipmentTextures; a key outside the role,
		/// gradation, slot and gear combinations built there throws.
		/// </summary>
		internal static string GetUriTextureResourceForEquipment(EquipmentIdentifierStruct equipmentIdentifierStruct)
		{
			string result;
			bool success = ResourceEquipmentTextures.TryGetValue(equipmentIdentifierStruct, out result);
			if (!success)
			{
				throw new UnityException(ErrorMessages.ErrorCanNotFindEquipmentTextureUrl);
			}
			return result;
		}

		/// <summary>
		/// Same key set as the texture getter, but the value may have been changed by
		/// ConstantsCollections.GetMeshUri during initialisation.
		/// </summary>
		internal static string GetUriMeshResourceForEquipment(EquipmentIdentifierStruct equipmentIdentifierStruct)
		{
			string result;

			bool success = ResourceEquipmentMeshes.TryGetValue(equipmentIdentifierStruct, out result);
			if (!success)
			{
				throw new UnityException(ErrorMessages.ErrorCanNotFindEquipmentMeshUrl);
			}

			return result;
		}

		/// <summary>
		/// Only ObstacleSpaceTextured entries are keyed by location, so other object types always
		/// throw here.
		/// </summary>
		public static string GetUriTextureResourceForGameObjectType(ObjectTypeEnum objectType,
			LocationTypeEnum location)
		{
			string result;

			bool success = ResourceTextures.TryGetValue(new TextureIdentifier(objectType, location), out result);

			if (!success)
			{
				throw new UnityException(ErrorMessages.ErrorCanNotFindTextureUrl);
			}

			return result;
		}

		/// <summary>
		/// Builds the path on demand without any table. Boy and Girl map to fixed prison textures
		/// and ignore the color.
		/// </summary>
		public static string GetUriTextureResourceForGameObjectType(BackgroundTextureEnum backgroundTexture,
			ColorEnum color)
		{
			switch (backgroundTexture)
			{
				case BackgroundTextureEnum.Boy:
					return "Textures/PuzzleArea/Prison/PrisonBoy";
				case BackgroundTextureEnum.Girl:
					return "Textures/PuzzleArea/Prison/PrisonGirl";
				default:
					// The prefix test is on the member name; a matching subtype B and color C give
					// Textures/PuzzleArea/Collect_1_Match/B_c, with only the color lowercased.
					if (backgroundTexture.ToString().StartsWith("Colect_1"))
					{
						string uriString = backgroundTexture + "_" + color.ToString().ToLower();
						return "Textures/PuzzleArea/Collect_1_Match/" + uriString;
					}
					// Same pattern for names starting with Dropping, placed under
					// Textures/PuzzleArea/Dropping.
					if (backgroundTexture.ToString().StartsWith("Dropping"))
					{
						string uriString = backgroundTexture + "_" + color.ToString().ToLower();
						return "Textures/PuzzleArea/Dropping/" + uriString;
					}

					// A subtype matching none of the cases throws, so the method never returns
					// null.
					throw new UnityException(ErrorMessages.ErrorNoValidBackgroundTextureType);
			}
		}

		/// <summary>
		/// Gets the URI string for sounds.
		/// </summary>
		/// <param name="scenario">The scenario.</param>
		/// <returns>URIString for the sound</returns>
		public static string GetUriSoundForActionAreaScenario(StructSoundActionAreaScenario scenario)
		{
			// Stays empty when the role is neither a hero nor an enemy, so callers receive an
			// empty string rather than an exception.
			string pathName = string.Empty;

			// A role counts as a hero if Helper marks it as a main role or its name contains Hero;
			// this test runs first, so a role that also passes the enemy check is filed under
			// Heroes.
			if (Helper.IsMainRoleType(scenario.PlayerRole) || scenario.PlayerRole.ToString().Contains("Hero"))
			{
				// Joins with forward slashes as Unity resource paths expect; for role R and action
				// A the result is Sounds/Heroes/R/A.
				pathName = string.Join("/", "Sounds", "Heroes", scenario.PlayerRole.ToString(),
					scenario.Person3DAction.ToString());
			}
			else if (Helper.IsEnemyType(scenario.PlayerRole))
			{
				// Enemy sounds use the same layout under Sounds/Enemies, named by role and action
				// member names.
				pathName = string.Join("/", "Sounds", "Enemies", scenario.PlayerRole.ToString(),
					scenario.Person3DAction.ToString());
			}
			return pathName;
		}
	}
}
