/*
 * Builds an XmlDocument that mirrors the graphical tree. Each visited container and drawing node
 * becomes an element named after its runtime type, nested under its parent's element, with its
 * non-default geometry and any hit target recorded. A leading comment holds the initial transform,
 * and Save appends item counts to it before writing the file.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;
using ChartFX.WinForms.Gauge.HitDetection;

/// <summary>
/// Writes the graphical tree to an xml document
/// </summary>
internal sealed class XmlTreeExporter : IGraphicsVisitor
{
	private XmlDocument document;
	private Hashtable nodes;
	private XmlComment comment;

	public XmlTreeExporter(Matrix transform)
	{
		document = new XmlDocument();
		comment = document.CreateComment("The xml file is a representation of the underlying graphical tree which is used to render the gauge." + Environment.NewLine);
		comment.AppendData(string.Format("Initial Transform: {0}{1}", GaugeUtilities.MatrixToString(transform), Environment.NewLine));
		document.AppendChild(comment);
		// The comment is the document's first child, so this Tree element is ChildNodes[1], which
		// AddNode uses as the fallback parent.
		XmlNode tree = document.CreateNode(XmlNodeType.Element, "Tree", "Gauge");
		document.AppendChild(tree);
		nodes = new Hashtable();
	}

	private void AddAttribute(XmlNode element, string name, object value)
	{
		XmlNode attribute = document.CreateNode(XmlNodeType.Attribute, name, null);
		// A null value is written as the text "null", and a repeated name replaces the earlier
		// attribute.
		attribute.Value = value == null ? "null" : value.ToString();
		element.Attributes.SetNamedItem(attribute);
	}

	private void AddNode(GraphicNode node)
	{
		XmlNode element = document.CreateNode(XmlNodeType.Element, node.GetType().Name, null);
		// Size, polar position, location, pass and element are written only when they differ from
		// 1, empty, 0 or null. Visible is always written.
		if(node.Size != 1f)
			AddAttribute(element, "Size", node.Size);
		if(node.Polar != PolarPoint.Empty)
		{
			AddAttribute(element, "Radius", node.Polar.Radius);
			AddAttribute(element, "Angle", node.Polar.Angle);
		}
		if(node.Location != PointF.Empty)
		{
			AddAttribute(element, "X", node.Location.X);
			AddAttribute(element, "Y", node.Location.Y);
		}
		AddAttribute(element, "Visible", node.Visible);
		if(node.Pass != 0)
			AddAttribute(element, "Pass", EnumStrings.ToText(node.Pass));
		if(node.Element != null)
			AddAttribute(element, "Element", node.Element.GetType().Name);

		if(node is DrawingContext)
		{
			DrawingContext context = (DrawingContext)node;
			IHitTestTarget target = context.Target();
			if(target != null)
			{
				XmlNode hitTarget = document.CreateNode(XmlNodeType.Element, "HitTarget", null);
				AddAttribute(hitTarget, "Type", target.GetType().Name);
				AddAttribute(hitTarget, "ToString", target.ToString());
				AddAttribute(hitTarget, "ToolTip", target.DisplayedToolTip);
				element.AppendChild(hitTarget);
			}
		}

		nodes[node] = element;
		XmlNode parentElement;
		// A node with no parent, or whose parent has not been exported yet, goes directly under
		// Tree. The walker calls Push before traversing a container, so its children normally find
		// it.
		if(node.Parent != null && nodes.Contains(node.Parent))
			parentElement = (XmlNode)nodes[node.Parent];
		else
			parentElement = document.ChildNodes[1];
		parentElement.AppendChild(element);
	}

	bool IGraphicsVisitor.Push(ElementNode node, IClipScope state, TreeWalker walker)
	{
		AddNode(node);
		return true;
	}

	bool IGraphicsVisitor.Pop(ElementNode node, IClipScope state, TreeWalker walker)
	{
		return false;
	}

	void IGraphicsVisitor.Draw(DrawingContext node, IClipScope state, TreeWalker walker)
	{
		AddNode(node);
	}

	/// <summary>
	/// Writes the collected tree to the given file
	/// </summary>
	public void Save(string path)
	{
		int containerCount = 0;
		foreach(DictionaryEntry entry in nodes)
			if(entry.Key is ElementNode)
				containerCount++;
		// "Items" counts every exported node and "nodes" counts only the containers. Each call to
		// Save appends these lines again.
		comment.AppendData(string.Format("Total # of items: {0}{1}", nodes.Count, Environment.NewLine));
		comment.AppendData(string.Format("Total # of nodes: {0}{1}", containerCount, Environment.NewLine));
		FileStream stream = null;
		try
		{
			stream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None);
			document.Save(stream);
		}
		catch(Exception ex)
		{
			Trace.WriteLine("Writing the tree failed. Exception: " + ex.Message);
		}
		finally
		{
			if(stream != null)
				stream.Close();
		}
	}

	public TreeWalker CreateTraversal(RenderStateCache cache)
	{
		VisitorContext context = new VisitorContext(cache, this);
		// A single pass over all layers without clip work. Pop returning false keeps the walker
		// from repeating a container.
		context.SetStopRequested(true);
		context.SetDryRun(true);
		return new TreeWalker(context);
	}
}
