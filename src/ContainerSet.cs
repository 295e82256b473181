/*
 * Collects every ContainerSlot below it, inactive ones included, and refills them all on
 * SetContainer once Initialize has run.
 */
using UnityEngine;

public class ContainerSet:MonoBehaviour, IInitialize 
{	
	public ContainerSlot[] slots;
	
	public void Initialize ()
	{
		slots = GetComponentsInChildren<ContainerSlot>(true);
	}
	
	public void SetContainer()
	{
		for(int i = 0; i < slots.Length; i++)
		{
			slots[i].FillContainerSlot();
		}
	}
}
