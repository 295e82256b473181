/// <summary>
/// I event.
/// </summary>
public interface IEvent
{
	/// <summary>
	/// Gets a value indicating whether this <see cref="IEvent"/> trigger flag.
	/// </summary>
	/// <value>
	/// <c>true</c> if trigger flag; otherwise, <c>false</c>.
	/// </value>
	bool TriggerFlag {get;}
	/// <summary>
	/// Starts the event.
	/// </summary>
	void StartEvent ();
}
