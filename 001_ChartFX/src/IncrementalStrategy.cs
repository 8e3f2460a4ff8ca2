/*
 * Collects, per ElementNode, transformed copies of the paths that node records, and paints them as
 * a translucent overlay: committed paths in red and pending ones in green. RecordPath adds to a
 * node's pending list; Commit replaces the node's committed paths with the pending ones, disposing
 * the old set. Entries are found by reference in a list, and every stored path is a clone owned
 * and disposed by the strategy.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using SysaVo.ChartFX.Base;

internal class IncrementalStrategy : IPaintable
{
	/// <summary>
	/// Path lists for one node; both are null until first used, and the getters then return empty
	/// arrays.
	/// </summary>
	private class NodePaths : IDisposable
	{
		private readonly ElementNode node;

		private ArrayList committed;

		private ArrayList pending;

		public ElementNode Node()
		{
			return node;
		}

		public GraphicsPath[] CommittedPaths()
		{
			if (committed == null)
			{
				return new GraphicsPath[0];
			}
			return (GraphicsPath[])committed.ToArray(typeof(GraphicsPath));
		}

		public GraphicsPath[] PendingPaths()
		{
			if (pending == null)
			{
				return new GraphicsPath[0];
			}
			return (GraphicsPath[])pending.ToArray(typeof(GraphicsPath));
		}

		public NodePaths(ElementNode node)
		{
			this.node = node;
		}

		public void Dispose()
		{
			if (committed != null)
			{
				foreach (GraphicsPath item in committed)
				{
					item.Dispose();
				}
			}
			if (pending != null)
			{
				foreach (GraphicsPath item2 in pending)
				{
					item2.Dispose();
				}
			}
		}

		public void AddPending(GraphicsPath path)
		{
			if (pending == null)
			{
				pending = new ArrayList();
			}
			pending.Add(path);
		}

		/// <summary>
		/// The old committed paths are disposed and the pending list becomes the committed one,
		/// leaving nothing pending; committing with nothing pending leaves the node with no
		/// committed paths.
		/// </summary>
		public void Commit()
		{
			if (committed != null)
			{
				foreach (GraphicsPath item in committed)
				{
					item.Dispose();
				}
			}
			committed = pending;
			pending = null;
		}
	}

	private ArrayList entries;

	public IncrementalStrategy()
	{
		entries = new ArrayList();
	}

	public void Dispose()
	{
		foreach (NodePaths item in entries)
		{
			item.Dispose();
		}
		entries.Clear();
	}

	public void Paint(IGraphicsEx graphics)
	{
		// Stored paths already carry their recorded transform, so painting sets the graphics
		// transform to identity inside a saved state and restores it afterwards.
		GraphicsState state = graphics.Save();
		Matrix matrix = new Matrix();
		matrix.Reset();
		graphics.Transform = matrix;
		Brush committedBrush = new SolidBrush(Color.FromArgb(100, Color.Red));
		Brush pendingBrush = new SolidBrush(Color.FromArgb(100, Color.Green));
		foreach (NodePaths item in entries)
		{
			GraphicsPath[] array = item.CommittedPaths();
			foreach (GraphicsPath path in array)
			{
				graphics.FillPath(committedBrush, path);
			}
			array = item.PendingPaths();
			foreach (GraphicsPath path2 in array)
			{
				graphics.FillPath(pendingBrush, path2);
			}
		}
		graphics.Restore(state);
		committedBrush.Dispose();
		pendingBrush.Dispose();
		matrix.Dispose();
	}

	public void RecordPath(ElementNode node, GraphicsPath path, Matrix transform)
	{
		NodePaths nodePaths = Find(node);
		if (nodePaths == null)
		{
			nodePaths = CreateEntry(node);
		}
		// The path is cloned before transforming so the caller's path is left untouched; the clone
		// belongs to the entry.
		GraphicsPath graphicsPath = (GraphicsPath)path.Clone();
		graphicsPath.Transform(transform);
		nodePaths.AddPending(graphicsPath);
	}

	/// <summary>
	/// Linear search by reference, so cost grows with the number of nodes.
	/// </summary>
	private NodePaths Find(ElementNode node)
	{
		foreach (NodePaths item in entries)
		{
			if (item.Node() == node)
			{
				return item;
			}
		}
		return null;
	}

	private NodePaths CreateEntry(ElementNode node)
	{
		NodePaths result = new NodePaths(node);
		entries.Add(result);
		return result;
	}

	/// <summary>
	/// For a node with no entry this only creates an empty entry; otherwise the entry's pending
	/// paths become committed.
	/// </summary>
	public void Commit(ElementNode node)
	{
		NodePaths nodePaths = Find(node);
		if (nodePaths == null)
		{
			CreateEntry(node);
		}
		else
		{
			Find(node).Commit();
		}
	}

	void IPaintable.CommitNode(ElementNode node)
	{
		Commit(node);
	}

	public bool IsVisible()
	{
		return false;
	}

	bool IPaintable.IsVisible()
	{
		return IsVisible();
	}

	/// <summary>
	/// Union of the bounds of all committed and pending paths, rounded up with Math.Ceiling and
	/// padded by 10 on every side: bounds (5.2, 3.7, 10.1, 20) give (-4, -6, 31, 40).
	/// </summary>
	public Rectangle GetBounds()
	{
		GraphicsPath graphicsPath = new GraphicsPath();
		foreach (NodePaths item in entries)
		{
			GraphicsPath[] array = item.CommittedPaths();
			foreach (GraphicsPath path in array)
			{
				graphicsPath.AddRectangle(path.GetBounds());
			}
			array = item.PendingPaths();
			foreach (GraphicsPath path2 in array)
			{
				graphicsPath.AddRectangle(path2.GetBounds());
			}
		}
		RectangleF bounds = graphicsPath.GetBounds();
		graphicsPath.Dispose();
		return new Rectangle(new Point((int)Math.Ceiling(bounds.X) - 10, (int)Math.Ceiling(bounds.Y) - 10), new Size((int)Math.Ceiling(bounds.Width) + 20, (int)Math.Ceiling(bounds.Height) + 20));
	}
}
