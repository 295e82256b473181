/*
 * Screen type that adds nothing to the behaviour inherited from GUIScreen.
 */
using UnityEngine;

public class GUIIMExit : GUIScreen {
}
