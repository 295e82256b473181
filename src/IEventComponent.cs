/*
 * Event component contract: activation and destruction ids, a start call taking an id, and a
 * finished event.
 */
using UnityEngine;
using System;

public interface IEventComponent {
	event EventHandler onComponentFinished;
	int ActivationID {get; set;}
	int DestructionID {get; set;}
	GameObject Gameobject{get;}
	void StartEventComponent (int id);
}
