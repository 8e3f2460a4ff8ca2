/*
 * Stores delegates per key in an EventHandlerList that is only created when the first handler is
 * added. When an owner is supplied, add, remove and lookup all lock on that owner object; without
 * an owner, no locking is done.
 */
using System;
using System.ComponentModel;

internal class EventStore
{
	private EventHandlerList events;
	private readonly object owner;
	public EventStore(): this(null)
	{ }
	public EventStore(object owner)
	{
		this.owner = owner;
	}

	public object GetSender()
	{
		return this.owner;
	}

	#region Databinding methods

	private void AddHandlerCore(object key, Delegate value)
	{
		// Until the first add, removing does nothing and lookups return null.
		if (this.events == null)
			this.events = new EventHandlerList();
		this.events.AddHandler(key, value);
	}

	public void AddHandler(object key, Delegate value)
	{
		if (this.GetSender() != null)
		{
			// Locking on the owner means any other code that locks the same object contends with
			// these calls.
			lock (this.GetSender())
				this.AddHandlerCore(key, value);
		}
		else
			this.AddHandlerCore(key, value);
	}


	private void RemoveHandlerCore(object key, Delegate value)
	{
		if (this.events != null)
			this.events.RemoveHandler(key, value);
	}
	public void RemoveHandler(object key, Delegate value)
	{
		if (this.GetSender() != null)
		{
			lock (this.GetSender())
				this.RemoveHandlerCore(key, value);
		}
		else
			this.RemoveHandlerCore(key, value);
	}

	private Delegate GetHandlerCore(object key)
	{
		if (this.events == null)
			return null;
		return this.events[key];
	}

	public Delegate GetHandler(object key)
	{
		if (this.GetSender() != null)
		{
			lock (this.GetSender())
				return this.GetHandlerCore(key);
		}
		else
			return this.GetHandlerCore(key);
	}

	#endregion

}
