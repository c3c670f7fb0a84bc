/*
 * Base for map screens that route clicks on child colliders to per-object actions. Subclasses fill
 * Commands in InitUIHandlers during Awake, after PreInit. Start then attaches
 * UIEventRaiserGameObject to children that have a BoxCollider and hooks every raiser's Click to
 * EventWorker, which looks the clicked object up in Commands and runs its action. OnDestroy drops
 * the map and unhooks the raisers. EnableInput turns all child box colliders back on, while the
 * base DisableInput does nothing.
 */
namespace Assets.Scripts.GUI.Map
{
    using System.Collections.Generic;
    using Assets.Scripts.GUI.Engine;
    using Assets.Scripts.Shared;
    using UnityEngine;

    public abstract class EquiMapElement : MonoBehaviour
    {
        /// <summary>
        /// Keyed by the clicked child GameObject; EventWorker ignores objects that have no entry.
        /// </summary>
        protected Dictionary<GameObject, ActionClickOnMap> Commands;

        public int LastDepthValue { get; protected set; }

        protected abstract void InitUIHandlers();

        protected EquiMapElement()
        {
            // Created in the constructor so subclasses can add entries in PreInit or
            // InitUIHandlers.
            this.Commands = new Dictionary<GameObject, ActionClickOnMap>();
        }

        private void Subscribe()
        {
            // GetComponentsInChildren includes this object itself, so a collider on the root also
            // gets a raiser.
            foreach (Transform t in this.gameObject.GetComponentsInChildren<Transform>())
            {
                if (t.GetComponent<BoxCollider>() != null)
                {
                    t.gameObject.AddComponent<UIEventRaiserGameObject>();
                }
            }

            foreach (Transform t in this.gameObject.GetComponentsInChildren<Transform>())
            {
                if (t.GetComponent<BoxCollider>() != null && t.GetComponent<UIButton>() != null && t.GetComponent<UIToggle>() == null && t.GetComponent<UISlider>() == null && t.GetComponent<UIEventRaiserGameObject>() == null)
                {
                    t.gameObject.AddComponent<UIEventRaiserGameObject>();
                }
            }
        
            foreach (UIEventRaiserGameObject comp in this.gameObject.GetComponentsInChildren<UIEventRaiserGameObject>())
            {
                comp.Click += EventWorker;
            }
        }

        protected void EventWorker(object sender, EventArgsGameObject e)
        {
            try {
                // A click on an object with no registered action raises KeyNotFoundException,
                // which is swallowed so the click does nothing.
                this.Commands[e.GameObject].Execute();
            } catch(KeyNotFoundException) {
            }
        }

        protected virtual void PreInit()
        {
        }

        protected virtual void Awake()
        {
            this.PreInit();
            this.InitUIHandlers();
        }

        protected virtual void Start()
        {
            this.Subscribe();
        }

        protected virtual void Update()
        {
        }

        protected virtual void OnDestroy()
        {
            this.Commands = null;
            foreach (UIEventRaiserGameObject comp in this.gameObject.GetComponentsInChildren<UIEventRaiserGameObject>())
            {
                comp.Click -= EventWorker;
            }
        }

        public virtual void EnableInput()
        {
            this.gameObject.SetColliderStateInAllChildren(true);
        }

        public virtual void DisableInput()
        {
        }
    }
}
