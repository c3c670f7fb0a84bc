/*
 * Holds static lookup tables for character equipment and resolves which mesh path to use for a
 * given piece of gear. Three public dictionaries list, per role, which gear types each slot
 * accepts. A private table maps a four-part equipment identifier (role, gradation, slot, gear
 * type) to a path under "Meshes/". The static constructor fills all four tables once, before any
 * member is first used. GetMeshUri is the only way to read the private table: it returns the
 * stored path for a known identifier, or the caller's fallback path otherwise.
 */
using Assets.Scripts.Shared;
using System.Collections.Generic;

namespace Assets.Scripts.Configuration.PredefinedCollections
{
    public static class ConstantsCollections
    {
        #region [PROPIEDADES]
        /// <summary>
        /// Maps each gear slot to the gear types a warrior may place in it;
        /// InitEquipmentDictionaries fills it with one entry per slot (Head, Body, ArmWeapon,
        /// ArmAnother). readonly only stops the field from being reassigned. The dictionary and its
        /// lists stay mutable, and every caller shares the same instances, so a change made
        /// anywhere is seen everywhere.
        /// </summary>
        public static readonly IDictionary<GearSlotTypeEnum,List<GearTypeEnum>> WarriorEquipmentDictonary = new Dictionary<GearSlotTypeEnum, List<GearTypeEnum>>();
        /// <summary>
        /// Same shape as the warrior table, for the ranger role; its ArmWeapon list holds Bow and
        /// Rifle and its ArmAnother list holds Quiver.
        /// </summary>
        public static readonly IDictionary<GearSlotTypeEnum,List<GearTypeEnum>> RangerEquipmentDictonary = new Dictionary<GearSlotTypeEnum, List<GearTypeEnum>>();
        /// <summary>
        /// Same shape again, for the mage role; ArmWeapon accepts four gear types, two of which
        /// (Dagger, Sword) also appear in the warrior table.
        /// </summary>
        public static readonly IDictionary<GearSlotTypeEnum, List<GearTypeEnum>> MageEquipmentDictonary = new Dictionary<GearSlotTypeEnum, List<GearTypeEnum>>();
        #endregion

        #region [CONTENEDOR DE LLAVES]
        /// <summary>
        /// Lookup table from an equipment identifier to a mesh path. A lookup hits only when the
        /// given identifier is equal, under EquipmentIdentifierStruct's equality, to one stored
        /// here, so all four parts must match. It is private, and in the shown code it is written
        /// only during static initialization and read only through GetMeshUri.
        /// </summary>
        private static readonly IDictionary<EquipmentIdentifierStruct, string> CompatibilityMeshesDictionary = new Dictionary<EquipmentIdentifierStruct, string>();
        #endregion

        #region [INICIALIZADOR]
        /// <summary>
        /// Runs once, before the first access to any static member, and the runtime makes other
        /// threads wait for it to finish. Static field initializers run before this body, so the
        /// four dictionaries already exist when the Init methods fill them. If either Init method
        /// throws, the type fails to initialize and every later use of the class throws
        /// TypeInitializationException.
        /// </summary>
        static ConstantsCollections()
        {
            // The two calls fill disjoint dictionaries, so their order does not matter.
            // InitEquipmentDictionaries uses Add and would throw if run twice; running it only
            // from here keeps it to one run.
            InitEquipmentDictionaries();
            InitCompatibilityMeshesDictionary();
        }
        #endregion

        /// <summary>
        /// Fills the mesh table, one assignment per identifier. It uses the indexer rather than
        /// Add, so assigning a key that already holds a value replaces it without throwing, and
        /// among repeated keys the last assignment in this method decides the path. Identifiers not
        /// assigned here have no entry and make GetMeshUri return its fallback.
        /// </summary>
        private static void InitCompatibilityMeshesDictionary()
        {
           
            #region [Constantes]
            // Local constants are concatenated at compile time. Each sub path is root + slot
            // folder + role folder and ends with a slash, so appending a mesh name yields a full
            // path. For example, WeaponsSubPath + "Warrior_Dagger_Primitive" gives
            // "Meshes/ArmWeapon/Warrior/Warrior_Dagger_Primitive".
            const string RootDirectoryMeshes = "Meshes/";
            const string AnotherSubPath = RootDirectoryMeshes+"ArmAnother/Warrior/";
            const string WeaponsSubPath= RootDirectoryMeshes+"ArmWeapon/Warrior/";
            const string BodySubPath = RootDirectoryMeshes+"Body/Warrior/";
            


            #endregion
            
            #region[Daggers]
            // Warrior daggers: the key's gradation picks the mesh, but the mesh name need not
            // share that gradation, and several gradations share one mesh; Rusted, Sharp and Fire
            // all give Warrior_Dagger_Primitive. Only the eleven gradations listed here have
            // dagger entries; a warrior Copper dagger, for example, has none and gets the
            // fallback.
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior,EquipmentGradationEnum.Rusted,GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Jagged, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Scouts, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Copper";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Ceremonial, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Craftsmans";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Lightning, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Sharp, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Cobra, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Gold, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Copper";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Hunters, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Craftsmans";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Infused, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Craftsmans";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Fire, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Dagger)] = WeaponsSubPath + @"Warrior_Dagger_Primitive";
            #endregion

            #region[Axes]

            // Warrior axes cover twelve gradations, including Copper and Craftsmans but not
            // Jagged, so the set of keys differs per gear type; for example, Fire gives
            // "Meshes/ArmWeapon/Warrior/Warrior_Axe_Battle".
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Rusted, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Copper, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Craftsmans, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Scouts, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Ceremonial, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Lightning, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Sharp, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Jagged";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Cobra, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Gold, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Hunters, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Jagged";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Infused, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Fire, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Axe)] = WeaponsSubPath + @"Warrior_Axe_Battle";


            #endregion

            #region[Swords]

            // Warrior swords cover eleven gradations, among them Battle, which has no dagger or
            // axe entry; Battle and Fire both resolve to Warrior_Sword_Sharp.
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Rusted, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Craftsmans, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Scouts, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Ceremonial, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Jagged";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Lightning, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Cobra, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Gold, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Battle, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Sharp";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Hunters, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Copper";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Infused, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Fire, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Sword)] = WeaponsSubPath + @"Warrior_Sword_Sharp";

            #endregion

            #region[Chest]
            // Chest pieces use the Body slot and BodySubPath rather than the weapons path. The
            // slot in the key and the folder in the value are written by hand on each line, and
            // nothing derives one from the other.
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Battered, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPath + @"Warrior_Chest_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Copper, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPath + @"Warrior_Chest_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Jagged, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPath + @"Warrior_Chest_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Cobra, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPath + @"Warrior_Chest_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Infused, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPath + @"Warrior_Chest_Gold";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Fire, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPath + @"Warrior_Chest_Gold";


            #endregion

            #region[Shield]
            // Only the Gold gradation has a warrior shield entry; any other shield gradation finds
            // nothing here, and GetMeshUri returns the caller's fallback.
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleWarrior, EquipmentGradationEnum.Gold, GearSlotTypeEnum.ArmAnother, GearTypeEnum.Shield)] = AnotherSubPath + @"Warrior_Shield_Copper";
            #endregion

            #region[Ranger]

            #region[Constantes]
            // Ranger constants reuse RootDirectoryMeshes; as local consts they are usable only
            // inside this method, after their declaration. A Head folder exists only for the
            // ranger, and no warrior entry in this method uses the Head slot.
            const string WeaponsSubPathRanger = RootDirectoryMeshes + "ArmWeapon/Ranger/";
            const string BodySubPathRanger = RootDirectoryMeshes+"Body/Ranger/";
            const string HeadSubPathRanger = RootDirectoryMeshes + "Head/Ranger/";
            #endregion

            #region[Arc]
            // Ranger bows use MainRoleRanger with GearTypeEnum.Bow; for example, (MainRoleRanger,
            // Cobra, ArmWeapon, Bow) gives "Meshes/ArmWeapon/Ranger/Ranger_Bow_Lightning". There
            // is no Rusted, Jagged or Lightning bow key.
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Copper, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Craftsmans, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Scouts, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Ceremonial, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Sharp, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Jagged";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Cobra, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Lightning";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Gold, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Battle, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Hunters, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Jagged";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Infused, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Fire, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Bow)] = WeaponsSubPathRanger + @"Ranger_Bow_Lightning";

            #endregion

            #region[Rifle]
            // Ranger rifles cover twelve gradations; as with the other weapons, the gradation word
            // in the mesh name is independent of the key's, and Scouts and Hunters both give
            // Ranger_Rifle_Rusted.
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Copper, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Jagged, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Scouts, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Ceremonial, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Craftsmans";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Lightning, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Sharp, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Craftsmans";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Cobra, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Gold, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Battle, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Hunters, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Infused, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Fire, GearSlotTypeEnum.ArmWeapon, GearTypeEnum.Rifle)] = WeaponsSubPathRanger + @"Ranger_Rifle_Primitive";

            #endregion

            #region[Chest]
            // Ranger chest entries use the Body slot and BodySubPathRanger. Because the table is
            // filled through the indexer, a key written more than once keeps its last value, so
            // adding or reordering lines here can change which path an existing key returns.
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Copper, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPathRanger + @"Ranger_Chest_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Cobra, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPathRanger + @"Ranger_Chest_Jagged";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Craftsmans, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPathRanger + @"Ranger_Chest_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Scouts, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPathRanger + @"Ranger_Chest_Primitive";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Lightning, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPathRanger + @"Ranger_Chest_Rusted";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Cobra, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPathRanger + @"Ranger_Chest_Jagged";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Gold, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPathRanger + @"Ranger_Chest_Ceremonial";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Infused, GearSlotTypeEnum.Body, GearTypeEnum.Chest)] = BodySubPathRanger + @"Ranger_Chest_Ceremonial";


            #endregion

            #region[Casco]
            // Ranger helmets use the Head slot. Only Jagged and Gold have entries, so other ranger
            // helmet gradations, and every warrior or mage helmet, get the fallback in GetMeshUri.
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Jagged, GearSlotTypeEnum.Head, GearTypeEnum.Helmet)] = HeadSubPathRanger + @"Ranger_Helmet_Battered";
            CompatibilityMeshesDictionary[new EquipmentIdentifierStruct(PlayerRoleEnum.MainRoleRanger, EquipmentGradationEnum.Gold, GearSlotTypeEnum.Head, GearTypeEnum.Helmet)] = HeadSubPathRanger + @"Ranger_Helmet_Sharp";
            #endregion

            #endregion
        }

        /// <summary>
        /// Fills the three role tables, one slot per Add call. Add throws ArgumentException on a
        /// key already present, so adding the same slot twice for one role makes static
        /// initialization fail. Each role gets its own new list instances.
        /// </summary>
        private static void InitEquipmentDictionaries()
        {
            #region [Tipos de Equipmiento de Guerrero]
                WarriorEquipmentDictonary.Add(GearSlotTypeEnum.Head	, new List<GearTypeEnum> { GearTypeEnum.Helmet});
                WarriorEquipmentDictonary.Add(GearSlotTypeEnum.Body, new List<GearTypeEnum> { GearTypeEnum.Chest});
                // The list keeps the order written here (Dagger, Sword, Axe), which is the order a
                // caller enumerating it sees.
                WarriorEquipmentDictonary.Add(GearSlotTypeEnum.ArmWeapon, new List<GearTypeEnum> {GearTypeEnum.Dagger,GearTypeEnum.Sword,GearTypeEnum.Axe});
                WarriorEquipmentDictonary.Add(GearSlotTypeEnum.ArmAnother, new List<GearTypeEnum> {GearTypeEnum.Shield});
            #endregion

            #region [Tipos de Equipmiento de Arquero]
                RangerEquipmentDictonary.Add(GearSlotTypeEnum.Head	, new List<GearTypeEnum> { GearTypeEnum.Helmet});
                RangerEquipmentDictonary.Add(GearSlotTypeEnum.Body, new List<GearTypeEnum> { GearTypeEnum.Chest});
                RangerEquipmentDictonary.Add(GearSlotTypeEnum.ArmWeapon, new List<GearTypeEnum> {GearTypeEnum.Bow,GearTypeEnum.Rifle});
                // Quiver is accepted in the ranger's ArmAnother slot, but no mesh key in
                // InitCompatibilityMeshesDictionary uses it, so a quiver lookup in GetMeshUri
                // returns the fallback.
                RangerEquipmentDictonary.Add(GearSlotTypeEnum.ArmAnother, new List<GearTypeEnum> {GearTypeEnum.Quiver});
            #endregion

            #region [Tipos de Equipmiento de Mago]
                MageEquipmentDictonary.Add(GearSlotTypeEnum.Head	, new List<GearTypeEnum> { GearTypeEnum.Helmet});
                MageEquipmentDictonary.Add(GearSlotTypeEnum.Body, new List<GearTypeEnum> { GearTypeEnum.Chest});
                // Dagger and Sword here sit in a list separate from the warrior one. No key in the
                // mesh table uses the mage role, so any mage lookup in GetMeshUri returns the
                // fallback unchanged.
                MageEquipmentDictonary.Add(GearSlotTypeEnum.ArmWeapon, new List<GearTypeEnum> {GearTypeEnum.Wand,GearTypeEnum.Dagger,GearTypeEnum.Sword,GearTypeEnum.Staff});
                MageEquipmentDictonary.Add(GearSlotTypeEnum.ArmAnother, new List<GearTypeEnum> {GearTypeEnum.SpellBook});
            #endregion
        }

        /// <summary>
        /// Resolves the mesh path for a piece of gear: the stored path when the identifier has an
        /// entry, otherwise uriMesh as passed in, which may be null. For example, (MainRoleWarrior,
        /// Gold, ArmAnother, Shield) returns "Meshes/ArmAnother/Warrior/Warrior_Shield_Copper".
        /// (MainRoleWarrior, Rusted, ArmAnother, Shield) has no entry and returns uriMesh. The
        /// method only reads the table and never adds a missing key.
        /// </summary>
        internal static string GetMeshUri(EquipmentIdentifierStruct equipmentIdentifierStruct, string uriMesh)
        {
            string result;
            // On a miss TryGetValue leaves result null; that value is never returned, because the
            // next line switches to the fallback whenever the lookup fails.
            var getter = CompatibilityMeshesDictionary.TryGetValue(equipmentIdentifierStruct, out result);
            return getter ? result : uriMesh;
        }
    }
}
