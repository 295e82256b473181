/// <summary>
/// Contract for switching an object's component on and off; PlayClipEvent implements it.
/// </summary>
public interface IObjectComponent
{
    void ActivateObjectComponent();
    void DeactivateObjectComponent();
}
