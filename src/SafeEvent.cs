using System;
using System.Collections.Generic;

/// <summary>
/// Event without a payload that stays sound while its listeners change it: Trigger calls the
/// listeners present when it starts, in the order they were added; one added during the trigger
/// waits for the next trigger, and one removed before it is reached is not called.
/// </summary>
public class SafeEvent : IListenableEvent
{
	private List<Action> listeners = new List<Action>();
	private int removalCount;

	//--------------------------------------------------
	// LISTENERS
	//--------------------------------------------------

	public void AddListener(Action zListener)
	{
		listeners.Add(zListener);
	}

	public bool HasListener(Action zListener)
	{
		return listeners.Contains(zListener);
	}

	public void RemoveListener(Action zListener)
	{
		if (listeners.Remove(zListener))
		{
			removalCount++;
		}
	}

	public void RemoveAllListeners()
	{
		listeners.Clear();
		removalCount++;
	}

	//--------------------------------------------------
	// TRIGGER
	//--------------------------------------------------

	public void Trigger()
	{
		Action[] lListeners = listeners.ToArray();
		int lRemovalCount = removalCount;

		foreach (Action lListener in lListeners)
		{
			// Only looked up once a removal has happened since the trigger began.
			if (removalCount != lRemovalCount && !listeners.Contains(lListener))
			{
				continue;
			}
			lListener();
		}
	}
}

/// <summary>
/// The same for events that carry a payload of type EventDataStructure.
/// </summary>
public class SafeEvent<EventDataStructure> : IListenableEvent<EventDataStructure>
{
	private List<Action<EventDataStructure>> listeners = new List<Action<EventDataStructure>>();
	private int removalCount;

	//--------------------------------------------------
	// LISTENERS
	//--------------------------------------------------

	public void AddListener(Action<EventDataStructure> zListener)
	{
		listeners.Add(zListener);
	}

	public bool HasListener(Action<EventDataStructure> zListener)
	{
		return listeners.Contains(zListener);
	}

	public void RemoveListener(Action<EventDataStructure> zListener)
	{
		if (listeners.Remove(zListener))
		{
			removalCount++;
		}
	}

	public void RemoveAllListeners()
	{
		listeners.Clear();
		removalCount++;
	}

	//--------------------------------------------------
	// TRIGGER
	//--------------------------------------------------

	public void Trigger(EventDataStructure zData)
	{
		Action<EventDataStructure>[] lListeners = listeners.ToArray();
		int lRemovalCount = removalCount;

		foreach (Action<EventDataStructure> lListener in lListeners)
		{
			// Only looked up once a removal has happened since the trigger began.
			if (removalCount != lRemovalCount && !listeners.Contains(lListener))
			{
				continue;
			}
			lListener(zData);
		}
	}
}
