/*
 * Contract for GUI parts that need an explicit initialization call.
 */
using UnityEngine;

public interface IGUIComponent {
	void InitializeGUIComponent ();
}
