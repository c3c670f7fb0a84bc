using UnityEngine;

public class MAP_Service : MonoBehaviour {
    // Use this for initialization
	void Start () {
	    if (guiText) {
           string info =  string.Format("{0:F0}x{1:F0}",
                                          Screen.width,
                                          Screen.height);
           
            guiText.text  = info;
	    }
    }
	
	// Update is called once per frame
	void Update () {
	}
}
