using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Component that fires events to listeners registered by string name or int id. The listener
/// code is static and works on a table passed in, so Sprite shares it with its own table.
/// </summary>
public class EventDispatcher : MonoBehaviour, IDispatcher
{
	// Keys are the boxed name or id, so "1" and 1 are different keys.
	private Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>>();

	public static void AddListener(Dictionary<object, List<Delegate>> table, object key, Delegate handler)
	{
		List<Delegate> list;
		if (!table.TryGetValue(key, out list))
		{
			list = new List<Delegate>();
			table[key] = list;
		}
		// A handler is registered once per key.
		if (!list.Contains(handler))
			list.Add(handler);
	}

	public static void RemoveListener(Dictionary<object, List<Delegate>> table, object key, Delegate handler)
	{
		List<Delegate> list;
		if (table.TryGetValue(key, out list))
			list.Remove(handler);
	}

	public static void Dispatch(Dictionary<object, List<Delegate>> table, object key, object data)
	{
		List<Delegate> list;
		if (!table.TryGetValue(key, out list))
			return;
		// A copy, so handlers may add or remove listeners while the event runs.
		foreach (Delegate handler in list.ToArray())
		{
			if (handler is EventHandlerFunction)
				((EventHandlerFunction)handler)();
			else
				((DataEventHandlerFunction)handler)(new CEvent(data));
		}
	}

	public void addEventListener(string eventName, EventHandlerFunction handler) { AddListener(listeners, eventName, handler); }
	public void addEventListener(int eventID, EventHandlerFunction handler) { AddListener(listeners, eventID, handler); }
	public void addEventListener(string eventName, DataEventHandlerFunction handler) { AddListener(listeners, eventName, handler); }
	public void addEventListener(int eventID, DataEventHandlerFunction handler) { AddListener(listeners, eventID, handler); }

	public void removeEventListener(string eventName, EventHandlerFunction handler) { RemoveListener(listeners, eventName, handler); }
	public void removeEventListener(int eventID, EventHandlerFunction handler) { RemoveListener(listeners, eventID, handler); }
	public void removeEventListener(string eventName, DataEventHandlerFunction handler) { RemoveListener(listeners, eventName, handler); }
	public void removeEventListener(int eventID, DataEventHandlerFunction handler) { RemoveListener(listeners, eventID, handler); }

	public void dispatchEvent(int eventID) { Dispatch(listeners, eventID, null); }
	public void dispatchEvent(int eventID, object data) { Dispatch(listeners, eventID, data); }
	public void dispatchEvent(string eventName) { Dispatch(listeners, eventName, null); }
	public void dispatchEvent(string eventName, object data) { Dispatch(listeners, eventName, data); }

	public void dispatch(int eventID) { Dispatch(listeners, eventID, null); }
	public void dispatch(int eventID, object data) { Dispatch(listeners, eventID, data); }
	public void dispatch(string eventName) { Dispatch(listeners, eventName, null); }
	public void dispatch(string eventName, object data) { Dispatch(listeners, eventName, data); }

	public void clearEvents()
	{
		listeners.Clear();
	}
}
