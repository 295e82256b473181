/*
 * Editor-mode component describing an object field: it draws a magenta wire box of size field, or
 * a sphere of the given radius, at its position, and ClearField deletes the container object.
 */
using UnityEngine;
using UnityEditor;
using System.Collections.Generic;

[ExecuteInEditMode]
public class ObjectFieldGenerator : MonoBehaviour {
	public enum DistributionType{BOX, SPHERE}
	public DistributionType distributionType;
	public List<GameObject> objects;
	public float radius;
	public int numberOfObjects;
	public Vector3 field;
	
	public GameObject container;
	
	public void ClearField(){
		Debug.LogWarning ("Clearing field");
		// DestroyImmediate is used because Destroy is not allowed in edit mode.
		DestroyImmediate(container);
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.magenta;
		if(distributionType == DistributionType.BOX){
			Gizmos.DrawWireCube(transform.position, field);
		}else if (distributionType == DistributionType.SPHERE){
			Gizmos.DrawWireSphere(transform.position, radius);
		}
	}
}
