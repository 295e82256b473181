/// <summary>
/// Serialized help and prompt flags, all false until set; the default save sets three of them.
/// </summary>
public class HelpXML
{
    public bool bay1Help;
    public bool bay2Help;
    public bool ingameHelp;
    public bool coolingHelp;
    public bool healingHelp;
    public bool multiplierHelp;
    public bool bonusHelp;
    public bool coinHelp;
    public bool googlePlayLogIn;
    public bool rateUs;
}
