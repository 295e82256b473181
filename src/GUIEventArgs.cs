using UnityEngine;

public class GUIEventArgs : System.EventArgs {

	//Vorinitialisierte Klasse, sollte übergebener Service nichts gefunden werden
	public static readonly GUIEventArgs NODATA= new GUIEventArgs();
	
}
