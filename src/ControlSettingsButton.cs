/// <summary>
/// Cycles the saved input scheme through a fixed ring on each click and keeps the button icon
/// matching it. InitializeGUIComponent finds the child icon and must run before any click, because
/// both OnClick and UpdateControl write to that icon's sprite. OnClick moves the saved Control
/// value one step, passes it to the live input only outside the "Menu" scene, writes the save file
/// and then refreshes the icon.
/// </summary>
public class ControlSettingsButton : UnityEngine.MonoBehaviour, IGUIComponent
{
	/// <summary>
	/// The member names double as sprite names, because UpdateControl sets the icon to ToString()
	/// of the current value.
	/// </summary>
	public enum Control
	{
		TOUCHRELATIVE, TILT, JOYSTICK, TOUCHABSOLUTE
	}

    private GUIButtonIcon mGUIButtonIcon;

    public void InitializeGUIComponent()
    {
        mGUIButtonIcon = GetComponentInChildren<GUIButtonIcon>();
        UpdateControl();
    }

    private void OnClick()
    {
		// The ring runs TOUCHABSOLUTE, TOUCHRELATIVE, TILT, JOYSTICK and back to TOUCHABSOLUTE. A
		// value outside these four cases changes nothing, but the file is still saved and the icon
		// refreshed.
		switch(Singleton.GetXMLAS().SaveGame.Control)
		{
			case Control.TOUCHABSOLUTE:
			Singleton.GetXMLAS().SaveGame.Control = Control.TOUCHRELATIVE;
			// In the "Menu" scene only the saved value changes and the input object is not told.
			if(!UnityEngine.Application.loadedLevelName.Equals("Menu")) Singleton.GetInput().ChangeControls(Control.TOUCHRELATIVE);
			break;
			
			case Control.TOUCHRELATIVE:
			Singleton.GetXMLAS().SaveGame.Control = Control.TILT;
			if(!UnityEngine.Application.loadedLevelName.Equals("Menu")) Singleton.GetInput().ChangeControls(Control.TILT);
			break;
			
			case Control.TILT:
			Singleton.GetXMLAS().SaveGame.Control = Control.JOYSTICK;
			if(!UnityEngine.Application.loadedLevelName.Equals("Menu")) Singleton.GetInput().ChangeControls(Control.JOYSTICK);
			break;
			
			case Control.JOYSTICK:
			Singleton.GetXMLAS().SaveGame.Control = Control.TOUCHABSOLUTE;
			if(!UnityEngine.Application.loadedLevelName.Equals("Menu")) Singleton.GetInput().ChangeControls(Control.TOUCHABSOLUTE);
			break;
		}
		
        Singleton.GetXMLAS().SaveXML();
        UpdateControl();
    }

    private void UpdateControl()
    {
		// The four checks are exclusive, so at most one of them sets the sprite name.
		if(Singleton.GetXMLAS().SaveGame.Control == Control.TOUCHABSOLUTE)
		{
			mGUIButtonIcon.Sprite.spriteName = Control.TOUCHABSOLUTE.ToString();	
		}
		if(Singleton.GetXMLAS().SaveGame.Control == Control.TOUCHRELATIVE)
		{
			mGUIButtonIcon.Sprite.spriteName = Control.TOUCHRELATIVE.ToString();	
		}
		if(Singleton.GetXMLAS().SaveGame.Control == Control.TILT)
		{
			mGUIButtonIcon.Sprite.spriteName = Control.TILT.ToString();
		}
		if(Singleton.GetXMLAS().SaveGame.Control == Control.JOYSTICK)
		{
			mGUIButtonIcon.Sprite.spriteName = Control.JOYSTICK.ToString();
		}
    }
}
