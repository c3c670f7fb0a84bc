/*
 * Controls sound effects and music: separate on/off flags, settings loading, component setup, and
 * playback of map music, location themes and single clips. InitGameplayManagers hands in the
 * object tracker and the cell supervisor, and the backing track can be faded in or out over a
 * duration.
 */
using Assets.Scripts.GamePlay;
using Assets.Scripts.GameObjects.BaseGameObjects;
using Assets.Scripts.Shared;
using UnityEngine;

namespace Assets.Scripts.Interfaces
{
    public interface ISoundManager
    {
        bool StateSound { get; set; }
        bool StateMusic { get; set; }

        void InitComponentsWithSettings();
        void InitGameplayManagers(
           IObjectTracker<PuzzleGameObject> objectTracker, 
           ICellSuperVisor cellSuperVisor);
       /// <summary>
       /// Загрузить настройки проигрывания 
       /// </summary>
        void LoadSettings();
        void PlayMapMusic();
        void PlayLocationTheme(LocationTypeEnum type);
        void PlaySoundOneShot(AudioClip clip);
        void PlaySound(AudioClip clip);
        void FadeOutBackingTrack(float duration);
        void FadeInBackingTrack(float duration);
    }//interface ISoundManager
}//namespace
