/*
 * Declares the public customization vocabulary for gauges. It holds the delegates for the resolve
 * and load events raised while palettes, digital mappings, vectorial images and meta data are
 * fetched, plus the flag enums that combine by bitwise OR. It also declares the interfaces that
 * meta data and resource libraries implement. A resource library exposes five resolve events and a
 * Clear call. A meta data object carries a StyleTargetTypes target, can be cloned and disposed,
 * and is filled by calling Load.
 */
using System;
using System.Drawing;

namespace ChartFX.WinForms.Gauge.Customization
{
    public delegate void BuiltInMetaDataResolveHandler(object sender, BuiltInMetaDataResolveEventArgs e);

    public delegate void CustomMetaDataResolveHandler(object sender, CustomMetaDataResolveEventArgs e);

    public delegate void DigitalMappingResolveHandler(object sender, DigitalMappingResolveEventArgs e);

    /// <summary>
    /// IncludeAll is IncludeLeft | IncludeRight (1 | 2 = 3), so a test such as (coverage &amp;
    /// IncludeRight) != 0 is true for both IncludeRight and IncludeAll.
    /// </summary>
    [Flags]
    public enum FillerCoverage
    {
        IncludeNone = 0,
        IncludeLeft = 1,
        IncludeRight = 2,
        IncludeAll = 3,
    }

    public interface IHasGdiCache
    {
        void DisposeGdiCache();
    }

    /// <summary>
    /// Extends ICloneable and IDisposable, so every meta data implementation must supply Clone and
    /// Dispose alongside Target and Load.
    /// </summary>
    public interface IMetaData : ICloneable, IDisposable
    {
        StyleTargetTypes Target { get; set; }

        void Load();
    }

    public interface IMetaDataBorder : IMetaData
    {
        PointF DefaultDesignTimeAnnotationLocation { get; set; }
    }

    public interface IMetaDataFiller : IMetaData
    {
        bool Repeater { get; }
    }

    public interface IMetaDataWithCustomCenter : IMetaData
    {
        float YCenter { get; set; }

        PointF Center { get; set; }
    }

    public interface IResourceLibrary : IDisposable
    {
        event PaletteResolveHandler PaletteResolve;
        event DigitalMappingResolveHandler DigitalMappingResolve;
        event VectorialImageResolveHandler VectorialImageResolve;
        event BuiltInMetaDataResolveHandler BuiltInMetaDataResolve;
        event CustomMetaDataResolveHandler CustomMetaDataResolve;

        void Clear();
    }

    [Flags]
    public enum IndicatorSubHitTests
    {
        None = 0,
        IndicatorDraggableBottom = 1,
        IndicatorDraggableTop = 2,
        All = 3,
    }

    public delegate void MetaDataLoadHandler(object sender, MetaDataLoadEventArgs e);

    [EnumTag]
    public enum Orientation
    {
        Vertical = 1,
        Horizontal = 2,
    }

    public delegate void PaletteLoadHandler(object sender, PaletteLoadEventArgs e);

    public delegate void PaletteResolveHandler(object sender, PaletteResolveEventArgs e);

    [Flags]
    public enum StyleTargetTypes
    {
        VerticalGauge = 1,
        HorizontalGauge = 2,
        DigitalPanel = 4,
        RadialGauge = 8,
        /// <summary>
        /// NotSpecified is 15, the OR of all four targets (1 | 2 | 4 | 8), so masking it with any
        /// single target gives a non-zero result.
        /// </summary>
        NotSpecified = 15,
    }

    [EnumTag]
    public enum SymmetricProjectionUsage
    {
        None = 0,
        UseLeftToRenderRight = 1,
        UseRightToRenderLeft = 2,
    }

    public delegate void VectorialImageLoadHandler(object sender, VectorialImageLoadEventArgs e);

    public delegate void VectorialImageResolveHandler(object sender, VectorialImageResolveEventArgs e);
}
