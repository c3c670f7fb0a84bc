/*
 * Holds the game's fixed error texts as private static readonly strings and returns each one
 * through a get-only static property of the same type. Callers therefore read the text but cannot
 * replace it. The class has no methods, constructors or instance state: the fields are set once
 * when the type initializes, and every later read returns that same string. Each field has exactly
 * one property. Most property names are the field name without its leading underscore and with a
 * capital first letter; the exceptions are noted at their getters. One entry is a composite format
 * string with two placeholders, which must be filled through String.Format before it is shown.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Assets.Scripts.Shared
{
    /// <summary>
    /// Being static, the class cannot be instantiated or inherited, and members are reached as
    /// ErrorMessages.Name. The texts sit behind properties rather than public const fields, so
    /// callers read each value at run time from this assembly instead of having the literal copied
    /// into their own compiled code. Changing a message here therefore reaches existing callers.
    /// </summary>
    public static class ErrorMessages
    {


        #region Instance & Static control

        /// <summary>
        /// Text for an IEffect implementation that has not been assigned. Every text in this class
        /// is stored verbatim, so log searches or tests that compare exact wording must change
        /// together with it.
        /// </summary>
        private static readonly String _errorIEffectIsNull = "IEffect implementation class is not setted";
        /// <summary>
        /// Text for a texture URL lookup keyed by ObjectTypeEnum and Color that finds nothing. It
        /// has no placeholder, so the unmatched type and color appear only if a caller appends
        /// them.
        /// </summary>
        private static readonly String _errorCanNotFindTextureUrl = "Can not find Url for detected ObjectTypeEnum and Color";
        /// <summary>
        /// This text and its "At first it requires to init ..." siblings state one ordering rule:
        /// the named manager's static InitInstance method must run before that manager is used. The
        /// siblings cover GamePlayManager, ObjectStorage, Kernel, GameGUIManager,
        /// MainMenuGUIManager, MainMenuGManager, SoundManager and PoolManager.
        /// </summary>
        private static readonly String _errorInitGridManager = "At first it requires to init Grid by InitInstance static method.";
        private static readonly String _errorInitGameManager = "At first it requires to init GamePlayManager by InitInstance static method.";
        private static readonly String _errorInitObjectsStorage = "At first it requires to init ObjectStorage by InitInstance static method.";
        private static readonly String _errorInitKernel= "At first it requires to init Kernel by InitInstance static method.";

        /// <summary>
        /// The grid-state texts start here: a cell whose status could not be determined, two
        /// objects in the same Grid position, and a Movable cell that holds no Game Object.
        /// </summary>
        private static readonly String _errorCellStatusDetection = "Can not detect correct status of Cell within Grid";
        private static readonly String _errorTwoObjectsInTheSamePlace = "Two objects are in the same Position in Grid";
        private static readonly String _errorNoObjectInMovableCell = "Cell is in Movable state, but Game Object is NULL";
        /// <summary>
        /// This text and the next describe a duplicate-add rule: a Collapse, and likewise a mix
        /// fill bar, may be added only once.
        /// </summary>
        private static readonly String _errorCollapseWasAddedAlready = "Collapse was added already";
        private static readonly String _errorMixFillBarWasAddedAlready = "Mix fill bar was added already";
        private static readonly String _errorInitGameGUIManager = "At first it requires to init GameGUIManager by InitInstance static method.";    
        private static readonly String _errorInitMainMenuGUIManager = "At first it requires to init MainMenuGUIManager by InitInstance static method.";
        private static readonly String _errorInitMainMenuManager = "At first it requires to init MainMenuGManager by InitInstance static method.";
        /// <summary>
        /// Generic text for calling something described as not implemented. It differs from
        /// _errorFeatureCanNotBeImplemented, whose wording says a feature can not be set.
        /// </summary>
        private static readonly String _errorCallNotImplementedFeatures = "Calling not implemented features";
        private static readonly String _errorInitSoundManager = "At first it requires to init SoundManager by InitInstance static method.";
        /// <summary>
        /// Text for a point outside the Grid. No coordinates are embedded, so the offending point
        /// is not in the message.
        /// </summary>
        private static readonly String _errorPointOutOfGrid = "Point out of Grid";
        /// <summary>
        /// Text for a tracked-points list whose point before the FlashEndPoint is missing.
        /// </summary>
        private static readonly String _errorPreEndPointNotDefined = "Pre end point of tracked points list (pre FlashEndPoint) is not defined";
        /// <summary>
        /// This and the next few texts report lookup misses: no Worker in the repository, or a key
        /// absent from PoolManager, the flash configurator or the Workers Repository. Each signals
        /// a missing key rather than a null value.
        /// </summary>
        private static readonly String _errorCanNotFindWorker = "Can not find Worker in repository";
        private static readonly String _errorCanNotFindKeyInPool = "Can not find key in PoolManager";
        /// <summary>
        /// Text for FlashMovable being used through IMovable in a context the wording calls not
        /// right.
        /// </summary>
        private static readonly String _errorCallFlashMovableInNonRightContext = "Call FlashMovable as IMovable in non right context";
        private static readonly String _errorCanNotFindKeyInConfiguratorForFlash = "Can not find key for appropriate FlashConfiguration";
        private static readonly String _errorCanNotFindKeyInWorkersRepository = "Can not find key in Workers Repository";
        /// <summary>
        /// Text for a DataProvider whose grid-filling IEnumerator is not defined.
        /// </summary>
        private static readonly String _errorFillGridEnumeratorNotDefined = "Fill Grid IEnumerator is not defined in DataProvider class";
        /// <summary>
        /// Text for probability data missing for some ObjectTypeEnum. _errorNoDataForType and
        /// _errorNoTypeInProbabilityDictionary describe similar misses in different wording, so a
        /// maintainer tracing a probability failure should look for all three.
        /// </summary>
        private static readonly String _errorNoProbabilityDataInDataProvider = "No Probability Data for some ObjectTypeEnum";
        private static readonly String _errorAnimatedPlayerObjectIsNull = "Animated Player Object Is Null - not initialized";
        /// <summary>
        /// Text for asking for a PowerUp creation constant with an object type that is not a
        /// PowerUp.
        /// </summary>
        private static readonly String _errorGetPowerUpConstant = "Attempt to get constant value for PowerUp creation by non PowerUp Object Type";
        /// <summary>
        /// This text and the next three belong to post handling: no post Worker detected, no active
        /// Worker for a post command, no pseudo-tracked objects, and no valid PowerUp point for
        /// post commands.
        /// </summary>
        private static readonly String _errorCanNotDetectPostWorker = "Can not detect Post Worker";
        private static readonly String _errorNoActiveWorkerForPostCommand = "Error No Active Worker For Post Command";
        private static readonly String _errorNoPseudoTrackedObjects = "Error No Pseudo Tracked Pbjects";
        private static readonly String _errorNoCorrectPointForPostCommands = "Error No correct PowerUp Point for Post Commands";
        private static readonly String _errorPoolManagerInitialization = "At first it requires to init PoolManager by InitInstance static method.";
        /// <summary>
        /// Text for failing to detect a LevelType when probabilities are managed.
        /// </summary>
        private static readonly String _errorCanNotDefineLevelType = "Can not detect LevelType for probability management";
        private static readonly String _errorCanNotDetectValidPlayerRole = "Can not detect valid PlayerRole";
        /// <summary>
        /// The value begins with a space. A caller that concatenates it after a prefix gets that
        /// gap, and an exact-match comparison must include the leading blank.
        /// </summary>
        private static readonly String _errorNullPuzzleGameObject = " Null BaseGameObject, but it is important";
        /// <summary>
        /// Text naming two particle-system types, one of which is required.
        /// </summary>
        private static readonly String _errorRichFlashSystemTypeIsWrong = "RichFlashSystemParticle/RichExplosionystem is required";
        private static readonly String _errorFlashModeIsWrong = "FlashMode is wrong";
        private static readonly String _errorBoundsForAreaIsWrong = "Rectangle area Bounds are wrong";
        /// <summary>
        /// Text for a duplicate add of an Animated Player, following the same add-once rule as the
        /// Collapse and mix fill bar texts.
        /// </summary>
        private static readonly String _errorAnimatedPlayerWasAddedAlready = "Animated Player was added already";
        private static readonly String _errorBasePlayerObjectIsNull = "PlayerObject (Animated Person) Is Null";
        /// <summary>
        /// Text for an animation scenario with no Base Player Objects. It points the reader to the
        /// Participants list as the place to check.
        /// </summary>
        private static readonly String _errorNoPlayersForAnimation = "No Base Player Objects for animation scenario. Check Participants list";
        private static readonly String _errorNullActionAreaGameObject = "Null PlayerObject";
        private static readonly String _errorNoEnemyPlayerForAnimation = "No Enemy Player for animation";
        private static readonly String _errorPointsBufferForParticleIsEmpty = "Points Buffer for Particle is Empty";
        /// <summary>
        /// This and the next three texts concern management-strategy setup: an invalid Enemy type,
        /// an invalid Main Role type, and a null strategy. The null-strategy text points to
        /// Configuration initialization.
        /// </summary>
        private static readonly String _errorNoValidEnemyType = "Not valid Enemy type for Management strategy implementation";
        private static readonly String _errorNoValidMainRoleType = "Not valid Main Role type for Management strategy implementation";
        private static readonly String _errorNullManagementStrategy = "Null Management Strategy. See Configuration initialization";
        private static readonly String _errorNoValidPlayerType = "Not valid PlayerRole for Animation";
        private static readonly String _errorNoValidAttackableImplementation = "Not valid IAbilityAttackable implementation";
        /// <summary>
        /// Text for an IAbility that is already present in the Management configuration, so each
        /// IAbility may be registered once.
        /// </summary>
        private static readonly String _errorManagementStrategyImplementationExists = "The same IAbility exists already in Management configuration";
        private static readonly String _errorNullGameObject = "Error Null GameObject";
        private static readonly String _errorNullBaseReliefObject = "Error Null BaseReliefObject";
        private static readonly String _errorNullDataProvider = "Error Null DataProvider Object";
        private static readonly String _errorNullJSONObj = "Error Null JSON object";
        /// <summary>
        /// One text covers both a null collection and an empty one, so the message alone does not
        /// say which of the two happened.
        /// </summary>
        private static readonly String _errorNullCollection = "Error Null or Empty collection";
        /// <summary>
        /// Generic null-instance text. It does not name the instance, so the caller's context is
        /// the only way to tell which reference was null.
        /// </summary>
        private static readonly String _errorNullInstance = "instance us null";
        /// <summary>
        /// The value ends with a trailing space, which is kept in any exact comparison or
        /// concatenation.
        /// </summary>
        private static readonly String _errorNoValidPlayerTypeForConfiguration = "Error Not valid Player Role for 3D Animated persons ";
        /// <summary>
        /// Texts for Location and Relief identification follow: an invalid Location or Relief type,
        /// an invalid Relief type for suffix lookup, and an invalid Relief type in general.
        /// </summary>
        private static readonly String _errorNoValidLocationRelief = "Error Not valid Location or Relief type for identification";
        private static readonly String _errorNoValidReliefTypeForSuffix = "Error Not valid Relief type for suffix identification";
        private static readonly String _errorNoValidReliefType = "Error Not valid Relief type";
        private static readonly String _errorCanNotDetectConcreteObjectType = "Error Can not detect valid concrete ObjectTypeEnum";

        /// <summary>
        /// This field lacks the leading underscore that every other field here has, so a search for
        /// "_error" misses it. Its getter ErrorMediatorManagementFiltering is the only way to reach
        /// it.
        /// </summary>
        private static readonly String errorMediatorManagementFiltering = "Error in Management Mediator at filtering";
        /// <summary>
        /// Text for a Relief object that has no script attached.
        /// </summary>
        private static readonly String _errorNullScriptForRelief = "Error. There is no script attached to Relief object";
        /// <summary>
        /// Text for an IHeroItemInfo that is not valid when the Mediator refreshes.
        /// </summary>
        private static readonly String _errorNoValidIHeroInfo = "Error. Not valid IHeroItemInfo at Mediator refreshing";
        private static readonly String _errorNullManagementMediator = "Error.Null mediator.";

        private static readonly String _errorNoValidGearSlotType = "Error. Not valid Gear Slot type";
        /// <summary>
        /// Text for an equipment texture lookup keyed by Player Role and gradation type. The value
        /// ends with a trailing space after the final period.
        /// </summary>
        private static readonly String _errorCanNotFindEquipmentTextureUrl = "Error. Can not find Url for detected Player Role and/or Gradation type (Primitive, Battred, ...). ";
        /// <summary>
        /// This texts an object that is present but not an array, which lets a reader tell a
        /// wrongly shaped JSON collection apart from a missing one (_errorNullJSONObj).
        /// </summary>
        private static readonly String _errorJSONCollectionObjIsNotArray = "Error.JSON collection obj is not array.";
        /// <summary>
        /// Text for failing to find the GearKindEnum-based equipment dictionary for a role.
        /// </summary>
        private static readonly String _errorCanNotDetectEquipmentDictionaryForRole = "Error. Can not detect GearKindEnum for Role";
        private static readonly String _errorNoValidEquipmentGradation = "Error. No Valid Equipment gradation.";
        private static readonly String _errorNoValidGearType = "Error. No Valid Gear type";
        /// <summary>
        /// Text for a GearSlotEnum and GearTypeEnum pair that do not go together. The value ends
        /// with a trailing space. Its getter is spelled differently from this field, so renaming
        /// one does not rename the other.
        /// </summary>
        private static readonly String _errorNoСapabilityGearSlotGearType = "Error. There is no capability between GearSlotEnum and GearTypeEnum ";
        /// <summary>
        /// This text and the next two cover resource loading: an equipment mesh URI that cannot be
        /// found, no Unity GameObject at a Resource URI, and no Mesh attached to that GameObject.
        /// </summary>
        private static readonly String _errorCanNotFindEquipmentMeshUrl = "Error. Can No find Equipment Mesh Uri";
        private static readonly String _errorCanNotDetectGameObjectFromResource = "Error. Can not detect Unity GameObject by Resource Uri";
        private static readonly String _errorCanNotDetectMeshAttachedToGameObject = "Error. Can not detect Mesh attached to GameObject";
        private static readonly String _errorNoValidEquipmentSet = "Error. Something in Equipment is Undefined";
        /// <summary>
        /// Text for a set-once rule: a special property may receive its value only one time.
        /// </summary>
        private static readonly String _errorSetPropertyMoreThenOnes = "Error. More then one setting for special property";
        /// <summary>
        /// This field is exposed as ErrorNoValidPlayerTypeForDefaultTransformation, whose name says
        /// Transformation while this field says Positioning. A search by one name does not find the
        /// other.
        /// </summary>
        private static readonly String _errorNoValidPlayerTypeForDefaultPositioning = "Error. No valid PlayerRole for default BasePlayerObject positioning";
        private static readonly String _errorNoValidScenario = "Error. No valid animation scenario";
        /// <summary>
        /// The field name mentions IFlashCommandPack, but the text speaks of a null ICommand
        /// implementor. A reader matching a log line must search by the text, not by the type in
        /// the name.
        /// </summary>
        private static readonly String _errorNullIFlashCommandPack = "Error. ICommand interface implementator is null";
        /// <summary>
        /// Texts for the Runic Door start here: a null configuration, a null management
        /// configuration, an invalid door state, and an invalid door type.
        /// </summary>
        private static readonly String _errorNullConfigurationRunicDoor = "Error. Null Configuration for Runic Door";
        /// <summary>
        /// Text for an object type that is not valid when detecting a Moving or Fall down effect.
        /// </summary>
        private static readonly String _errorNoValidObjectTypeForEffectDetection = "Error. No valid ObjectType for Moving/Fall down Effect detection";
        private static readonly String _errorNullManagementDoor = "Error. Null Management Runic Door configuration";
        /// <summary>
        /// Text for a null Animator component. _errorNoValidAnimator covers the narrower case of an
        /// ActionAreaObject with no Animator.
        /// </summary>
        private static readonly String _errorNullAnimatorObject = "Error. Null Animator component";
        private static readonly String _errorNoValidRuneDoorState = "Error. No valid Rune Door State";
        private static readonly String _errorNullIGridFillerImplementation = "Error. Null IGridFiller implementation";
        /// <summary>
        /// Text for a reshuffle that finds nothing to reshuffle, meaning an empty set of
        /// candidates.
        /// </summary>
        private static readonly String _errorNoObjectsToReshuffle = "No objects to reshuffle";
        private static readonly String _errorNoValidRunicDoor = "Error. No valid Runic door type";
        private static readonly String _errorNoValidObjectTypeForLocationSetting = "Error. No valid Object Type for location setting";
        /// <summary>
        /// Text for particle-command points that are not valid. Compare
        /// _errorPointsBufferForParticleIsEmpty, which names the empty-buffer case specifically.
        /// </summary>
        private static readonly String _errorNoValidPointsForParticleCommand = "Error. No Valid Points for Particle Command";
        /// <summary>
        /// Text stating the rule that at most one Runic Door may be present. A count of 2 or more
        /// falls under it.
        /// </summary>
        private static readonly String _errorRunicDoorAmountIsMoreThanOne = "Error. Runic Door's amount is more than 1";
        /// <summary>
        /// Text stating that a Runic Door key count must lie between one and three inclusive.
        /// Counts of 0 and 4 both fall under this message, while 1, 2 and 3 do not.
        /// </summary>
        private static readonly String _errorRunicDoorKeyAmountIsMoreThanThreeOrZero = "Error. Runic Door Keys amount is more than 3 or 0";
        /// <summary>
        /// Text for a missing file. No path is embedded, so the caller must add one to identify
        /// which file was missing.
        /// </summary>
        private static readonly String _errorFileNotExist = "Error. No such needed file!!!!!";
        /// <summary>
        /// Texts for the Slime follow: a null configuration, a null management configuration, and
        /// an invalid animation state. The Prison texts below use the same three-part pattern.
        /// </summary>
        private static readonly String _errorNullConfigurationSlimeNew = "Error. Null Configuration for Slime new";
        private static readonly String _errorNullManagementSlimeNew = "Error. Null Management Slime configuration";
        private static readonly String _errorFeatureCanNotBeImplemented = "Error. Feature can not be set";
        private static readonly String _errorNoValidSlimeState = "Error. No valid Slime animation state";
        private static readonly String _errorNoValidPrisonState = "Error. No valid Prison animation state";
        private static readonly String _errorNullConfigurationPrison = "Error. Null Configuration for Prison new";
        private static readonly String _errorNullManagementPrison = "Error. Null Management Prison configuration";
        /// <summary>
        /// Text for invalid Prison coordinates. It names the XML Editor as the place where those
        /// coordinates come from.
        /// </summary>
        private static readonly String _errorNoValidPrisonPoint = "Error. No valid Prison coordinates. XML Editor";
        /// <summary>
        /// Text for a missing IMovable strategy implementation.
        /// </summary>
        private static readonly String _errorNullIMovableStrategyImplementation = "Error. Null IMovable strategy implementation";
        private static readonly String _errorCanNotFindComponent = "Error. Can not find component";
        /// <summary>
        /// This text and the next two concern animation timing: invalid data for detecting
        /// MainRole, Enemy Role and scenario, no scenario for delay time detection, and an invalid
        /// PlayerType for a scenario's time delay.
        /// </summary>
        private static readonly String _errorNoValidAnimationDelayData = "Error. No valid data for detection MainRole, Enemy Role and Animaion scenario";
        private static readonly String _errorNoValidAnimationPerson3DAction = "Error. No valid Animation Scenario for delay time detection";
        private static readonly String _errorNoValidPlayerTypeForTimeDelayInScenario = "No valid PlayerType for Time Delay In Scenario";
        /// <summary>
        /// Text for a Main Role object whose equipment identifiers list is null.
        /// </summary>
        private static readonly String _errorNullEquipmentIdentifiersList = "Error. Null equipment identifiers list for Main Role object";
        /// <summary>
        /// This text and the next concern background texturing: an invalid BackgroundTextureEnum,
        /// and a PuzzleGameObject that cannot take a background texture.
        /// </summary>
        private static readonly String _errorNoValidBackgroundTextureType = "Error. No valid BackgroundTextureEnum";
        private static readonly String _errorNoValidPuzzleGameObjectForBackgroundTexture = "Error. No valid PuzzleGameObject for background texturing";
        /// <summary>
        /// Composite format string: {0} takes the enum and {1} the case. For example,
        /// String.Format(ErrorMessages.ErrorOutOfRangeEnumeFormat, "GearSlotEnum", 7) yields
        /// "Error. Out of Range enum GearSlotEnum with case: 7". Passing fewer than two arguments
        /// makes String.Format throw FormatException, and using the text without formatting shows
        /// the braces literally.
        /// </summary>
        private static readonly String _errorOutOfRangeEnumFormat = "Error. Out of Range enum {0} with case: {1}";

        #endregion

        #region Other errors

        /// <summary>
        /// Text for the color value named Undefined, which the wording rules out as a valid Color.
        /// </summary>
        private static readonly String _errorNoValidColor = "Error. Undefined is no valid Color";
        private static readonly String _errorNoValidObjectTypeForHumanoidIced = "Error. No valid object type for HumanoidIced";
        /// <summary>
        /// This and the following texts cover level setup: a null IScorer, a null objective pack,
        /// an invalid LevelTypeEnum, and a null ILevelGamePlayInfo.
        /// </summary>
        private static readonly String _errorNullScorerObject = "Error. Null IScorer implementation";
        private static readonly String _errorNullLevelObjectivesPack = "Error. Null Level objective pack";
        private static readonly String _errorNoValidLevelPrimaryObjectiveType = "No valid LevelTypeEnum";
        private static readonly String _errorNullLevelGamePlayInfo = "Error. Null ILevelGamePlayInfo implementation";
        private static readonly String _errorNoValidRuneType = "Error. No valid Rune type";
        private static readonly String _errorNullUpdaterObject = "Error. Null updater reference";
        /// <summary>
        /// Text for failing to detect a level's primary objective criterium.
        /// _errorNoCompatibleObjectiveCriterium covers a criterium that exists but does not fit.
        /// </summary>
        private static readonly String _errorCanNotDetectLevelPrimaryObjectiveCriterium = "Error. Can not detect Level primary objective criterium";
        /// <summary>
        /// Text for a Unity material lacking a property. The property's name is not embedded.
        /// </summary>
        private static readonly String _errorNoColorProperty = "Error. Unity material has no property";
        private static readonly String _errorNoValidObjectTypeForDigging = "Error. No valid object type for Digging";
        /// <summary>
        /// This text and the next cover probability storage: a null TotalProbabilities dictionary
        /// for DataProvider, and a probability or probability range that is not valid.
        /// </summary>
        private static readonly String _errorNullTotalProbabilities = "Error. Null TotalProbabilities Dictionary for DataProvider";
        private static readonly String _errorNoValidProbability = "Error. No valid probability or range of probability";
        /// <summary>
        /// Text for a restriction that is not a valid LevelObjectiveLimitationStruct instance.
        /// </summary>
        private static readonly String _errorNoValidLevelRestriction = "Error. No valid restriction as instance of LevelObjectiveLimitationStruct";
        private static readonly String _errorNullTexture = "Error. Null texture reference";
        /// <summary>
        /// Text for an ObjectType absent from the DataProvider's storage dictionary. This is a
        /// missing-key case, separate from the missing probability data texts.
        /// </summary>
        private static readonly String _errorNoValidObjectTypeForDataProvider = "Error. There is no such ObjectType in storage dictionary";
        private static readonly String _errorNoValidGroupTypes = "Error. No valid group types";
        /// <summary>
        /// Text for an object type with no appearance data. It points to XML as the place to add
        /// probability data, and the value ends with a trailing space.
        /// </summary>
        private static readonly String _errorNoDataForType = "Error. There is no data for appearing such objects. Add probability data via XML ";
        /// <summary>
        /// Text stating an order rule: an objective must be added to the pack before an
        /// ISingleLevelObjective is used from it.
        /// </summary>
        private static readonly String _errorNullISingleLevelObjective = "Error. Add Objective to pack at first. Null reference to ISingleLevelObjective implementation";
        private static readonly String _errorNoCompatibleObjectiveCriterium = "Error. No compatible level objective criterium";
        /// <summary>
        /// Text for a Flash object type that is not valid for use independent of gameplay.
        /// </summary>
        private static readonly String _errorNoValidIndependentFlash = "Error. No valid independent Flash object type for independent (from gameplay) using";
        private static readonly String _errorNoValidDiggingMode = "Error. No valid Digging mode: no diggings";
        private static readonly String _errorNoTypeInProbabilityDictionary = "ProbabilityDictionary has no required ObjectTypeIdentifier";
        /// <summary>
        /// Text for an attempt to set a Player to Undefined. The wording treats Undefined as a
        /// value that must not be assigned.
        /// </summary>
        private static readonly String _errorAnimatedPlayerUndefined = "Error. You try set Player as Undefined";
        private static readonly String _errorNoValidWorkerForGamePlayUnit = "Error. No valid Worker for current Gameplay Unit";
        /// <summary>
        /// Text for a null CellSuperVisor container. The wording says the container appears only
        /// after initialization, so callers must wait for it.
        /// </summary>
        private static readonly String _errorNullCellContainer = "Error. Null CellSuperVisor container. It requires waiting init...";

        /// <summary>
        /// Text stating an order rule: FormWorkersQueue(...) must be called before the workers
        /// queue is used.
        /// </summary>
        private static readonly String _errorEmptyWorkersQueue = "Error. At first call FormWorkersQueue(...)";
        /// <summary>
        /// This text and the next three concern Workers: an invalid Worker mode, an invalid Runic
        /// Door count in a track, and a generic failure of Worker logic.
        /// </summary>
        private static readonly String _errorNoValidWorkerMode = "Error. No valid Worker mode";
        private static readonly String _errorNoValidRunicDoorAmountInTrack = "Error. No valid Runic Doors amount in track";
        private static readonly String _errorWorkerError = "Error. Some logic is not valid within Worker";
        /// <summary>
        /// The text says only that a property must be set first, without naming which one. Its
        /// getter name ErrorNullGameUnitSpecsProvider is what ties it to the specs provider.
        /// </summary>
        private static readonly String _errorNullGameUnitSpecsProvider = "Error. At first it required to set property";
        /// <summary>
        /// This and the following texts concern game units and heroes: a null unit info dictionary,
        /// null hero abilities in the mediator, and a game unit identifier that is not valid.
        /// </summary>
        private static readonly String _errorNullGameUnitSpecsDictionary = "Error. Null GameUnit's info Dictionary";
        private static readonly String _errorNullHeroAbilities = "Error. Null Hero abilities in mediator";
        private static readonly String _errorNoEmptyScenariosQueue = "Error. No empty scenarios queue";
        private static readonly String _errorNoValidGameUnitIdentifier = "Error. No valid game Unit identifier";
        /// <summary>
        /// Text for null MeshRenderers. The wording suggests setting Visible to true as the remedy.
        /// </summary>
        private static readonly String _errorNullMeshRenderers = "Error. Null MeshRenderer(s). Set Visible = true";
        /// <summary>
        /// Text for Double Bash parameters that are not valid.
        /// </summary>
        private static readonly String _errorNoValidDoubleBashMode = "Error. No valid Double Bash parameter(s)";

        private static readonly String _errorNoValidAnimator = "Error. There is no Animator for ActionAreaObject";
        /// <summary>
        /// This and the remaining texts cover unit specs: an invalid PowerUp object type, an
        /// invalid object type for unit spec identification, invalid Player Info, and a null unit
        /// spec.
        /// </summary>
        private static readonly String _errorNoValidPowerUpType = "Error. No valid PowerUp object type";
        private static readonly String _errorNoValidObjectTypeInUnitSpec = "Error. No valid Object type for Unit spec identification";
        private static readonly String _errorNoValidPlayerInfo = "Error. No valid Player Info";
        private static readonly String _errorNullGameUnitSpec = "Error. Null game Unit spec";

        #endregion

        #region Property

        /// <summary>
        /// Every getter in this region returns its backing field unchanged. None has a setter, so
        /// no caller can reassign a text, and string immutability keeps the shared instance from
        /// being altered.
        /// </summary>
        public static String ErrorFileNotExist
        {
            get { return _errorFileNotExist; }
        }

        public static String ErrorNullCollection
        {
            get { return _errorNullCollection; }
        }

        public static String ErrorNullJSONObj
        {
            get { return _errorNullJSONObj; }
        }

        public static String ErrorInitGridManager
        {
            get { return _errorInitGridManager; }
        }

        public static String ErrorInitGameManager
        {
            get { return _errorInitGameManager; }
        }

        public static String ErrorInitObjectsStorage
        {
            get { return _errorInitObjectsStorage; }
        }

        public static String ErrorInitKernel
        {
            get { return _errorInitKernel; }
        }

        public static String ErrorCellStatusDetection
        {
            get { return _errorCellStatusDetection; }
        }

        public static String ErrorTwoObjectsInTheSamePlace
        {
            get { return _errorTwoObjectsInTheSamePlace; }
        }

        public static String ErrorNoObjectInMovableCell
        {
            get { return _errorNoObjectInMovableCell; }
        }

        public static String ErrorCollapseWasAddedAlready
        {
            get { return _errorCollapseWasAddedAlready; }
        }

        public static String ErrorMixFillBarWasAddedAlready
        {
            get { return _errorMixFillBarWasAddedAlready; }
        }

        public static String ErrorInitGameGUIManager
        {
            get { return _errorInitGameGUIManager; }
        }

        public static String ErrorInitMainMenuGUIManager
        {
            get { return _errorInitMainMenuGUIManager; }
        }

        public static String ErrorInitMainMenuManager
        {
            get { return _errorInitMainMenuManager; }
        }

        public static String ErrorCallNotImplementedFeatures
        {
            get { return _errorCallNotImplementedFeatures; }
        }

        public static String ErrorInitSoundManager
        {
            get { return _errorInitSoundManager; }
        }

        public static String ErrorIEffectIsNull
        {
            get { return _errorIEffectIsNull; }
        }

        public static String ErrorCanNotFindTextureUrl
        {
            get { return _errorCanNotFindTextureUrl; }
        }

        public static String ErrorPointOutOfGrid
        {
            get { return _errorPointOutOfGrid; }
        }

        public static String ErrorPreEndPointNotDefined
        {
            get { return _errorPreEndPointNotDefined; }
        }

        public static String ErrorCanNotFindWorker
        {
            get { return _errorCanNotFindWorker; }
        }

        public static String ErrorCanNotFindKeyInPool
        {
            get { return _errorCanNotFindKeyInPool; }
        }

        public static String ErrorCallFlashMovableInNonRightContext
        {
            get { return _errorCallFlashMovableInNonRightContext; }
        }

        public static String ErrorCanNotFindKeyInConfiguratorForFlash
        {
            get { return _errorCanNotFindKeyInConfiguratorForFlash; }
        }

        public static String ErrorCanNotFindKeyInWorkersRepository
        {
            get { return _errorCanNotFindKeyInWorkersRepository; }
        }

        public static String ErrorFillGridEnumeratorNotDefined
        {
            get { return _errorFillGridEnumeratorNotDefined; }
        }

        public static String ErrorNoProbabilityDataInDataProvider
        {
            get {return _errorNoProbabilityDataInDataProvider; }
        }

        public static String ErrorAnimatedPlayerObjectIsNull
        {
            get { return _errorAnimatedPlayerObjectIsNull; }
        }

        public static String ErrorGetPowerUpConstant
        {
            get { return _errorGetPowerUpConstant; }
        }

        public static String ErrorCanNotDetectPostWorker
        {
            get { return _errorCanNotDetectPostWorker; }
        }

        public static String ErrorNoActiveWorkerForPostCommand
        {
            get { return _errorNoActiveWorkerForPostCommand; }
        }

        public static String ErrorNoPseudoTrackedObjects
        {
            get { return _errorNoPseudoTrackedObjects; }
        }

        public static String ErrorNoCorrectPointForPostCommands
        {
            get { return _errorNoCorrectPointForPostCommands; }
        }

        public static String ErrorPoolManagerInitialization
        {
            get { return _errorPoolManagerInitialization; }
        }

        public static String ErrorCanNotDefineLevelType
        {
            get { return _errorCanNotDefineLevelType; }
        }

        public static String ErrorCanNotDetectValidPlayerRole
        {
            get { return _errorCanNotDetectValidPlayerRole; }
        }

        /// <summary>
        /// Returns the text with its leading space intact.
        /// </summary>
        public static String ErrorNullPuzzleGameObject
        {
            get { return _errorNullPuzzleGameObject; }
        }

        public static String ErrorRichFlashSystemTypeIsWrong
        {
            get { return _errorRichFlashSystemTypeIsWrong; }
        }

        public static String ErrorFlashModeIsWrong
        {
            get { return _errorFlashModeIsWrong; }
        }

        public static String ErrorBoundsForAreaIsWrong
        {
            get { return _errorBoundsForAreaIsWrong; }
        }

        public static String ErrorAnimatedPlayerWasAddedAlready
        {
            get { return _errorAnimatedPlayerWasAddedAlready; }
        }

        public static String ErrorBasePlayerObjectIsNull
        {
            get { return _errorBasePlayerObjectIsNull; }
        }

        public static String ErrorNoPlayersForAnimation
        {
            get { return _errorNoPlayersForAnimation; }
        }

        public static String ErrorNullActionAreaGameObject
        {
            get { return _errorNullActionAreaGameObject; }
        }

        public static String ErrorNoEnemyPlayerForAnimation
        {
            get { return _errorNoEnemyPlayerForAnimation; }
        }

        public static String ErrorPointsBufferForParticleIsEmpty
        {
            get { return _errorPointsBufferForParticleIsEmpty; }
        }

        public static String ErrorNoValidEnemyType
        {
            get { return _errorNoValidEnemyType; }
        }

        public static String ErrorNoValidMainRoleType
        {
            get { return _errorNoValidMainRoleType; }
        }

        public static String ErrorNullManagementStrategy
        {
            get { return _errorNullManagementStrategy; }
        }

        public static String ErrorNoValidPlayerType
        {
            get { return _errorNoValidPlayerType; }
        }

        public static String ErrorNoValidAttackableImplementation
        {
            get { return _errorNoValidAttackableImplementation; }
        }

        public static String ErrorManagementStrategyImplementationExists
        {
            get { return _errorManagementStrategyImplementationExists; }
        }

        public static String ErrorNullGameObject
        {
            get { return _errorNullGameObject; }
        }

        public static String ErrorNullBaseReliefObject
        {
            get { return _errorNullBaseReliefObject; }
        }

        public static String ErrorNullDataProvider
        {
            get { return _errorNullDataProvider; }
        }

        public static String ErrorNoValidPlayerTypeForConfiguration
        {
            get { return _errorNoValidPlayerTypeForConfiguration; }
        }

        public static String ErrorNoValidLocationRelief
        {
            get { return _errorNoValidLocationRelief; }
        }

        public static String ErrorNoValidReliefTypeForSuffix
        {
            get { return _errorNoValidReliefTypeForSuffix; }
        }

        public static String ErrorNoValidReliefType
        {
            get { return _errorNoValidReliefType; }
        }

        public static String ErrorCanNotDetectConcreteObjectType
        {
            get { return _errorCanNotDetectConcreteObjectType; }
        }

        /// <summary>
        /// Returns errorMediatorManagementFiltering, the one backing field without the underscore
        /// prefix.
        /// </summary>
        public static String ErrorMediatorManagementFiltering
        {
            get { return errorMediatorManagementFiltering; }
        }

        public static String ErrorNullScriptForRelief
        {
            get { return _errorNullScriptForRelief; }
        }

        public static String ErrorNoValidIHeroInfo
        {
            get { return _errorNoValidIHeroInfo; }
        }

        public static String ErrorNullManagementMediator
        {
            get { return _errorNullManagementMediator; }
        }

        public static String ErrorNoValidEquipmentGradation
        {
            get { return _errorNoValidEquipmentGradation; }
        }

        public static String ErrorCanNotFindEquipmentTextureUrl
        {
            get { return _errorCanNotFindEquipmentTextureUrl; }
        }

        public static String ErrorNoValidGearSlotType
        {
            get { return _errorNoValidGearSlotType; }
        }

        public static String ErrorNullEquipmentIdentifiersList
        {
            get { return _errorNullEquipmentIdentifiersList; }
        }

        public static String ErrorCanNotDetectEquipmentDictionaryForRole
        {
            get { return _errorCanNotDetectEquipmentDictionaryForRole; }
        }

        public static String ErrorJSONCollectionObjIsNotArray
        {
            get { return _errorJSONCollectionObjIsNotArray; }
        }

        public static String ErrorNoValidGearType
        {
            get { return _errorNoValidGearType; }
        }

        /// <summary>
        /// The getter's spelling differs from its backing field _errorNoСapabilityGearSlotGearType,
        /// so references to this property and to the field must be searched for separately.
        /// </summary>
        public static String ErrorNoСampatibilityGearSlotGearType
        {
            get { return _errorNoСapabilityGearSlotGearType; }
        }

        public static String ErrorCanNotFindEquipmentMeshUrl
        {
            get { return _errorCanNotFindEquipmentMeshUrl; }
        }

        public static String ErrorCanNotDetectGameObjectFromResource
        {
            get { return _errorCanNotDetectGameObjectFromResource; }
        }

        public static String ErrorCanNotDetectMeshAttachedToGameObject
        {
            get { return _errorCanNotDetectMeshAttachedToGameObject; }
        }

        public static String ErrorNoValidEquipmentSet
        {
            get { return _errorNoValidEquipmentSet; }
        }

        public static String ErrorSetPropertyMoreThenOnes
        {
            get { return _errorSetPropertyMoreThenOnes; }
        }

        /// <summary>
        /// Returns _errorNoValidPlayerTypeForDefaultPositioning even though this getter's name says
        /// Transformation.
        /// </summary>
        public static String ErrorNoValidPlayerTypeForDefaultTransformation
        {
            get { return _errorNoValidPlayerTypeForDefaultPositioning; }
        }

        public static String ErrorNoValidScenario
        {
            get { return _errorNoValidScenario; }
        }

        public static String ErrorNullIFlashCommandPack
        {
            get { return _errorNullIFlashCommandPack; }
        }

        public static String ErrorNullConfigurationRunicDoor
        {
            get { return _errorNullConfigurationRunicDoor; }
        }

        public static String ErrorNoValidObjectTypeForEffectDetection
        {
            get { return _errorNoValidObjectTypeForEffectDetection; }
        }

        public static String ErrorNullManagementDoor
        {
            get { return _errorNullManagementDoor; }
        }

        public static String ErrorNullAnimatorObject
        {
            get { return _errorNullAnimatorObject; }
        }

        public static String ErrorNoValidRuneDoorState
        {
            get { return _errorNoValidRuneDoorState; }
        }

        public static String ErrorNullIGridFillerImplementation
        {
            get { return _errorNullIGridFillerImplementation; }
        }

        public static String ErrorNoObjectsToReshuffle
        {
            get { return _errorNoObjectsToReshuffle; }
        }

        public static String ErrorNoValidRunicDoor
        {
            get { return _errorNoValidRunicDoor; }
        }

        public static String ErrorNoValidObjectTypeForLocationSetting
        {
            get { return _errorNoValidObjectTypeForLocationSetting; }
        }

        public static String ErrorNoValidPointsForParticleCommand
        {
            get { return _errorNoValidPointsForParticleCommand; }
        }

        public static String ErrorRunicDoorAmountIsMoreThanOne
        {
            get { return _errorRunicDoorAmountIsMoreThanOne; }
        }

        /// <summary>
        /// Returns the one-to-three key-count text, under which zero keys and four or more keys
        /// both fall.
        /// </summary>
        public static String ErrorRunicDoorKeyAmountIsMoreThanThreeOrZero
        {
            get { return _errorRunicDoorKeyAmountIsMoreThanThreeOrZero; }
        }

        public static String ErrorNullInstance
        {
            get { return _errorNullInstance; }
        }

        public static String ErrorNullConfigurationSlimeNew
        {
            get { return _errorNullConfigurationSlimeNew; }
        }

        public static String ErrorNullManagementSlimeNew
        {
            get { return _errorNullManagementSlimeNew; }
        }

        public static String ErrorFeatureCanNotBeImplemented
        {
            get { return _errorFeatureCanNotBeImplemented; }
        }

        public static String ErrorNoValidSlimeState
        {
            get { return _errorNoValidSlimeState; }
        }

        public static String ErrorNullConfigurationPrison
        {
            get { return _errorNullConfigurationPrison; }
        }

        public static String ErrorNullManagementPrison
        {
            get { return _errorNullManagementPrison; }
        }

        public static String ErrorNoValidPrisonState
        {
            get { return _errorNoValidPrisonState; }
        }

        public static String ErrorNoValidPrisonPoint
        {
            get { return _errorNoValidPrisonPoint; }
        }

        public static String ErrorNullIMovableStrategyImplementation
        {
            get { return _errorNullIMovableStrategyImplementation; }
        }

        public static String ErrorCanNotFindComponent
        {
            get { return _errorCanNotFindComponent; }
        }

        public static String ErrorNoValidAnimationDelayData
        {
            get { return _errorNoValidAnimationDelayData; }
        }

        public static String ErrorNoValidAnimationPerson3DAction
        {
            get { return _errorNoValidAnimationPerson3DAction; }
        }

        public static String ErrorNoValidPlayerTypeForTimeDelayInScenario
        {
            get { return _errorNoValidPlayerTypeForTimeDelayInScenario; }
        }

        public static String ErrorNoValidBackgroundTextureType
        {
            get { return _errorNoValidBackgroundTextureType; }
        }

        public static String ErrorNoValidPuzzleGameObjectForBackgroundTexture
        {
            get { return _errorNoValidPuzzleGameObjectForBackgroundTexture; }
        }

        public static String ErrorNoValidColor
        {
            get { return _errorNoValidColor; }
        }

        public static String ErrorNoValidObjectTypeForHumanoidIced
        {
            get { return _errorNoValidObjectTypeForHumanoidIced; }
        }

        public static String ErrorNullScorerObject
        {
            get { return _errorNullScorerObject; }
        }

        public static String ErrorNullLevelObjectivesPack
        {
            get { return _errorNullLevelObjectivesPack; }
        }

        public static String ErrorNoValidLevelPrimaryObjectiveType
        {
            get { return _errorNoValidLevelPrimaryObjectiveType; }
        }

        public static String ErrorNullLevelGamePlayInfo
        {
            get { return _errorNullLevelGamePlayInfo; }
        }

        public static String ErrorNoValidRuneType
        {
            get { return _errorNoValidRuneType; }
        }

        public static String ErrorNullUpdaterObject
        {
            get { return _errorNullUpdaterObject; }
        }

        public static String ErrorCanNotDetectLevelPrimaryObjectiveCriterium
        {
            get { return _errorCanNotDetectLevelPrimaryObjectiveCriterium; }
        }

        public static String ErrorNoColorProperty
        {
            get { return _errorNoColorProperty; }
        }

        public static String ErrorNoValidObjectTypeForDigging
        {
            get { return _errorNoValidObjectTypeForDigging; }
        }

        public static String ErrorNullTotalProbabilities
        {
            get { return _errorNullTotalProbabilities; }
        }

        public static String ErrorNoValidProbability
        {
            get { return _errorNoValidProbability; }
        }

        public static String ErrorNoValidLevelRestriction
        {
            get { return _errorNoValidLevelRestriction; }
        }

        public static String ErrorNullTexture
        {
            get { return _errorNullTexture; }
        }

        public static String ErrorNoValidObjectTypeForDataProvider
        {
            get { return _errorNoValidObjectTypeForDataProvider; }
        }

        public static String ErrorNoValidGroupTypes
        {
            get { return _errorNoValidGroupTypes; }
        }

        public static String ErrorNoDataForType
        {
            get { return _errorNoDataForType; }
        }

        public static String ErrorNullISingleLevelObjective
        {
            get { return _errorNullISingleLevelObjective; }
        }

        public static String ErrorNoCompatibleObjectiveCriterium
        {
            get { return _errorNoCompatibleObjectiveCriterium; }
        }

        public static String ErrorNoValidIndependentFlash
        {
            get { return _errorNoValidIndependentFlash; }
        }

        public static String ErrorNoValidDiggingMode
        {
            get { return _errorNoValidDiggingMode; }
        }

        public static String ErrorNoTypeInProbabilityDictionary
        {
            get { return _errorNoTypeInProbabilityDictionary; }
        }

        public static String ErrorAnimatedPlayerUndefined
        {
            get { return _errorAnimatedPlayerUndefined; }
        }

        public static String ErrorNoValidWorkerForGamePlayUnit
        {
            get { return _errorNoValidWorkerForGamePlayUnit; }
        }

        public static String ErrorNullCellContainer
        {
            get { return _errorNullCellContainer; }
        }

        public static String ErrorEmptyWorkersQueue
        {
            get { return _errorEmptyWorkersQueue; }
        }

        public static String ErrorNoValidWorkerMode
        {
            get { return _errorNoValidWorkerMode; }
        }

        public static String ErrorNoValidRunicDoorAmountInTrack
        {
            get { return _errorNoValidRunicDoorAmountInTrack; }
        }

        public static String ErrorWorkerError
        {
            get { return _errorWorkerError; }
        }

        public static String ErrorNullGameUnitSpecsProvider
        {
            get { return _errorNullGameUnitSpecsProvider; }
        }

        public static String ErrorNullGameUnitSpecsDictionary
        {
            get { return _errorNullGameUnitSpecsDictionary; }
        }

        public static String ErrorNullHeroAbilities
        {
            get { return _errorNullHeroAbilities; }
        }

        public static String ErrorNoEmptyScenariosQueue
        {
            get { return _errorNoEmptyScenariosQueue; }
        }

        public static String ErrorNoValidGameUnitIdentifier
        {
            get { return _errorNoValidGameUnitIdentifier; }
        }

        public static String ErrorNullMeshRenderers
        {
            get { return _errorNullMeshRenderers; }
        }

        public static String ErrorNoValidDoubleBashMode
        {
            get { return _errorNoValidDoubleBashMode; }
        }

        public static String ErrorNoValidAnimator
        {
            get { return _errorNoValidAnimator; }
        }

        /// <summary>
        /// The getter name is spelled "Enume", unlike its field. The returned string contains {0}
        /// and {1} placeholders, so it is meant to go through String.Format with two arguments
        /// before display.
        /// </summary>
        public static String ErrorOutOfRangeEnumeFormat
        {
            get { return _errorOutOfRangeEnumFormat; }
        }

        public static String ErrorNoValidPowerUpType
        {
            get { return _errorNoValidPowerUpType; }
        }

        public static String ErrorNoValidObjectTypeInUnitSpec
        {
            get { return _errorNoValidObjectTypeInUnitSpec; }
        }

        public static String ErrorNoValidPlayerInfo
        {
            get { return _errorNoValidPlayerInfo; }
        }


        /// <summary>
        /// Like every other getter here, this one returns the string set at type initialization,
        /// the same instance on each call.
        /// </summary>
        public static String ErrorNullGameUnitSpec
        {
            get { return _errorNullGameUnitSpec; }
        }

        #endregion
    }
}
