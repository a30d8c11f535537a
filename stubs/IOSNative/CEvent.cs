// Stand-in for the iOS native plug-in: an event with a name and data, and the listener list that sends it.
using System.Collections.Generic;

public delegate void CEventListener (CEvent e);

public class CEvent {
	public string name;
	public object data;

	public CEvent (string name, object data) {
		this.name = name;
		this.data = data;
	}

	public override string ToString () {
		return "CEvent " + name + ": " + (data != null ? data.ToString() : "null");
	}
}

public class EventDispatcher {
	private Dictionary<string, List<CEventListener>> listeners = new Dictionary<string, List<CEventListener>>();

	public void addEventListener (string eventName, CEventListener listener) {
		List<CEventListener> list;
		if (!listeners.TryGetValue(eventName, out list)) {
			list = new List<CEventListener>();
			listeners[eventName] = list;
		}
		list.Add(listener);
	}

	/// <summary>Sends the event to every listener of that name, in the order they were added.</summary>
	internal void dispatch (string eventName, object data) {
		List<CEventListener> list;
		if (!listeners.TryGetValue(eventName, out list)) {
			return;
		}
		CEvent e = new CEvent(eventName, data);
		foreach (CEventListener listener in new List<CEventListener>(list)) {
			listener(e);
		}
	}
}
