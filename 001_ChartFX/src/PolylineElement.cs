using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using SysaVo.ChartFX.Base;

using ChartFX.WinForms.Gauge.VectorialEngine.Serialization;
using System.Xml;

internal class PolylineElement : VectorElement
{
	private sealed class PolylineModel : ElementStyle
	{
		private PointF[] m_apts;

		public PolylineModel()
		{
		}

		public PointF[] Points
		{
			get { return m_apts; }
		}

		public void SetPoints(PointF[] apts)
		{
			m_apts = apts;
		}

		protected override void SerializeFields(bool bGet, IPersistBase ipsb)
		{
			base.SerializeFields(bGet, ipsb);
			int nCount = 0;
			if (bGet)
				nCount = m_apts.Length;

			ipsb.Serialize("Size", ref nCount, 0);

			if (!bGet)
				m_apts = new PointF[nCount];

			for (int i = 0; i < nCount; ++i)
			{
				PointF pt = PointF.Empty;
				if (bGet)
					pt = m_apts[i];

				PointData.SerializePoint(bGet, ipsb, ref pt, "Point"+i);

				if (!bGet)
					m_apts[i] = pt;
			}
		}

		public override GraphicsPath GetOutlinePath()
		{
			GraphicsPath gp = new GraphicsPath();
			gp.AddPolygon(m_apts);
			return gp;
		}

	}

	private PolylineModel m_polylineModel;

	public PolylineElement()
	{
		m_polylineModel = new PolylineModel();
	}

	protected override ElementStyle Style
	{
		get { return m_polylineModel; }
	}

	#region Load
	public override void ReadElement(XmlReader xr, GroupStyle style)
	{
		m_polylineModel.Id = style.GroupId();

		if (!xr.MoveToFirstAttribute())
			return;

		do
		{
			string strName = xr.Name, strValue = xr.Value;
			switch (strName)
			{
				case "points":
					string strVal = xr.Value.Replace("\r", "");
					strVal = strVal.Replace("\n", "");
					strVal = strVal.Replace("\t", "");

					SetPoints(strVal);
					continue;

				default:
					break;
			}

			ReadAttribute(strName, strValue, style);

		} while (xr.MoveToNextAttribute());
	}

	private void SetPoints(string strVal)
	{
		int nLen = strVal.Length;
		ArrayList al = new ArrayList();
		PointF pt = new PointF();
		for (int index = 0; index < nLen; )
		{
			pt = SvgUtils.ParseCoordinatePair(strVal, ref index, 'A', pt);
			al.Add(pt);
		}

		m_polylineModel.SetPoints((PointF[])al.ToArray(typeof(PointF)));
	}
	#endregion
}
