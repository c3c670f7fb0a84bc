/*
 * Each frame, calls every action attached to BackButtonAction when Escape is pressed; Unity also
 * reports the Android back button as Escape.
 */
using System;

using Assets.Scripts.Shared;

using UnityEngine;

namespace Assets.Scripts.Navigation
{
    internal class BackButtonManager : UnitySingleton<BackButtonManager>
    {
        public Action BackButtonAction;

        private BackButtonManager()
        {
        }

        protected void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape) && BackButtonAction != null)
            {
                BackButtonAction();
            }
        }
    }
}
