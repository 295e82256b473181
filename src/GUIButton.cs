/*
 * Abstract button base: subclasses implement OnClick and call TriggerEvent, which raises the
 * clicked event that receivers subscribe to.
 */
using UnityEngine;

public abstract class GUIButton : MonoBehaviour, IGUIComponent
{
	//Variables
	
	public delegate void OnClickEventHandler(GUIEventArgs e);
	public event OnClickEventHandler clicked;
	
	
	public virtual void InitializeGUIComponent ()
	{
		
	}
	
	
	protected abstract void OnClick();
	
	protected virtual void TriggerEvent(GUIEventArgs e)
	{
		clicked(e);
	}
}
