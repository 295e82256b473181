/*
 * Fades a full-screen sprite while its collider blocks input. Fade steps use
 * UpdateController.unpausedRealtime rather than Time.deltaTime. isFading is true for the duration,
 * so callers can poll it to wait.
 */
using System.Collections;
using UnityEngine;

public class GUIFade : MonoBehaviour, IGUIComponent
{
    #region Public Variables ---------------------------------------------------------------------------

    public bool isFading;

    #endregion

    #region Private Variables --------------------------------------------------------------------------

    private UISprite sprite;
    private BoxCollider col;

    #endregion

    public void InitializeGUIComponent()
    {
        sprite = GetComponentInChildren<UISprite>();
        col = GetComponent<BoxCollider>();
    }

    public void FadeIn()
    {
        StartCoroutine(In());
    }

    public void FadeOut()
    {
        StartCoroutine(Out());
    }

    private IEnumerator In()
    {
        col.enabled = true;
        isFading = true;
        // Alpha falls from 1.5 to zero or below, then the collider is released.
        float t = 1.5f;
        while (t > 0)
        {
            t -= UpdateController.unpausedRealtime;
            sprite.alpha = t;
            yield return null;
        }
        isFading = false;
        col.enabled = false;
    }

    private IEnumerator Out()
    {
        col.enabled = true;
        isFading = true;
        float t = 0;
        while (t < 1.5f)
        {
            t += UpdateController.unpausedRealtime;
            sprite.alpha = t;
            yield return null;
        }
        // The collider stays enabled after Out, so input remains blocked while the screen is faded
        // out.
        isFading = false;        
    }
}
