/*
 * Exposes Unity's StartCoroutine, so code holding this interface can start coroutines on the
 * implementer.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Interfaces
{
    public interface ICoroutine
    {    
        Coroutine StartCoroutine(IEnumerator routine);
    }
}
