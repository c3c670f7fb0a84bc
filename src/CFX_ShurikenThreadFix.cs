/*
 * On every enable, turns off emission on all child particle systems, then one frame later turns
 * emission back on and restarts each system together with its children.
 */
using System.Collections;
using UnityEngine;


public class CFX_ShurikenThreadFix : MonoBehaviour
{
    ParticleSystem[] systems;

	void OnEnable()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (var ps in systems)
		{
			ps.enableEmission = false;
		}
		StartCoroutine("WaitFrame");
	}

    IEnumerator WaitFrame()
    {
        yield return null;
        foreach (var ps in systems)
        {
            ps.enableEmission = true;
            ps.Play(true);
        }
    }
}
