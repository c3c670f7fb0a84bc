/*
 * Registers its GameObject with UIMapLevelManager as the map background button when it starts.
 */
namespace Assets.Scripts.GUI.Map
{
    using UnityEngine;
    
    public class MapTouchAreaInitializer : MonoBehaviour
    {
        protected void Start()
        {
            UIMapLevelManager.Instance.AddMapBackroundButton(this.gameObject);
        }
    }
}
