/*
 * Stand-in for the Detonator explosion plug-in: an explosion is a visual effect of the renderer, so
 * Explode only counts how often it went off.
 */
using UnityEngine;

public class Detonator : MonoBehaviour
{
    public int explodeCount;

    public void Explode()
    {
        explodeCount++;
    }
}
