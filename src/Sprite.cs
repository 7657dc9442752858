/*
 * A BaseSprite that keeps its own listener table and hands it to EventDispatcher's static helpers
 * for every add, remove and dispatch, so each Sprite's listeners stay apart from every other's.
 * Names and numeric ids share the one table, and dispatch does exactly what dispatchEvent does.
 * Dispose clears the table before the base teardown.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// BaseSprite that also fires events; the listener code is EventDispatcher's, used on this
/// sprite's own table.
/// </summary>
public class Sprite : BaseSprite, IDispatcher
{
	/// <summary>
	/// Keys are event names or boxed int ids. A string "1" and the id 1 are different keys, so a
	/// listener added under one is not fired by the other.
	/// </summary>
	private Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>>();

	public void addEventListener(string eventName, EventHandlerFunction handler) { EventDispatcher.AddListener(listeners, eventName, handler); }
	public void addEventListener(int eventID, EventHandlerFunction handler) { EventDispatcher.AddListener(listeners, eventID, handler); }
	public void addEventListener(string eventName, DataEventHandlerFunction handler) { EventDispatcher.AddListener(listeners, eventName, handler); }
	public void addEventListener(int eventID, DataEventHandlerFunction handler) { EventDispatcher.AddListener(listeners, eventID, handler); }

	public void removeEventListener(string eventName, EventHandlerFunction handler) { EventDispatcher.RemoveListener(listeners, eventName, handler); }
	public void removeEventListener(int eventID, EventHandlerFunction handler) { EventDispatcher.RemoveListener(listeners, eventID, handler); }
	public void removeEventListener(string eventName, DataEventHandlerFunction handler) { EventDispatcher.RemoveListener(listeners, eventName, handler); }
	public void removeEventListener(int eventID, DataEventHandlerFunction handler) { EventDispatcher.RemoveListener(listeners, eventID, handler); }

	/// <summary>
	/// The overloads without data pass null as the data.
	/// </summary>
	public void dispatchEvent(int eventID) { EventDispatcher.Dispatch(listeners, eventID, null); }
	public void dispatchEvent(int eventID, object data) { EventDispatcher.Dispatch(listeners, eventID, data); }
	public void dispatchEvent(string eventName) { EventDispatcher.Dispatch(listeners, eventName, null); }
	public void dispatchEvent(string eventName, object data) { EventDispatcher.Dispatch(listeners, eventName, data); }

	public void dispatch(int eventID) { EventDispatcher.Dispatch(listeners, eventID, null); }
	public void dispatch(int eventID, object data) { EventDispatcher.Dispatch(listeners, eventID, data); }
	public void dispatch(string eventName) { EventDispatcher.Dispatch(listeners, eventName, null); }
	public void dispatch(string eventName, object data) { EventDispatcher.Dispatch(listeners, eventName, data); }

	/// <summary>
	/// Drops every listener of every event; the sprite can still take new listeners afterwards.
	/// </summary>
	public void clearEvents()
	{
		listeners.Clear();
	}

	/// <summary>
	/// Drops the listeners, then stops the frame callback and destroys the object.
	/// </summary>
	public void Dispose()
	{
		// Listeners are cleared first, so none registered here remains once the base teardown
		// runs.
		clearEvents();
		base.Dispose();
	}
}
