/*
 * Event component that, on activation, collects child Armor parts whose names contain a fixed
 * fragment and listens for their destruction. Each destroyed part advances every EventAnimation by
 * the next value in MoveIncrement, which steps linearly across the parts. Any id at or above
 * Destruction_ID raises onComponentFinished and stops the particle system and the optional
 * animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class SegmentReceptor : MonoBehaviour,IEventComponent
{
	public List<Armor> parts;

	public float startMovInc=1f;
	public float endMovInc=0.2f;
	public float[] MoveIncrement;
	
	public EventAnimation[] ea;
	
	protected int count;
	public int Activation_ID;
	public int Destruction_ID;
	
	public ParticleSystem ps;
	public Animation dirtyAnim;
	
	
	#region IEventComponent implementation
	
	public event System.EventHandler onComponentFinished;
	
	#endregion
	
	#region IComponent implementation
	
	public int ActivationID {
		get {
			return Activation_ID;
		}
		set {
			Activation_ID = value;
		}
	}
	
	public int DestructionID {
		get {
			return Destruction_ID;
		}
		set {
			Destruction_ID = value;
		}
	}
	
	public GameObject Gameobject {
		get {
			return gameObject;
		}
	}
	
	public void StartEventComponent (int id)
	{
		if(id==Activation_ID)
		{
			Armor[] armor=GetComponentsInChildren<Armor>();
			
			foreach(Armor o in armor)
			{
				if(o.gameObject.name.Contains("eslaspu"))
				{
					// Appended to the serialized list, so parts already assigned stay in it.
					parts.Add(o);
				}
			}
			
			if(ea==null)
			{
				Debug.Log("Warning, Segments in SegemtReceptor are null");
			}
			
			MoveIncrement=new float[parts.Count];
			
			InitIncrementation();
			
			// Each part's onDestroy calls CheckList; the sender is not used.
			parts.ForEach(p=>p.onDestroy+=(object sender,System.EventArgs e)=>CheckList(sender,e));
		}
		else if(id>=Destruction_ID)
		{
			onComponentFinished.Invoke(this,System.EventArgs.Empty);
			ps.Stop();
			
			if(dirtyAnim!=null)
			{
				dirtyAnim.Stop();
			}
		}
	}
	
	#endregion

	/// <summary>
	/// Activates every collected part, so it only has an effect after activation has filled parts.
	/// </summary>
	public void StartIncrelator()
	{
		parts.ForEach(a=>a.ActivateObjectComponent());
	}

	void InitIncrementation()
	{
		float Diff= System.Math.Abs(endMovInc-startMovInc);
		
		for(int i=0; i<MoveIncrement.Length;i++)
		{
			// Values start at |startMovInc| and step by |endMovInc-startMovInc|/(n-1); with the
			// defaults 1 and 0.2 and three parts they are 1, 1.4 and 1.8.
			MoveIncrement[i]=System.Math.Abs(startMovInc)+(i)*(Diff/(parts.Count-1));
		}
	}
	
	/// <summary>
	/// The count guard keeps destruction events beyond the number of parts from indexing past
	/// MoveIncrement.
	/// </summary>
	void CheckList(object sender, System.EventArgs args)
	{
		// count advances once per destroyed part, so every animation takes the same step.
		if(count<parts.Count)
		{
			foreach(EventAnimation o in ea)
			{
				o.Incrementio(MoveIncrement[count]);
			}
			
			count++;
		}
	}
}
