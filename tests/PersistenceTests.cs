using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using SysaVo.ChartFX.Base;
using Xunit;

public class PersistenceTests
{
	[Fact]
	public void WhatPersistWriterWritesBinaryPersistReaderReadsBack()
	{
		ColorBlend blend = new ColorBlend(3);
		blend.Colors = new[] { Color.FromArgb(255, 10, 20, 30), Color.FromArgb(128, 200, 100, 50), SystemColors.Window };
		blend.Positions = new[] { 0f, 0.25f, 1f };
		object root = new PointData();
		MemoryStream stream = new MemoryStream();

		IPersistBase writer = new PersistWriter(stream);
		writer.Start(root, "Blend", 0, null);
		ColorBlendData.SerializeBlend(true, writer, ref blend, "Blend");
		writer.End();

		stream.Position = 0;
		IPersistBase reader = new BinaryPersistReader(stream);
		Assert.True(reader.Start(root, "Blend", 0, null));
		ColorBlend back = null;
		ColorBlendData.SerializeBlend(false, reader, ref back, "Blend");

		Assert.Equal(blend.Positions, back.Positions);
		Assert.Equal(3, back.Colors.Length);
		for (int i = 0; i < 3; i++)
			Assert.Equal(blend.Colors[i].ToArgb(), back.Colors[i].ToArgb());
		Assert.True(back.Colors[2].IsSystemColor);
	}

	[Fact]
	public void ReaderRefusesAStreamWrittenUnderAnotherName()
	{
		MemoryStream stream = new MemoryStream();
		IPersistBase writer = new PersistWriter(stream);
		writer.Start(new PointData(), "VectorialImage", 0, null);

		stream.Position = 0;
		IPersistBase reader = new BinaryPersistReader(stream);
		Assert.False(reader.Start(new PointData(), "RadialGauge", 0, null));
	}
}
