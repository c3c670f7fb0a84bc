/*
 * An enemy piece that mirrors its text and grid position onto a companion object from its
 * configuration (ComponentCustom) and destroys that companion along with itself. Setters update
 * the companion first, then run the base positioning. Every access checks that the companion
 * exists, so an enemy without one behaves like a plain puzzle object.
 */
using Assets.Scripts.Shared;
using System;
using UnityEngine;

namespace Assets.Scripts.GameObjects.BaseGameObjects
{
    public class Enemy : PuzzleGameObject
    {
        public Enemy()
        {
        }

        public override string Text {
            get {
                // ComponentCustom is a Unity object, so the implicit bool test also treats a
                // destroyed companion as absent and yields an empty string.
                return Configuration.ComponentCustom ? Configuration.ComponentCustom.Text : string.Empty;
            }
            set {
                if (Configuration.ComponentCustom != null) {
                    Configuration.ComponentCustom.Text = value;
                }
            }
        }

        public override int CoordinateX {
            get {
                return base.CoordinateX;
            }
            // The companion moves first. The base setter then moves this object and rechecks its
            // grid visibility.
            set {  
                if (Configuration.ComponentCustom != null)
                {
                    Configuration.ComponentCustom.CoordinateX = value;
                } 
                base.CoordinateX = value;
            }
        }

        public override int CoordinateY {
            get {
                return base.CoordinateY;
            }
            set {
                if (Configuration.ComponentCustom != null)
                {
                    Configuration.ComponentCustom.CoordinateY = value;
                }
                base.CoordinateY = value;
            }
        }

        public override Point Coordinates {
            get {
                return base.Coordinates;
            }
            set {
                if (Configuration.ComponentCustom != null)
                {
                    Configuration.ComponentCustom.Coordinates = value;
                }
                base.Coordinates = value;
            }
        }

        public override void DestroyPuzzleObject()
        {
            // The base call destroys this GameObject immediately. The companion goes through
            // Destroy, which Unity defers to the end of the frame.
            base.DestroyPuzzleObject();
            try
            {
                if (Configuration.ComponentCustom.gameObject != null)
                {
                    Destroy(Configuration.ComponentCustom.gameObject);
                }
            }
            catch(MissingReferenceException)
            {
                return;
            }
            catch(MissingComponentException)
            {
                return;
            }
            catch(NullReferenceException)
            {
                return;
            }
        }
    }
}
