/*
 * Flashes the renderer to a red version of its default material for 0.1 s per hit; deactivation
 * stops a running flash so the default material stays.
 */
using UnityEngine;
using System.Collections;

public class HitFlicker : MonoBehaviour, IObjectComponent, IInitialize 
{
	private Renderer rend;
	
	public Material defaultMat;
	public Material redMat;
	
	public void Initialize()
	{
		rend = GetComponent<Renderer>();					
		// The red material is derived from defaultMat, so defaultMat must be set before
		// Initialize.
		redMat = Singleton.GetVariableContainer().GetRedMaterial(defaultMat);
	}
	
	public void ActivateObjectComponent()
	{
		ResetMaterial();
	}
	
	public void DeactivateObjectComponent()
	{
		StopAllCoroutines();
		ResetMaterial();
	}
	
	public void DoTheFlick()
	{
		StartCoroutine(Flicker());
	}
	
	private void ResetMaterial()
	{
		rend.material = defaultMat;

	}
	IEnumerator Flicker()
	{
		rend.material = redMat;
		yield return new WaitForSeconds(0.1f);
		
		ResetMaterial();
	}
}
