/*
 * Turns SVG path data into a GDI+ GraphicsPath and persists it. PathElement.ReadElement clears its
 * path, takes the Id from the group style and hands the d attribute to ParsePathData. That method
 * walks the string command by command, appending lines and Bezier curves while tracking the
 * current point and the subpath start. PathModel2 owns the GraphicsPath, hands out clones for
 * outlines, and round-trips it through PathDataSerializer, which writes the point count, each
 * point and type byte, and the fill mode.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Drawing.Drawing2D;

using SysaVo.ChartFX.Base;

using ChartFX.WinForms.Gauge.VectorialEngine.Serialization;
using System.Xml;

#region BinarySerializationOverrides

sealed class PathDataSerializer : IPersistable
{
	PointF[] m_apts;
	byte[] m_abTypes;
	FillMode m_fillMode;

	private PathDataSerializer(GraphicsPath gp)
	{
		// The arrays are copied so the snapshot stays independent of later changes to gp.
		m_apts = (PointF[])gp.PathData.Points.Clone();
		m_abTypes = (byte[])gp.PathData.Types.Clone();
		m_fillMode = gp.FillMode;
	}

	private PathDataSerializer()
	{
		m_apts = null;
		m_abTypes = null;
	}

	void IPersistable.Serialize(bool bGet, IPersistBase ipsb)
	{
		int nCount = 0;
		if (bGet)
			nCount = m_abTypes.Length;

		// On write, nCount carries the type count out; on read, it receives the stored count,
		// which then sizes both arrays.
		ipsb.Serialize("Length", ref nCount, 0);

		if (!bGet)
		{
			m_apts = new PointF[nCount];
			m_abTypes = new byte[nCount];
		}

		for (int i = 0; i < nCount; ++i)
		{
			// On read, pt starts as a default point from the new array and is overwritten by
			// SerializePoint.
			PointF pt = m_apts[i];
			PointData.SerializePoint(bGet, ipsb, ref pt, "Point"+i);
			int nValue = m_abTypes[i];
			ipsb.Serialize("Type"+i, ref nValue, 0);
			if (!bGet)
			{
				m_apts[i] = pt;
				m_abTypes[i] = (byte)nValue;
			}
		}

		// The fill mode is written or read last, with Winding as the default.
		m_fillMode = (FillMode)ipsb.Serialize("FillMode", m_fillMode, FillMode.Winding);
	}

	public static void SerializePath(bool bGet, IPersistBase ipsb, ref GraphicsPath gp, string strName)
	{
		PathDataSerializer obj =
			bGet ? new PathDataSerializer(gp) : new PathDataSerializer();

		ipsb.Serialize(strName, obj, null, 0);

		if (!bGet)
		{
			// An empty stored path leaves gp as it was passed in, instead of building a path with
			// no points.
			if (obj.m_apts.Length != 0)
				gp = new GraphicsPath(obj.m_apts, obj.m_abTypes, obj.m_fillMode);
		}
	}
}
#endregion

#region PathElement

internal class PathElement : VectorElement
{
	private sealed class PathModel2 : ElementStyle
	{
		private static object s_lock = new object();
		private GraphicsPath m_path;

		public PathModel2()
		{
			m_path = new GraphicsPath();
		}

		public GraphicsPath Path
		{
			get { return m_path; }
		}

		protected override void SerializeFields(bool bGet, IPersistBase ipsb)
		{
			base.SerializeFields(bGet, ipsb);
			PathDataSerializer.SerializePath(bGet, ipsb, ref m_path, "Path");

			// A null path after reading is logged and replaced by an empty one, so later calls
			// such as GetOutlinePath have an object to use.
			if (Path == null && !bGet)
			{
				Trace.WriteLine("Error, the path is null. PathID: " + Id);
				m_path = new GraphicsPath();
			}
		}

		public override GraphicsPath GetOutlinePath()
		{
			// A clone is returned so that callers can change or dispose it without touching the
			// stored path; the static lock serializes cloning across all instances.
			lock (s_lock)
			{
				return (GraphicsPath)m_path.Clone();
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			m_path.Dispose();
		}
	}

	private PathModel2 m_pathModel;

	public PathElement()
	{
		m_pathModel = new PathModel2();
	}

	protected override ElementStyle Style
	{
		get { return m_pathModel; }
	}

	#region Load
	public override void ReadElement(XmlReader xr, GroupStyle style)
	{
		// Reset discards figures from any earlier load, since parsing only appends.
		m_pathModel.Path.Reset();
		m_pathModel.Id = style.GroupId();

		if (!xr.MoveToFirstAttribute())
			return;

		do
		{
			switch (xr.Name)
			{
				case "d":
					ParsePathData(xr.Value);
					// continue skips ReadAttribute for d; every other attribute goes there.
					continue;

				default:
					break;
			}

			ReadAttribute(xr.Name, xr.Value, style);

		} while (xr.MoveToNextAttribute());
	}

	private void ParsePathData(string strData)
	{
		bool bFirstFigure = true;
		PointF ptCurrent = new PointF();
		PointF ptControl1;
		PointF ptControl2 = new PointF();
		PointF ptEnd = new PointF();
		PointF ptStart = new PointF();
		char chLast = '\0';
		float fDeltaX, fDeltaY;

		int nLen = strData.Length;
		int index = 0;

		while (index < nLen)
		{
			char chMarker = strData[index];

			// SVG lets a command's arguments repeat without repeating its letter. A number where a
			// command is expected reuses the last command, with moveto turned into lineto, as in
			// "M 0 0 10 10". index is stepped back because each case first skips one marker
			// character.
			if (chLast != '\0' && (char.IsDigit(chMarker) || chMarker == '-' || chMarker == '+' || chMarker == '.'))
			{
				chMarker = chLast == 'M' ? 'L' : (chLast == 'm' ? 'l' : chLast);
				--index;
			}

			switch (chMarker)
			{
				case 'M':
				case 'm':
					// Each moveto after the first opens a new figure, so subpaths stay separate.
					if (!bFirstFigure)
						m_pathModel.Path.StartFigure();
					++index;
					ptCurrent = SvgUtils.ParseCoordinatePair(strData, ref index, chMarker, ptCurrent);
					// Remembers the subpath start for closepath.
					ptStart = ptCurrent;
					bFirstFigure = false;
					break;

				case 'C':
				case 'c':
					++index;
					ptControl1 = SvgUtils.ParseCoordinatePair(strData, ref index, chMarker, ptCurrent);
					ptControl2 = SvgUtils.ParseCoordinatePair(strData, ref index, chMarker, ptCurrent);
					ptEnd = SvgUtils.ParseCoordinatePair(strData, ref index, chMarker, ptCurrent);
					m_pathModel.Path.AddBezier(ptCurrent, ptControl1, ptControl2, ptEnd);
					ptCurrent = ptEnd;
					break;

				case 'S':
				case 's':
					++index;
					// The first control point mirrors the previous curve's second control point
					// about the current point, or is the current point itself when the previous
					// command was not a curve. Example: current (10,10) and previous control (8,6)
					// give (12,14).
					if (chLast != 'C' && chLast != 'c' && chLast != 'S' && chLast != 's')
						ptControl2 = ptCurrent;
					fDeltaX = ptControl2.X - ptCurrent.X;
					fDeltaY = ptControl2.Y - ptCurrent.Y;
					ptControl1 = new PointF(ptCurrent.X - fDeltaX, ptCurrent.Y - fDeltaY);
					ptControl2 = SvgUtils.ParseCoordinatePair(strData, ref index, chMarker, ptCurrent);
					ptEnd = SvgUtils.ParseCoordinatePair(strData, ref index, chMarker, ptCurrent);
					m_pathModel.Path.AddBezier(ptCurrent, ptControl1, ptControl2, ptEnd);
					ptCurrent = ptEnd;
					break;

				case 'L':
				case 'l':
					++index;
					ptEnd = SvgUtils.ParseCoordinatePair(strData, ref index, chMarker, ptCurrent);
					m_pathModel.Path.AddLine(ptCurrent, ptEnd);
					ptCurrent = ptEnd;
					break;

				case 'H':
				case 'h':
					++index;
					ptEnd.Y = ptCurrent.Y;
					// A single number; for h it is added to the current X as an offset.
					ptEnd.X = SvgUtils.ParseNumber(strData, ref index);
					if (chMarker == 'h')
						ptEnd.X += ptCurrent.X;
					m_pathModel.Path.AddLine(ptCurrent, ptEnd);
					ptCurrent = ptEnd;
					break;

				case 'V':
				case 'v':
					++index;
					ptEnd.X = ptCurrent.X;
					ptEnd.Y = SvgUtils.ParseNumber(strData, ref index);
					if (chMarker == 'v')
						ptEnd.Y += ptCurrent.Y;
					m_pathModel.Path.AddLine(ptCurrent, ptEnd);
					ptCurrent = ptEnd;
					break;

				case 'Z':
				case 'z':
					++index;
					m_pathModel.Path.CloseFigure();
					// Drawing continues from the subpath start. chLast is cleared below, so a
					// number right after Z is not treated as a repeated command.
					ptCurrent = ptStart;
					while (index < nLen && strData[index] == ' ')
						++index;
					break;

				case '\t':
				case '\n':
				case '\r':
				case ' ':
					++index;
					break;

				default:
					// Any character not handled above ends parsing with NotSupportedException,
					// naming the character and its code.
					throw new NotSupportedException(string.Format("Invalid Path Marker [{0}] [{1}]", chMarker, (int)chMarker));
			}

			// Only letters update chLast, so whitespace keeps the previous command available for
			// repetition.
			if (char.IsLetter(chMarker))
				chLast = (chMarker == 'Z' || chMarker == 'z') ? '\0' : chMarker;
		}
	}
	#endregion
}

#endregion
