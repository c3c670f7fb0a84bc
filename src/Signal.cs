/*
 * Holds a cell state value for other code to read and write; its Start and Update do nothing.
 */
using Assets.Scripts.Shared;
using UnityEngine;

public class Signal : MonoBehaviour
{
    private CellStateEnum _cellStateEnumProperty;

    public Signal()
    {
    }

    public CellStateEnum CellStateEnumProperty
    {
        get { return _cellStateEnumProperty; }
        set { _cellStateEnumProperty = value; }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
