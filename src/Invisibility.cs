/*
 * Fades a model in or out by swapping its child renderers to a dissolve material and animating a
 * line color and dissolve value over time. InvisibilityOn and InvisibilityOff start the
 * coroutines; setting the public inv or vis flag does the same on the next Update and clears the
 * flag. Initialize must run first to fill rends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Invisibility : MonoBehaviour, IInitialize
{
	//===
	
	public Color colorFrom;
	public Color colorTo;
	public Material defaultMat;
	public Material dissolveMat;
	public List<Renderer> rends;
	
	//===
	
	public bool inv;
	public bool vis;
	float fadeTime=2f;
	
	#region IInitialize implementation
	
	public void Initialize ()
	{
		rends=new List<Renderer>(GetComponentsInChildren<Renderer>());
	}
	
	#endregion
	
	public void InvisibilityOn()
	{
		StartCoroutine(Invis());
	}
	
	public void InvisibilityOff()
	{
		StartCoroutine(Vis());
	}
	
	void Update()
	{
		if(inv)
		{
			inv=false;
			InvisibilityOn();
		}
		
		if(vis)
		{
			vis=false;
			InvisibilityOff();
		}
	}
	
	IEnumerator Invis()
	{
		foreach(Renderer rend in rends)
		{
			rend.material=dissolveMat;
		}
		
		// t runs from 1.2 to just below -0.2, a span of 1.4; with fadeTime 2 the rate is 0.5 per
		// second, so the fade lasts about 2.8 s. Color.Lerp clamps t, so the color holds its end
		// values outside 0 to 1.
		float t=1.2f;
		float r=1f/fadeTime;
		
		while(t>-0.2)
		{
			t-=Time.deltaTime*r;
			
			Color newColor=Color.Lerp(colorTo,colorFrom,t);
			
			foreach(Renderer rend in rends)
			{
				rend.material.SetColor("_LineColor",newColor);
				rend.material.SetFloat("_DissolveVal",t);
			}
			
			yield return UpdateController.CoroutineState();
		}
	}
	
	IEnumerator Vis()
	{
		foreach(Renderer rend in rends)
		{
			rend.material=dissolveMat;
		}
		
		// Mirror of Invis: t climbs from -0.2 past 1.2, with the colors lerped in the opposite
		// order.
		float t=-0.2f;
		float r=1f/fadeTime;
		
		while(t<1.2)
		{
			t+=Time.deltaTime*r;
			
			Color newColor=Color.Lerp(colorFrom,colorTo,t);
			
			foreach(Renderer rend in rends)
			{
				rend.material.SetColor("_LineColor",newColor);
				rend.material.SetFloat("_DissolveVal",t);
			}
			
			yield return UpdateController.CoroutineState();
		}
	}
}
