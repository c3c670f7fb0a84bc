/*
 * The messages that events carry in their Info, compared by value.
 */
namespace Assets.Scripts.Shared
{
    /// <summary>
    /// All values are const strings, so C# copies each one into every assembly that uses it at
    /// compile time. A changed value takes effect in such an assembly only after it is rebuilt.
    /// </summary>
    public static class EventMessages
    {
        /// <summary>
        /// Every value repeats its own name letter for letter, and no two names are alike, so each
        /// value picks out exactly one message.
        /// </summary>
        public const string EventAddGameObject = "EventAddGameObject";
        public const string EventBasePlayerObjectEquipmentChanged = "EventBasePlayerObjectEquipmentChanged";
        public const string EventFallDownEffectsStopInternalUsing = "EventFallDownEffectsStopInternalUsing";
        /// <summary>
        /// Info is a plain string property, so nothing limits it to these values. A hand-typed
        /// literal that differs from the constant by one letter or by case still compiles, and
        /// under C#'s ordinal, case-sensitive string == it never matches; compare against the
        /// constant instead.
        /// </summary>
        public const string EventLevelObjectivesAchieved = "EventLevelObjectivesAchieved";
        /// <summary>
        /// EventLevelObjectivesAreLost is itself the start of
        /// EventLevelObjectivesAreLostBySpecialCase. A StartsWith test on the shorter value catches
        /// both messages, while == tells them apart.
        /// </summary>
        public const string EventLevelObjectivesAreLost = "EventLevelObjectivesAreLost";
        public const string EventLevelObjectivesAreLostBySpecialCase = "EventLevelObjectivesAreLostBySpecialCase";
        public const string EventLevelObjectivesAtRestriction = "EventLevelObjectivesAtRestriction";
        public const string EventLocationTypeChanged = "EventLocationTypeChanged";
        /// <summary>
        /// EventMeetLastTrackedPoint is a prefix of every EventMeetLastTrackedPointAt value below,
        /// including the Players one at the end of the class. A StartsWith test on it catches the
        /// whole group, and == is needed to catch the bare message alone.
        /// </summary>
        public const string EventMeetLastTrackedPoint = "EventMeetLastTrackedPoint";
        public const string EventMeetLastTrackedPointAtCollectMatch = "EventMeetLastTrackedPointAtCollectMatch";
        public const string EventMeetLastTrackedPointAtDigging = "EventMeetLastTrackedPointAtDigging";
        public const string EventMeetLastTrackedPointAtDoubleBash = "EventMeetLastTrackedPointAtDoubleBash";
        public const string EventMeetLastTrackedPointAtDoubleThrow = "EventMeetLastTrackedPointAtDoubleThrow";
        public const string EventMeetLastTrackedPointAtExplosiveArrow = "EventMeetLastTrackedPointAtExplosiveArrow";
        public const string EventMeetLastTrackedPointAtIcedHumanoid = "EventMeetLastTrackedPointAtIcedHumanoid";
        public const string EventMeetLastTrackedPointAtKnifeBash = "EventMeetLastTrackedPointAtKnifeBash";
        public const string EventMeetLastTrackedPointAtKnifeThrow = "EventMeetLastTrackedPointAtKnifeThrow";
        public const string EventMeetLastTrackedPointAtPreciseShot = "EventMeetLastTrackedPointAtPreciseShot";
        public const string EventMeetLastTrackedPointAtRunicDoor = "EventMeetLastTrackedPointAtRunicDoor";
        public const string EventMeetLastTrackedPointAtSlimes = "EventMeetLastTrackedPointAtSlimes";
        public const string EventMeetLastTrackedPointAtThreePartsBreakable = "EventMeetLastTrackedPointAtThreePartsBreakable";
        public const string EventMeetLastTrackedPointAtShieldBash = "EventMeetLastTrackedPointAtShieldBash";
        public const string EventMeetLastTrackedPointAtSwipe = "EventMeetLastTrackedPointAtSwipe";
        public const string EventMeetLastTrackedPointAtSwordBash = "EventMeetLastTrackedPointAtSwordBash";
        public const string EventMeetLastTrackedPointAtSwordThrow = "EventMeetLastTrackedPointAtSwordThrow";
        public const string EventMeetLastTrackedPointAtVolleyShot = "EventMeetLastTrackedPointAtVolleyShot";
        public const string EventMeetLastTrackedPointAtWildSwing = "EventMeetLastTrackedPointAtWildSwing";
        public const string EventMeetLastTrackedPointAtWorkerCreatorPowerUp = "EventMeetLastTrackedPointAtWorkerCreatorPowerUp";
        public const string EventMoveBottomEnd = "EventMoveBottomEnd";
        public const string EventMoveToPositionEnd = "EventMoveToPositionEnd";
        public const string EventMovementStopInternalUsing = "EventMovementStopInternalUsing";
        public const string EventObjectAddedToTrack = "EventObjectAddedToTrack";
        public const string EventObjectRemoveFromTrack = "EventObjectRemoveFromTrack";
        public const string EventPuzzleEnemyDestruction = "EventPuzzleEnemyDestruction";
        public const string EventPuzzleEnemyHealthDecreased = "EventPuzzleEnemyHealthDecreased";
        public const string EventRefreshLabelForPlayer = "EventRefreshLabelForPlayer";
        public const string EventRemoveGameObject = "EventRemoveGameObject";
        /// <summary>
        /// The prefix EventRequireOpenUpdateAt is shared by every value of this run and by the
        /// Players value at the end of the class, and by no other constant. A prefix test on Info
        /// selects exactly this group.
        /// </summary>
        public const string EventRequireOpenUpdateAtCollectMatch = "EventRequireOpenUpdateAtCollectMatch";
        public const string EventRequireOpenUpdateAtCreatorPowerUp = "EventRequireOpenUpdateAtCreatorPowerUp";
        public const string EventRequireOpenUpdateAtDigging = "EventRequireOpenUpdateAtDigging";
        public const string EventRequireOpenUpdateAtDoubleBash = "EventRequireOpenUpdateAtDoubleBash";
        public const string EventRequireOpenUpdateAtDoubleThrow = "EventRequireOpenUpdateAtDoubleThrow";
        public const string EventRequireOpenUpdateAtIcedHumanoid = "EventRequireOpenUpdateAtIcedHumanoid";
        public const string EventRequireOpenUpdateAtKnifeBash = "EventRequireOpenUpdateAtKnifeBash";
        public const string EventRequireOpenUpdateAtKnifeThrow = "EventRequireOpenUpdateAtKnifeThrow";
        public const string EventRequireOpenUpdateAtPreciseShot = "EventRequireOpenUpdateAtPreciseShot";
        public const string EventRequireOpenUpdateAtRunicDoor = "EventRequireOpenUpdateAtRunicDoor";
        public const string EventRequireOpenUpdateAtSlimes = "EventRequireOpenUpdateAtSlimes";
        public const string EventRequireOpenUpdateAtThreePartsBreakable = "EventRequireOpenUpdateAtThreePartsBreakable";
        public const string EventRequireOpenUpdateAtShieldBash = "EventRequireOpenUpdateAtShieldBash";
        public const string EventRequireOpenUpdateAtSwipe = "EventRequireOpenUpdateAtSwipe";
        public const string EventRequireOpenUpdateAtSwordBash = "EventRequireOpenUpdateAtSwordBash";
        public const string EventRequireOpenUpdateAtSwordThrow = "EventRequireOpenUpdateAtSwordThrow";
        public const string EventRequireOpenUpdateAtVolleyShot = "EventRequireOpenUpdateAtVolleyShot";
        public const string EventRequireOpenUpdateAtWildSwing = "EventRequireOpenUpdateAtWildSwing";
        public const string EventRunicDoorOpened = "EventRunicDoorOpened";
        public const string EventScenariosAddedEffectEnd = "EventScenariosAddedEffectEnd";
        /// <summary>
        /// The value keeps exactly the spelling Chanaged, so code that matches the score message
        /// must use this constant rather than a correctly spelt literal.
        /// </summary>
        public const string EventScoreChanaged = "EventScoreChanaged";
        public const string EventSoundExplosionPlayed = "EventSoundExplosionPlayed";
        public const string EventSoundInvokeForPlayer = "EventSoundInvokeForPlayer";
        public const string EventSoundInvokeForPuzzle = "EventSoundInvokeForPuzzle";
        public const string EventSoundParticlePlayed = "EventSoundParticlePlayed";
        public const string EventStartMoveGameObject = "EventStartMoveGameObject";
        public const string EventStartOwnListWorker = "EventStartOwnListWorker";
        public const string EventStopAnimationScenario = "EventStopAnimationScenario";
        /// <summary>
        /// The value keeps exactly the spelling Oject, as the name does, so only the constant
        /// matches it.
        /// </summary>
        public const string EventStopCommandAppearPlayerOject = "EventStopCommandAppearPlayerOject";
        public const string EventStopEffectAtGameObject = "EventStopEffectAtGameObject";
        public const string EventStopLastAnimationScenario = "EventStopLastAnimationScenario";
        public const string EventStopOwnListWorker = "EventStopOwnListWorker";
        public const string EventStopPartScenarioViaCommand = "EventStopPartScenarioViaCommand";
        public const string EventSubscribeSound = "EventSubscribeSound";
        public const string EventTrackStartWork = "EventTrackStartWork";
        public const string EventTrackStopWork = "EventTrackStopWork";
        public const string EventTransparencyZero = "EventTransparencyZero";
        public const string EventWorkersQueueFinish = "EventWorkersQueueFinish";
        /// <summary>
        /// These two sit after the alphabetical run but behave like the rest. A constant's place in
        /// the class has no effect on its value or on how it is matched.
        /// </summary>
        public const string EventMeetLastTrackedPointAtPlayers = "EventMeetLastTrackedPointAtPlayers";
        public const string EventRequireOpenUpdateAtPlayers = "EventRequireOpenUpdateAtPlayers";
    }
}
