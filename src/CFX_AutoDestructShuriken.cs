/*
 * Once enabled, checks every half second whether its particle system and child systems still have
 * particles, and when none remain it deactivates the object if OnlyDeactivate is set or destroys
 * it otherwise.
 */
using System.Collections;

using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    private void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    private IEnumerator CheckIfAlive()
    {
	    while(true)
	    {
		    yield return new WaitForSeconds(0.5f);
		    if(!gameObject.particleSystem.IsAlive(true))
		    {
			    if(OnlyDeactivate)
			    {
				    gameObject.SetActive(false);
			    }
			    else
			    {
				    GameObject.Destroy(gameObject);
			    }
			    break;
		    }
	    }
    }
}
