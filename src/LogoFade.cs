/*
 * Runs the startup splash. It fades the logo in, fades the screen out through GUIFade, then fades
 * in the loading texture and label before leaving the scene. Awake initializes the fade so it is
 * ready before Start begins the sequence. When the platform supports a genuine-build check, a
 * genuine build loads "Menu" and any other build opens url; without the check it loads "Menu".
 */
using System.Collections;
using UnityEngine;

public class LogoFade : MonoBehaviour
{
	public AudioClip splashSound;
	
	public AudioSource audi;
	
	public UITexture logo;
	public UITexture loading;
    public UILabel label;
	
	public GUIFade fade;
	
	public string url;
	
	private void Awake()
	{
		fade.InitializeGUIComponent();
	}
	
	private void Start()
	{
		// Stops the screen from sleeping during the splash. This is a global setting, so it stays
		// in effect after this scene.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartCoroutine(splasher());
	}
	
	private IEnumerator splasher()
	{
        yield return new WaitForSeconds(1);
        yield return StartCoroutine(PlaySplash());
		yield return new WaitForSeconds(0.25f);
        
		if (Application.genuineCheckAvailable)
        {
            if (Application.genuine)
            {
                Application.LoadLevel("Menu");
            }
            else
            {
                Application.OpenURL(url);
            }
        }
        else
        {
            Application.LoadLevel("Menu");
        }
	}
	
	private IEnumerator PlaySplash()
	{
        if (splashSound != null)
        {
            audi.PlayOneShot(splashSound);
        }
		
		
		// Each frame adds its elapsed time, so the fade takes about one second; at 60 fps each
		// frame adds about 0.017.
		while(logo.alpha < 1)
		{
			logo.alpha += Time.deltaTime;
			yield return null;
		}
		
		yield return new WaitForSeconds(1);
        fade.FadeOut();
		yield return new WaitForSeconds(1.5f);

		
		
		// The loop stops on the loading texture's alpha, and the label rises by the same amount
		// each frame.
		while (loading.alpha < 1)
		{
			loading.alpha += Time.deltaTime;
            label.alpha += Time.deltaTime;
			yield return null;
		}
	}
}
