/*
 * Stand-in for the NGUI plug-in: the controls the player works. A button runs its onClick list when it
 * gets NGUI's OnClick message and is enabled; toggles, progress bars, sliders and inputs keep their
 * value and run their onChange/onSubmit list when it changes or is submitted (a clicked slider goes to its
 * other end); a grid lays out its children in cells; a scroll view keeps its panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of buttons: the look state (normal, hover, pressed, disabled).</summary>
public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled
    }

    public State state { get; private set; }

    /// <summary>Sets the look state; there is no colour tween in the stand-in, so instant or not is the same.</summary>
    public void SetState(State state, bool instant)
    {
        this.state = state;
    }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>Enabled while the component and its collider (if it has one) are; turning it off disables the collider and shows the disabled state.</summary>
    public bool isEnabled
    {
        get { return enabled && (collider == null || collider.enabled); }
        set
        {
            if (isEnabled == value) return;
            if (collider != null) collider.enabled = value;
            else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    private void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}

/// <summary>
/// A check box, or a tab when it has a group: turning one of a group on turns the others off. Its
/// value is the view's startsActive until it starts; on start, and on every change after, onChange runs
/// with current set to it.
/// </summary>
public class UIToggle : MonoBehaviour
{
    public static UIToggle current;

    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private bool _started;
    private bool _isActive;

    public bool value
    {
        get { return _started ? _isActive : startsActive; }
        set
        {
            if (_started) Set(value);
            else startsActive = value;
        }
    }

    private void Start()
    {
        _started = true;
        _isActive = !startsActive;
        Set(startsActive);
    }

    /// <summary>A click flips a check box; a tab that is on stays on.</summary>
    private void OnClick()
    {
        if (!enabled || (collider != null && !collider.enabled)) return;
        value = group != 0 || !value;
    }

    private void Set(bool state)
    {
        if (_isActive == state) return;
        if (state && group != 0)
            foreach (var other in FindObjectsOfType<UIToggle>())
                if (other != this && other.group == group) other.value = false;
        _isActive = state;
        var previous = current;
        current = this;
        EventDelegate.Execute(onChange);
        current = previous;
    }
}

/// <summary>A bar filled to its value, 0..1; onChange runs, with current set to it, when the value changes.</summary>
public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    private float _value = 1f;

    public float value
    {
        get { return _value; }
        set
        {
            float clamped = Mathf.Clamp01(value);
            if (_value == clamped) return;
            _value = clamped;
            var previous = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = previous;
        }
    }
}

/// <summary>A progress bar that the player drags; with no thumb position in the stand-in, a click moves it to the other end.</summary>
public class UISlider : UIProgressBar
{
    private void OnClick()
    {
        if (!enabled || (collider != null && !collider.enabled)) return;
        value = value < 0.5f ? 1f : 0f;
    }
}

/// <summary>A text box: it keeps its text; Submit runs onSubmit with current set to it.</summary>
public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public List<EventDelegate> onSubmit = new List<EventDelegate>();

    public string value = "";

    public void Submit()
    {
        var previous = current;
        current = this;
        EventDelegate.Execute(onSubmit);
        current = previous;
    }
}

/// <summary>Lays out its (active) children in cells, in child order, by lines of maxPerLine (0: one line).</summary>
public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;

    public void Reposition()
    {
        Place(GetChildList());
    }

    /// <summary>Moves the child under the grid (keeping its world position) and lays the cells out again.</summary>
    public void AddChild(Transform trans)
    {
        trans.parent = transform;
        Reposition();
    }

    /// <summary>Leaves the child out of the layout (it stays under the grid) and lays out the rest again.</summary>
    public bool RemoveChild(Transform t)
    {
        var list = GetChildList();
        if (!list.Remove(t)) return false;
        Place(list);
        return true;
    }

    private List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
        }
        return list;
    }

    private void Place(List<Transform> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i;
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            var t = list[i];
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * along, -cellHeight * line, t.localPosition.z)
                : new Vector3(cellWidth * line, -cellHeight * along, t.localPosition.z);
        }
    }
}

/// <summary>A scrollable area: its content moves inside the clipping panel on the same object.</summary>
public class UIScrollView : MonoBehaviour
{
    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }
}

/// <summary>Lets dragging its object scroll the given scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
