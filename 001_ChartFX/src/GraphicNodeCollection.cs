/*
 * Typed list of GraphicNode children for one ElementNode that keeps ownership in step with
 * membership: inserting a node sets its owner, and removing it clears the owner and disposes the
 * node.
 */
using System;
using System.Collections;

internal sealed class GraphicNodeCollection : CollectionBase
{
	private readonly ElementNode owner;

	public GraphicNodeCollection(ElementNode owner)
	{
		this.owner = owner;
	}

	public GraphicNode this[int index]
	{
		get
		{
			return (GraphicNode)base.List[index];
		}
	}

	public int IndexOf(GraphicNode node)
	{
		return base.List.IndexOf(node);
	}

	protected override void OnInsertComplete(int index, object value)
	{
		GraphicNode node = (GraphicNode)value;
		node.SetOwner(owner);
		base.OnInsertComplete(index, value);
	}

	/// <summary>
	/// Removal ends the node's life here: it is disposed, not just detached.
	/// </summary>
	protected override void OnRemoveComplete(int index, object value)
	{
		GraphicNode node = (GraphicNode)value;
		node.SetOwner(null);
		node.Dispose();
		base.OnRemoveComplete(index, value);
	}

	/// <summary>
	/// Removes one at a time so each node passes through OnRemoveComplete and is disposed; the base
	/// clear then finds an empty list.
	/// </summary>
	protected override void OnClear()
	{
		while (base.Count != 0)
		{
			RemoveAt(0);
		}
		base.OnClear();
	}

	public void Insert(int index, GraphicNode node)
	{
		base.List.Insert(index, node);
	}

	/// <summary>
	/// PositionInfo elements are dropped without notice; any other element must also be a
	/// GraphicNode, because the insert hook casts it.
	/// </summary>
	public void Add(ILeafElement element)
	{
		if (!(element is PositionInfo))
		{
			base.List.Add(element);
		}
	}

	public void Remove(GraphicNode node)
	{
		base.List.Remove(node);
	}
}
