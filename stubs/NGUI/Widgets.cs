// Stands in for the NGUI kit: widgets and panels (UIRect, UIWidget, UILabel, UISprite, UITexture, UIPanel).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int depth;
    public int width = 100;
    public int height = 100;

    public override float alpha { get { return color.a; } set { color.a = Mathf.Clamp01(value); } }
    /// <summary>
    /// Does nothing here. NGUI's UIWidget rounds its position to whole pixels.
    /// </summary>
    public virtual void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text = "";
    public int fontSize = 16;
    public Color effectColor = Color.black;
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;

    public override void MakePixelPerfect()
    {
        if (mainTexture == null) return;
        width = mainTexture.width;
        height = mainTexture.height;
    }
}

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1f;
    public int depth;
    public int startingRenderQueue = 3000;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion = new Vector4(0, 0, 100, 100);

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public float width { get { return baseClipRegion.z; } }
    public float height { get { return baseClipRegion.w; } }

    // The clipped area: x, y its lower left corner, then its size.
    public void SetRect(float x, float y, float width, float height)
    {
        baseClipRegion = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
    }
}
