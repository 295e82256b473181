/// <summary>
/// A GUI screen type with no members of its own, so all of its behavior comes from GUIScreen.
/// </summary>
public class GUIIMReset : GUIScreen
{
}
