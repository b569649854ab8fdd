/*
 * Subscription contracts for events: one has no payload, and a generic one passes an
 * EventDataStructure value to its listeners; both can add a listener, test for one, remove one, or
 * remove them all.
 */
using System;

public interface IListenableEvent {
	void AddListener( Action zListener );
	bool HasListener( Action zListener );
    void RemoveListener( Action zListener );
    void RemoveAllListeners();
}

public interface IListenableEvent<EventDataStructure> {
	void AddListener( Action<EventDataStructure> zListener );
	bool HasListener( Action<EventDataStructure> zListener );
	void RemoveListener( Action<EventDataStructure> zListener );
    void RemoveAllListeners();
}
