/*
 * Defines the event hub contract: handlers register and unregister under a string name or an
 * integer ID, either taking no arguments or taking a CEvent. Both dispatchEvent and dispatch fire
 * an event by name or by ID, with or without a data object, and clearEvents is the reset member.
 */
using UnityEngine;
#region delegate
public delegate void EventHandlerFunction();
/// <summary>
/// This handler type receives the dispatched event as a CEvent argument.
/// </summary>
public delegate void DataEventHandlerFunction(CEvent e);
#endregion

public interface IDispatcher
{
	#region add listener
	void addEventListener(string eventName, EventHandlerFunction handler);
	void addEventListener(int eventID, EventHandlerFunction handler);

	void addEventListener(string eventName, DataEventHandlerFunction handler);
	void addEventListener(int eventID, DataEventHandlerFunction handler);
	#endregion

	#region remove listener
	void removeEventListener(string eventName, EventHandlerFunction handler);
	void removeEventListener(int eventID, EventHandlerFunction handler);

	void removeEventListener(string eventName, DataEventHandlerFunction handler);
    void removeEventListener(int eventID, DataEventHandlerFunction handler);
    #endregion

    #region dispatch
    void dispatchEvent(int eventID);

    void dispatchEvent(int eventID, object data);

    void dispatchEvent(string eventName);

    void dispatchEvent(string eventName, object data);

    #region dispatch

    void dispatch(int eventID);

    void dispatch(int eventID, object data);

    void dispatch(string eventName);

    void dispatch(string eventName, object data);

    #endregion
    #endregion

    void clearEvents();
}
