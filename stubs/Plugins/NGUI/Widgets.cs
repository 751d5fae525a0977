// Stand-in for the NGUI plug-in (not its code): the widgets the scripts use, holding what is set.
using UnityEngine;

// Base of the drawn widgets; nothing is drawn.
public class UIWidget : MonoBehaviour
{
    Color mColor = Color.white;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }
}

public class UILabel : UIWidget
{
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }
}

public class UISprite : UIWidget
{
    string mSpriteName = "";

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}

// Its material exists from the first read; mainTexture is what it shows.
public class UITexture : UIWidget
{
    Material mMaterial;

    public Material material
    {
        get
        {
            if (mMaterial is null)
                mMaterial = new Material { name = name };
            return mMaterial;
        }
        set { mMaterial = value; }
    }
}
