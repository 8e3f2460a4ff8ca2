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
	private const FileVersion2 CurrentFileVersion = FileVersion2.Current;
	private LayerCollection layers;

	private GradientFillCollection gradients;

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
	private SizeF declaredSize;
	private RectangleF boundingBox;
	private RectangleF penBoundingBox;
	/// <summary>
	/// The size of the drawing (not stretched).
	/// </summary>
	public SizeF Size() {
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
	public VectorialRenderer CreateRenderer(bool A_0) {
		ShapePathCollection shapes = new ShapePathCollection();
		foreach (IPersistentAnnotation hlShape in layers)
			shapes.Add(new ShapePath(hlShape, hlShape.GetOutlinePath()));
		return new VectorialRenderer(shapes, gradients, A_0 ? penBoundingBox : boundingBox);
	}
	void IPersistable.Serialize(bool A_0, IPersistBase A_1) {
		SvgUtils.SerializeImageVersion(A_0, A_1);
		string imageType = this.GetType().FullName;

		A_1.Serialize("ImageType", ref imageType);
		if (!A_0 && imageType != this.GetType().FullName)
			throw new IOException(string.Format("The deserialization is done against a non-obfuscated version of the library when the serialization was done on a obfsucated version of the library (or vice-versa). CurrentType: {0} - SerializedType: {1}", this.GetType().FullName, imageType));

		FileVersion2 fileVersion = FileVersion2.Current;
		fileVersion = (FileVersion2)A_1.Serialize("FileVersion", fileVersion, FileVersion2.Initial);
		if (!A_0 && fileVersion != FileVersion2.Current)
			throw new IOException("Mismatch version in the serialization of the vectorial image.");

		A_1.Serialize("Shapes", layers, null, ObjFlags.UseCreateObject | ObjFlags.Ref);
		A_1.Serialize("Brushes", gradients, null, ObjFlags.UseCreateObject | ObjFlags.Ref);

		SizeData.SerializeSize(A_0, A_1, ref declaredSize, "Size");
		RectData.SerializeRect(A_0, A_1, ref boundingBox, "BoudingBox");
		RectData.SerializeRect(A_0, A_1, ref penBoundingBox, "PenBoudingBox");
	}
	/// <summary>
	/// Computes the image from a stream reader.
	/// </summary>
	public void LoadFromStream(System.IO.StreamReader A_0) {
		XmlTextReader xtr = null;
		try {
			xtr = new XmlTextReader(A_0);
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
	public void LoadFromXml(XmlDocument A_0) {
		XmlNodeReader xnr = null;
		try {
			XmlNode node = A_0.GetElementsByTagName("svg")[0];
			xnr = new XmlNodeReader(node);
			this.Load(xnr);
		} finally {
			if (xnr != null)
				xnr.Close();
		}
	}
	private void Load(XmlReader A_0) {
		this.Reset();
		try {
			Stack graphicStates = new Stack();
			GroupStyle hlGroupInfo = new GroupStyle();
			while (true) {
				if (A_0.MoveToContent() == XmlNodeType.Element) break;
				A_0.Read();
			}
			if (A_0.Name == "svg") {
				this.ReadSvgSize(A_0);
				A_0.Read();
				A_0.MoveToContent();
				this.ReadElements(A_0, hlGroupInfo, graphicStates);
			}
			if (layers.Count == 0) throw new InvalidOperationException("The image does not contain any svg layer.");
			boundingBox = ComputeBounds(false, layers);
			penBoundingBox = ComputeBounds(true, layers);

			Trace.WriteLineIf(((Math.Abs(boundingBox.Location.X) != 0) || (Math.Abs(boundingBox.Location.Y) != 0)), string.Format("The svg does not seem to be docked at the top-left. Location: {0}", boundingBox.Location));
			Trace.WriteLineIf(((Math.Abs(boundingBox.Size.Width - declaredSize.Width) != 0) || (Math.Abs(boundingBox.Size.Height - declaredSize.Height) != 0)), string.Format("The size of the svg seems to be inconsistant. Size: {0} - ActualSize: {1}", declaredSize, boundingBox.Size));
		}
		catch (Exception ex) {
			layers.Dispose();
			gradients.Dispose();
			throw new System.ApplicationException("Error when loading the image.", ex);
		}
	}
	private void ReadSvgSize(XmlReader A_0) {
		if (!A_0.MoveToFirstAttribute()) return;
		declaredSize = SizeF.Empty;
		while (true) {
			switch (A_0.Name) {
				case "width":
					declaredSize.Width = float.Parse(A_0.Value, CultureInfo.InvariantCulture);
					break;
				case "height":
					declaredSize.Height = float.Parse(A_0.Value, CultureInfo.InvariantCulture);
					break;
			}
			if (!A_0.MoveToNextAttribute()) break;
		}
	}
	/// <summary>
	/// Returns the bounding of the image.
	/// </summary>
	private static RectangleF ComputeBounds(bool A_0, LayerCollection A_1) {
		GraphicsPath path = new GraphicsPath();
		foreach (IPersistentAnnotation shape in A_1) {
			GraphicsPath shapePath = shape.GetOutlinePath();
			RectangleF bounds;
			if (A_0 && ((((IBlendable)shape).Flags & ElementFlags.Stroke) != 0)) {
				Pen pen = new Pen(((IBlendable)shape).Outline.Color, ((IBlendable)shape).Outline.Thickness);
				Matrix matrix = new Matrix();
				matrix.Reset();
				bounds = shapePath.GetBounds(matrix, pen);
				matrix.Dispose();
				pen.Dispose();
			}
			else bounds = shapePath.GetBounds();
			path.AddRectangle(bounds);
			path.CloseFigure();
			shapePath.Dispose();
		}
		RectangleF ret = path.GetBounds();
		path.Dispose();

		return ret;
	}
	/// <summary>
	/// Used to compute the image given an XML reader.
	/// </summary>
	private void ReadElements(XmlReader A_0, GroupStyle A_1, Stack A_2) {
		int prevDepth = A_0.Depth;
		do {
			VectorElement shape = null;
			GradientFill brush = null;
			switch (A_0.Name) {
				case "switch": // We do not consider this tag, we read over it
					A_0.Read();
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
					if (A_0.NodeType == XmlNodeType.Element) {
						A_2.Push(A_1);
						A_1 = new GroupStyle(A_1, A_0);
					}
					else A_1 = (GroupStyle)A_2.Pop();
					A_0.Read();
					break;
				case "linearGradient":
					brush = new LineShape();
					break;
				case "radialGradient":
					brush = new RadialGradientShape();
					break;
				default:
					A_0.Skip();
					break;
			}
			// Read a shape
			if (shape != null) {
				shape.ReadElement(A_0, A_1);
				if (!shape.PublicStyle.IsHitTestable()) layers.Add(shape.PublicStyle);
				A_0.Read();
			}
			// Gradient brush
			if (brush != null) {
				brush.ReadElement(A_0, A_1);
				gradients.Add(brush);
			}
			A_0.MoveToContent();
		} while (A_0.Depth >= prevDepth);
	}
}
