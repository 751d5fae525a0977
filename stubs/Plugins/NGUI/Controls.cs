// Stand-in for the NGUI plug-in (not its code): the input controls, holding what is set.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}

public class UICheckbox : MonoBehaviour
{
    bool mChecked;

    public bool isChecked
    {
        get { return mChecked; }
        set { mChecked = value; }
    }
}

public class UISlider : MonoBehaviour
{
    float mValue = 1f;

    public float sliderValue
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}
