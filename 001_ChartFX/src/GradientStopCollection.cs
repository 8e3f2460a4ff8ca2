/*
 * Typed list of GradientStop objects that converts into a GDI+ ColorBlend. ToColorBlend either
 * uses the stops as they are or, when a mask is given, builds recolored copies. CreateColorBlend
 * then pads the ends and computes each stop's final color against the shape's blending mode.
 */
using SysaVo.ChartFX.Base;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// A spot color gradient is a collection of color that defines a gradient
/// to be used with a spot color. 
/// </summary>
internal class GradientStopCollection : CollectionBase
{
    public GradientStopCollection()
    {
    }

    public GradientStop this[int index]
    {
        get
        {
            return (GradientStop) base.List[index];
        }
    }

    public int Add(GradientStop colorStop)
    {
        return base.List.Add(colorStop);
    }

    public GradientStop First
    {
        get
        {
            return this[0];
        }
    }

    public GradientStop Last
    {
        get
        {
            // Throws on an empty collection, as First does. CreateColorBlend reads both, so it
            // needs at least one stop.
            return this[base.Count - 1];
        }
    }

    private static ColorBlend CreateColorBlend(ShapePath cs, GradientStopCollection colorStops)
    {
        ArrayList stops = new ArrayList();
        // The blend has to span 0 to 1, so missing end stops are added with the first or last
        // color: stops at 0.2 and 0.8 become 0, 0.2, 0.8 and 1. Stops are taken in list order, so
        // they must already be in ascending order.
        if (colorStops.First.Offset != 0f)
        {
            stops.Add(new GradientStop(0f, colorStops.First.Color, colorStops.First.Opacity));
        }
        foreach (GradientStop stop in colorStops)
        {
            stops.Add(stop);
        }
        if (colorStops.Last.Offset != 1f)
        {
            stops.Add(new GradientStop(1f, colorStops.Last.Color, colorStops.Last.Opacity));
        }
        Color[] colorArray = new Color[stops.Count];
        float[] positionArray = new float[stops.Count];
        int index = 0;
        foreach (GradientStop stop in stops)
        {
            colorArray[index] = stop.ComputeBlendColor(cs);
            positionArray[index] = stop.Offset;
            index++;
        }
        ColorBlend blend = new ColorBlend(colorStops.Count);
        blend.Positions = positionArray;
        blend.Colors = colorArray;
        return blend;
    }

    public ColorBlend ToColorBlend(ShapePath colorScope, byte alpha, MaskInfo subject)
    {
        GradientStopCollection stops;
        if (subject == null)
        {
            stops = this;
        }
        else
        {
            // Each distinct stop color gets an index in first-seen order, so stops that share a
            // color map to the same mask color.
            Hashtable hashtable = new Hashtable();
            int colorIndex = 0;
            foreach (GradientStop stop in base.List)
            {
                if (!hashtable.Contains(stop.Color))
                {
                    hashtable[stop.Color] = colorIndex;
                    colorIndex++;
                }
            }
            stops = new GradientStopCollection();
            foreach (GradientStop stop in base.List)
            {
                int index = (int) hashtable[stop.Color];
                // Colors beyond the mask's palette keep their own value: red, blue, red with one
                // mask color gives mask[0], blue, mask[0]. Every copy gets the given alpha;
                // without a mask, alpha is not used.
                Color color = (index >= subject.Colors.Length) ? stop.Color : subject.Colors[index];
                GradientStop colorStop = new GradientStop(stop.Offset, color, Opacity.FromByte(alpha));
                stops.Add(colorStop);
            }
        }
        return CreateColorBlend(colorScope, stops);
    }
}
