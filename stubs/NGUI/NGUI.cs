// Stand-in for NGUI (Tasharen's UI kit for Unity): the widgets' state the game sets and reads
// (colour, alpha, text, sprite, texture, table, bar, stretch, anchor, button colours), AddChild and
// the current touch. Nothing is drawn; the host sends UICamera's OnPress and OnClick messages.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;
	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = Mathf.Clamp01(value); } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
	[SerializeField] string mSpriteName = "";
	[SerializeField] float mFillAmount = 1f;
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
	[SerializeField] Texture mTexture;
	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

/// <summary>Lays its children out when asked; here that is only the flag.</summary>
public class UITable : MonoBehaviour
{
	public bool repositionNow;
}

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float mValue = 1f;
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}

public class UIStretch : MonoBehaviour
{
	public Vector2 relativeSize = new Vector2(1f, 1f);
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset = Vector2.zero;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;
	public Color hover = Color.white;
	public Color pressed = Color.white;
}

public static class NGUITools
{
	/// <summary>Instantiates the prefab under the parent, on the parent's layer, with the prefab's local pose.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		go.name = prefab.name;
		Vector3 p = go.transform.localPosition, s = go.transform.localScale;
		Quaternion r = go.transform.localRotation;
		go.transform.parent = parent.transform;
		go.transform.localPosition = p;
		go.transform.localRotation = r;
		go.transform.localScale = s;
		go.layer = parent.layer;
		return go;
	}
	/// <summary>The first active camera that draws the layer.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => (c.cullingMask & (1 << layer)) != 0);
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public GameObject current;
		public GameObject pressed;
	}
	/// <summary>The touch being handled; the host sets it around the messages it sends.</summary>
	public static MouseOrTouch currentTouch;
}
