/*
 * Opens the configured url when clicked.
 */
using UnityEngine;

public class URLButton : MonoBehaviour
{
    public string url;

    private void OnClick()
    {
        Application.OpenURL(url);
    }
}
