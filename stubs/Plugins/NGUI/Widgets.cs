/*
 * Stand-in for the NGUI plug-in: the drawn parts of the UI. Widgets (sprites, labels, textures) and
 * panels keep the state the game sets: depth, colour, sprite name, text, texture, anchors. Nothing is
 * drawn and there is no screen layout; the player program's "show" reads the state.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of widgets and panels: the four anchors that tie its edges to a target.</summary>
public abstract class UIRect : MonoBehaviour
{
    /// <summary>An edge's anchor: the target, the point on it (0 left/bottom .. 1 right/top) and a pixel offset.</summary>
    public struct AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public AnchorPoint leftAnchor;
    public AnchorPoint rightAnchor;
    public AnchorPoint bottomAnchor;
    public AnchorPoint topAnchor;

    /// <summary>Anchors the edges to the target's edges, each with its pixel offset.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        var target = go != null ? go.transform : null;
        leftAnchor.Set(target, 0f, left);
        bottomAnchor.Set(target, 0f, bottom);
        rightAnchor.Set(target, 1f, right);
        topAnchor.Set(target, 1f, top);
    }

    /// <summary>With no screen layout in the stand-in, the anchors are only kept; there is nothing to recompute.</summary>
    public void ResetAndUpdateAnchors()
    {
    }
}

/// <summary>Base of the drawn widgets; a higher depth draws on top.</summary>
public class UIWidget : UIRect
{
    public int depth;
    public Color color = Color.white;
}

public class UISprite : UIWidget
{
    private float _fillAmount = 1f;

    public string spriteName;

    /// <summary>The filled part of the sprite, 0..1.</summary>
    public float fillAmount
    {
        get { return _fillAmount; }
        set { _fillAmount = Mathf.Clamp01(value); }
    }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

/// <summary>A panel groups widgets; a clipped panel shows its content shifted by the clip offset.</summary>
public class UIPanel : UIRect
{
    public Vector2 clipOffset;
}

/// <summary>The root of the UI hierarchy.</summary>
public class UIRoot : MonoBehaviour
{
}

/// <summary>The camera that sends the UI its input; every awake one is in the list.</summary>
public class UICamera : MonoBehaviour
{
    public static readonly List<UICamera> list = new List<UICamera>();

    private void Awake()
    {
        list.Add(this);
    }

    private void OnDestroy()
    {
        list.Remove(this);
    }
}
