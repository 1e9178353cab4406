// Stand-in for the Android plug-in's event base and singleton base: named events carry one data object,
// and each singleton lives on its own GameObject, made again after the previous one was destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>An event sent by an EventDispatcher: its name and the data it carries (may be null).</summary>
public class CEvent
{
	public readonly string name;
	public readonly object data;

	public CEvent(string name, object data)
	{
		this.name = name;
		this.data = data;
	}
}

/// <summary>Keeps listeners per event name and calls them on dispatch.</summary>
public class EventDispatcher : MonoBehaviour
{
	private readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

	/// <summary>Adds a listener that receives the event, or one that takes no arguments.</summary>
	public void addEventListener(string eventName, Action<CEvent> listener)
	{
		Listeners(eventName).Add(listener);
	}

	public void addEventListener(string eventName, Action listener)
	{
		Listeners(eventName).Add(listener);
	}

	/// <summary>Removes one registration of the listener.</summary>
	public void removeEventListener(string eventName, Action<CEvent> listener)
	{
		Listeners(eventName).Remove(listener);
	}

	public void removeEventListener(string eventName, Action listener)
	{
		Listeners(eventName).Remove(listener);
	}

	/// <summary>Sends the event to every listener registered when the dispatch began.</summary>
	public void dispatch(string eventName, object data)
	{
		CEvent e = new CEvent(eventName, data);
		// A copy, so that listeners may add or remove listeners while being called.
		foreach (Delegate listener in Listeners(eventName).ToArray())
		{
			if (listener is Action<CEvent> withEvent)
			{
				withEvent(e);
			}
			else
			{
				((Action)listener)();
			}
		}
	}

	private List<Delegate> Listeners(string eventName)
	{
		List<Delegate> list;
		if (!listeners.TryGetValue(eventName, out list))
		{
			list = new List<Delegate>();
			listeners[eventName] = list;
		}
		return list;
	}
}

/// <summary>A dispatcher reached through a static instance, made on first use on a new GameObject.</summary>
public abstract class SA_Singleton<T> : EventDispatcher where T : MonoBehaviour, new()
{
	private static T _instance;

	/// <summary>The live instance; a new one is made when there is none or it was destroyed.</summary>
	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}
}
