/*
 * Plays a frame-by-frame splash animation, then shows the loading object and loads "Menu". After a
 * 2.5 second delay it starts the optional sound and shows each texture in turn. The frames are
 * spaced so the whole run takes about five seconds.
 */
using UnityEngine;
using System.Collections;

public class TorreNixSplash : MonoBehaviour
{
	public AudioClip splashSound;

    public int length = 126;

    public string nameBase = "torrenix";
    public string path = "Assets/Graphics/Splashscreen/";
    public Texture[] textures;
    public AudioSource audi;
	
	public UITexture uiTexture;
	public GameObject splash;
	public GameObject loading;

    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        StartCoroutine(splasher());
    }

    private IEnumerator splasher()
    {
        yield return StartCoroutine(PlaySplash());
        
        yield return new WaitForSeconds(0.5f);
		// Hides the splash and shows the loading object before the scene change is requested.
		splash.SetActive (false);
		loading.SetActive(true);
        Application.LoadLevel("Menu");
    }

    private IEnumerator PlaySplash()
    {
        yield return new WaitForSeconds(2.5f);

        // For example, 125 textures give 0.04 seconds per frame. An empty array makes this
        // infinite, but the loop below then runs zero times.
        float waitTime = 5.0f / (float)textures.Length;

        if (splashSound != null)
        {
            audi.PlayOneShot(splashSound);
        }
        
        for (int i = 0; i < textures.Length; i++)
        {
            uiTexture.mainTexture = textures[i];
            yield return new WaitForSeconds(waitTime);
        }

    }
}
