/*
 * Loads an SVG drawing into a layer collection of shapes and a collection of gradient brushes,
 * then computes the drawing's bounds. It persists everything through IPersistable and hands the
 * result to a VectorialRenderer for drawing. Loading walks the XML once: the root svg supplies the
 * declared size, g elements push and pop inherited GroupStyle values on a stack, and shape and
 * gradient elements are read into the collections. Two bounding boxes follow: one from geometry
 * alone and one widened by stroke pens. Every load resets prior content first, and any failure
 * disposes the partial collections before rethrowing.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.IO;
using System.Collections;
using System.Drawing.Drawing2D;

using ChartFX.WinForms.Gauge.VectorialEngine;

using SysaVo.ChartFX.Base;

/// <summary>
/// Stands as a factory for the image class.
/// </summary>
internal class VectorialImage : IDisposable, IPersistable {
	/// <summary>
	/// Written on save; on load, any other stored version is rejected.
	/// </summary>
	private const FileVersion2 CurrentFileVersion = FileVersion2.Current;
	private LayerCollection layers;

	private GradientFillCollection gradients;

	/// <summary>
	/// gradients is passed by reference to each renderer made by CreateRenderer, so Reset and
	/// Dispose also dispose the collection those earlier renderers still hold.
	/// </summary>
	private void Reset() {
		this.Dispose();

		layers = new LayerCollection();
		gradients = new GradientFillCollection();
	}
	public VectorialImage() {
		this.Reset();
	}
	public void Dispose() {
		if (layers != null)
			layers.Dispose();
		if (gradients != null)
			gradients.Dispose();
	}
	/// <summary>
	/// declaredSize comes from the svg width and height attributes, while the two boxes are
	/// measured from the shapes; the pen box includes stroke widths.
	/// </summary>
	private SizeF declaredSize;
	private RectangleF boundingBox;
	private RectangleF penBoundingBox;
	/// <summary>
	/// The size of the drawing (not stretched).
	/// </summary>
	public SizeF Size() {
		// This is the measured size, not the declared width and height.
		return boundingBox.Size;
	}
	private enum FileVersion2 : int {
		Initial = 0,
		Current = 1
	}
	public PointF Location() {
		return boundingBox.Location;
	}
	/// <summary>
	/// Creation of a ready to use Image object.
	/// </summary>
	public VectorialRenderer CreateRenderer(bool includePen) {
		ShapePathCollection shapes = new ShapePathCollection();
		foreach (IPersistentAnnotation hlShape in layers)
			shapes.Add(new ShapePath(hlShape, hlShape.GetOutlinePath()));
		return new VectorialRenderer(shapes, gradients, includePen ? penBoundingBox : boundingBox);
	}
	void IPersistable.Serialize(bool saving, IPersistBase pers) {
		SvgUtils.SerializeImageVersion(saving, pers);
		// The full type name is stored and compared on load, so data saved under one type name
		// cannot be loaded under another.
		string imageType = this.GetType().FullName;

		pers.Serialize("ImageType", ref imageType);
		if (!saving && imageType != this.GetType().FullName)
			throw new IOException(string.Format("The deserialization is done against a non-obfuscated version of the library when the serialization was done on a obfsucated version of the library (or vice-versa). CurrentType: {0} - SerializedType: {1}", this.GetType().FullName, imageType));

		FileVersion2 fileVersion = FileVersion2.Current;
		fileVersion = (FileVersion2)pers.Serialize("FileVersion", fileVersion, FileVersion2.Initial);
		if (!saving && fileVersion != FileVersion2.Current)
			throw new IOException("Mismatch version in the serialization of the vectorial image.");

		pers.Serialize("Shapes", layers, null, ObjFlags.UseCreateObject | ObjFlags.Ref);
		pers.Serialize("Brushes", gradients, null, ObjFlags.UseCreateObject | ObjFlags.Ref);

		SizeData.SerializeSize(saving, pers, ref declaredSize, "Size");
		// The key strings, including the spelling BoudingBox, are the stored names; changing them
		// would stop existing data from reading back.
		RectData.SerializeRect(saving, pers, ref boundingBox, "BoudingBox");
		RectData.SerializeRect(saving, pers, ref penBoundingBox, "PenBoudingBox");
	}
	/// <summary>
	/// Computes the image from a stream reader.
	/// </summary>
	public void LoadFromStream(System.IO.StreamReader reader) {
		XmlTextReader xtr = null;
		try {
			xtr = new XmlTextReader(reader);
			// Every external entity or DTD resolves to the empty stream, so loading does not fetch
			// referenced files or URLs.
			xtr.XmlResolver = new EmptyXmlResolver();
			this.Load(xtr);
		}
		finally {
			if (xtr != null)
				xtr.Close();
		}
	}
	/// <summary>
	/// Computes the image from an XML document.
	/// </summary>
	public void LoadFromXml(XmlDocument document) {
		XmlNodeReader xnr = null;
		try {
			// Only the first svg element found anywhere in the document is read.
			XmlNode node = document.GetElementsByTagName("svg")[0];
			xnr = new XmlNodeReader(node);
			this.Load(xnr);
		} finally {
			if (xnr != null)
				xnr.Close();
		}
	}
	private void Load(XmlReader reader) {
		this.Reset();
		try {
			// The stack saves enclosing group styles while inside g elements. The root style has
			// opacity 1, no stroke and Normal blending.
			Stack graphicStates = new Stack();
			GroupStyle hlGroupInfo = new GroupStyle();
			while (true) {
				// Skips the XML declaration, comments and whitespace until the reader reaches the
				// first element.
				if (reader.MoveToContent() == XmlNodeType.Element) break;
				reader.Read();
			}
			// If the first element is not svg, nothing is read and the empty-layer check below
			// throws.
			if (reader.Name == "svg") {
				this.ReadSvgSize(reader);
				// ReadSvgSize leaves the reader on an attribute, so Read moves past the svg start
				// tag and MoveToContent skips whitespace; ReadElements then starts at svg's first
				// child.
				reader.Read();
				reader.MoveToContent();
				this.ReadElements(reader, hlGroupInfo, graphicStates);
			}
			// This also throws when shapes were read but none was added to layers.
			if (layers.Count == 0) throw new InvalidOperationException("The image does not contain any svg layer.");
			boundingBox = ComputeBounds(false, layers);
			penBoundingBox = ComputeBounds(true, layers);

			// These only trace and never throw. They warn when the measured box is not at (0,0) or
			// differs from the declared size, for example declared 100x50 against measured 100x48.
			Trace.WriteLineIf(((Math.Abs(boundingBox.Location.X) != 0) || (Math.Abs(boundingBox.Location.Y) != 0)), string.Format("The svg does not seem to be docked at the top-left. Location: {0}", boundingBox.Location));
			Trace.WriteLineIf(((Math.Abs(boundingBox.Size.Width - declaredSize.Width) != 0) || (Math.Abs(boundingBox.Size.Height - declaredSize.Height) != 0)), string.Format("The size of the svg seems to be inconsistant. Size: {0} - ActualSize: {1}", declaredSize, boundingBox.Size));
		}
		catch (Exception ex) {
			// The original exception is kept as the InnerException of the wrapper.
			layers.Dispose();
			gradients.Dispose();
			throw new System.ApplicationException("Error when loading the image.", ex);
		}
	}
	private void ReadSvgSize(XmlReader reader) {
		if (!reader.MoveToFirstAttribute()) return;
		// A missing width or height leaves that dimension at 0. Values must be plain
		// invariant-culture numbers, because float.Parse throws on suffixes such as px.
		declaredSize = SizeF.Empty;
		while (true) {
			switch (reader.Name) {
				case "width":
					declaredSize.Width = float.Parse(reader.Value, CultureInfo.InvariantCulture);
					break;
				case "height":
					declaredSize.Height = float.Parse(reader.Value, CultureInfo.InvariantCulture);
					break;
			}
			if (!reader.MoveToNextAttribute()) break;
		}
	}
	/// <summary>
	/// Returns the bounding of the image.
	/// </summary>
	private static RectangleF ComputeBounds(bool includePen, LayerCollection shapes) {
		// Adds each shape's rectangle to one path and takes that path's bounds, giving the union
		// of the rectangles. For example, (0,0,10,10) and (5,5,10,10) give (0,0,15,15).
		GraphicsPath path = new GraphicsPath();
		foreach (IPersistentAnnotation shape in shapes) {
			GraphicsPath shapePath = shape.GetOutlinePath();
			RectangleF bounds;
			// Stroke-aware bounds apply only to shapes flagged Stroke. A pen with the outline's
			// thickness widens the box by the stroke, and the identity matrix means no transform
			// is applied.
			if (includePen && ((shape.Flags & ElementFlags.Stroke) != 0)) {
				Pen pen = new Pen(shape.Outline.Color, shape.Outline.Thickness);
				Matrix matrix = new Matrix();
				matrix.Reset();
				bounds = shapePath.GetBounds(matrix, pen);
				matrix.Dispose();
				pen.Dispose();
			}
			else bounds = shapePath.GetBounds();
			path.AddRectangle(bounds);
			path.CloseFigure();
			// The caller owns each path returned by GetOutlinePath and disposes it here.
			shapePath.Dispose();
		}
		RectangleF ret = path.GetBounds();
		path.Dispose();

		return ret;
	}
	/// <summary>
	/// Used to compute the image given an XML reader.
	/// </summary>
	private void ReadElements(XmlReader reader, GroupStyle groupInfo, Stack graphicStates) {
		// Loops over siblings until the reader rises above the starting depth, which happens once
		// it is past the parent's end tag.
		int prevDepth = reader.Depth;
		do {
			VectorElement shape = null;
			GradientFill brush = null;
			switch (reader.Name) {
				case "switch": // We do not consider this tag, we read over it
					reader.Read();
					break;
				case "path":
					shape = new PathElement();
					break;
				case "circle":
					shape = new CircleElement();
					break;
				case "rect":
					shape = new RectangleElement();
					break;
				case "polygon":
					shape = new PolylineElement();
					break;
				case "g":
					// A g start tag saves the current style and derives a child style from its
					// attributes; the matching end tag restores the saved parent style.
					if (reader.NodeType == XmlNodeType.Element) {
						graphicStates.Push(groupInfo);
						groupInfo = new GroupStyle(groupInfo, reader);
					}
					else groupInfo = (GroupStyle)graphicStates.Pop();
					reader.Read();
					break;
				case "linearGradient":
					brush = new LineShape();
					break;
				case "radialGradient":
					brush = new RadialGradientShape();
					break;
				default:
					// Any other element is skipped together with its whole subtree.
					reader.Skip();
					break;
			}
			// Read a shape
			if (shape != null) {
				shape.ReadElement(reader, groupInfo);
				// Only styles whose IsHitTestable returns false are added to layers. The reader
				// then moves past the element.
				if (!shape.PublicStyle.IsHitTestable()) layers.Add(shape.PublicStyle);
				reader.Read();
			}
			// Gradient brush
			if (brush != null) {
				brush.ReadElement(reader, groupInfo);
				gradients.Add(brush);
			}
			// Skips whitespace and comments so the depth check and the next switch see an element
			// or an end tag.
			reader.MoveToContent();
		} while (reader.Depth >= prevDepth);
	}
}
