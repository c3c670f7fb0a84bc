/*
 * A colored bar placed directly in world space. Its X, Y and point setters write world coordinates
 * unchanged, with a fixed Z, and keep the single-axis and point fields in step. Setting Color
 * recolors the renderer's material at once, and the bar starts red on wake-up.
 */
using Assets.Scripts.Shared;
using UnityEngine;

public class MixFillBar : MonoBehaviour
{
    private ColorEnum _color;
    private float _coordinateXFloat;
    private float _coordinateYFloat;
    private FloatPoint _coordinates;
    /// <summary>
    /// The setter is private, so nothing outside can move the bar off this depth; every position
    /// setter reuses it.
    /// </summary>
    private float _fixedZPosition = -0.001f;

    public MixFillBar()
    {
    }

    public ColorEnum Color
    {
        get { return _color; }
        set
        {
            _color = value;
            SetMaterialColor();
        }
    }

    /// <summary>
    /// A world X, not a grid column; it also updates Coordinates.X.
    /// </summary>
    public float CoordinateXFloatFloat
    {
        get { return _coordinateXFloat; }
        set
        {
            _coordinateXFloat = value;
            var temp = transform.position;
            transform.position = new Vector3(
                _coordinateXFloat,
                temp.y,
                FixedZPosition
                );
            _coordinates.X = _coordinateXFloat;
        }
    }

    /// <summary>
    /// Holds a float world Y despite its name; it also updates Coordinates.Y.
    /// </summary>
    public float CoordinateY
    {
        get { return _coordinateYFloat; }
        set
        {
            _coordinateYFloat = value;
            var temp = transform.position;
            transform.position = new Vector3(
                temp.x,
                _coordinateYFloat,
                FixedZPosition
                );
            _coordinates.Y = _coordinateYFloat;
        }
    }

    /// <summary>
    /// Sets both axes and both single-axis fields together.
    /// </summary>
    public virtual FloatPoint Coordinates
    {
        get { return _coordinates; }
        set
        {
            _coordinates = value;
            transform.position = new Vector3(
                _coordinates.X,
                _coordinates.Y,
                FixedZPosition
                );
            _coordinateXFloat = _coordinates.X;
            _coordinateYFloat = _coordinates.Y;
        }
    }

    public float FixedZPosition
    {
        get { return _fixedZPosition; }
        private set { _fixedZPosition = value; }
    }

    private void SetMaterialColor()
    {
        // Each listed color writes a fixed RGB value, and any other ColorEnum value leaves the
        // material's color unchanged. renderer.material gives this renderer its own material
        // instance, so other objects using the same material keep their color.
        switch (_color)
        {
            case ColorEnum.Blue:
                renderer.material.color = new Color(0f, 0.4862745f, 0.7647059f);
                break;
            case ColorEnum.Green:
                renderer.material.color = new Color(0.26666668f, 0.5686275f, 0.42352942f);
                break;
            case ColorEnum.Purple:
                renderer.material.color = new Color(0.5647059f, 0.11764706f, 0.47058824f);
                break;
            case ColorEnum.Red:
                renderer.material.color = new Color(0.85882354f, 0.12941177f, 0.29803923f);
                break;
            case ColorEnum.Yellow:
                renderer.material.color = new Color(0.972549f, 0.7647059f, 0);
                break;
        }
    }

    private void Awake()
    {
        // Goes through the setter, so the material itself is recolored on wake-up, not only the
        // field.
        Color = ColorEnum.Red;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
