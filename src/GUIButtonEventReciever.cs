/*
 * Base for objects that listen to a set of GUIButtons. AddButtons replaces the list and subscribes
 * TriggerEvent to each button's clicked event, so every click reaches the subclass.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class GUIButtonEventReciever : MonoBehaviour
{
	[SerializeField] protected List<GUIButton> mButtons;
	
	public abstract void InitializeButtonReciever();
	
	protected abstract void TriggerEvent(GUIEventArgs e);
	
	#region Methods
	
	protected void AddButtons(GUIButton[] buttons)
	{
		mButtons=new List<GUIButton>(buttons);
		
		mButtons.ForEach(b=>SetButtonEvent(b));
	}
	
	protected virtual void SetButtonEvent(GUIButton button)
	{
		button.clicked+=TriggerEvent;
	}
	
	#endregion
}
