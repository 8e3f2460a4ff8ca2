/*
 * Process-wide rendering and diagnostic settings held in one instance created when the class is
 * first used. Construction assigns defaults, then reads the Core section through ConfigStore,
 * registry first and XML file second, via IPersistable.Serialize. Most properties are read-write
 * and raise the change event through OnChanged after each assignment; AutoScaleExpansion and
 * ScriptFolder can only come from stored configuration. Other code reads these values directly, as
 * AllowableAngleResolver does with Performance.
 */
using ChartFX.WinForms.Gauge;
using SysaVo.ChartFX.Base;
using System;
using System.ComponentModel;


/// <summary>
/// ExpandableObjectConverter lets a property grid show the settings as expandable sub-properties.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
internal class GlobalSettings : IPersistable
{
    /// <summary>
    /// Each default is applied in the constructor and passed again as the fallback argument to its
    /// persist.Serialize call.
    /// </summary>
    private const RenderFlags DefaultPerformance = RenderFlags.AssignedScales;
    private const int DefaultToolTipAutomaticDelay = 500;
    private const float DefaultLinearFontFactorSize = 1.2f;
    private const int DefaultCriticalPixelSize = 4;
    private const int DefaultMarginPixels = 3;
    private const double DefaultAutoScaleExpansion = 0.2;
    private const float DefaultToleranceWithBorder = 0.01f;
    /// <summary>
    /// Bit flags; AllowableAngleResolver checks the ScalesAndBorder bit here before enforcing
    /// border angle limits.
    /// </summary>
    private RenderFlags performance;
    private bool usePerformanceCounter;
    private bool searchResourceInFileSystemFirst;
    /// <summary>
    /// startingTemplate, resourcePath and scriptFolder get no default and stay null unless
    /// configured or set.
    /// </summary>
    private string startingTemplate;
    private bool xmlTreeTraceEnabled;
    private bool traceEnabled;
    private bool drawingTrace;
    private bool contextMenu;
    private int toolTipAutomaticDelay;
    private bool useToStringForToolTip;
    private bool disableRegionInvalidation;
    private float linearFontFactorSize;
    private bool thousandMarkerAtBottom;
    private int criticalPixelSize;
    private bool clearCacheAfterUpdating;
    private int defaultMarginInPixel;
    private string resourcePath;
    private string scriptFolder;
    private double autoScaleExpansion;
    private float toleranceWithBorder;
    /// <summary>
    /// Subscribers are added and removed only through AddChanged and RemoveChanged; no event is
    /// declared.
    /// </summary>
    private EventHandler changed;

    /// <summary>
    /// Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls cannot
    /// lose a delegate while combining.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddChanged(EventHandler value)
    {
        this.changed += value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveChanged(EventHandler value)
    {
        this.changed -= value;
    }

    /// <summary>
    /// Runs once, from the static initializer. Defaults must be assigned before store.Load, because
    /// loading hands each field's current value to persist.Serialize.
    /// </summary>
    private GlobalSettings()
    {
        this.performance = DefaultPerformance;
        this.toolTipAutomaticDelay = DefaultToolTipAutomaticDelay;
        this.linearFontFactorSize = DefaultLinearFontFactorSize;
        this.criticalPixelSize = DefaultCriticalPixelSize;
        this.defaultMarginInPixel = DefaultMarginPixels;
        this.autoScaleExpansion = DefaultAutoScaleExpansion;
        this.toleranceWithBorder = DefaultToleranceWithBorder;
        ConfigStore store = new ConfigStore();
        store.Load(this, "Core");
    }

    /// <summary>
    /// Because the instance comes from a static field initializer, first use of the class also
    /// triggers the registry and file reads.
    /// </summary>
    public static GlobalSettings Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Sender is the settings object and the arguments are EventArgs.Empty; with no subscribers
    /// nothing happens.
    /// </summary>
    private void OnChanged()
    {
        if (this.changed != null)
        {
            this.changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The loading flag is ignored: each key is exchanged with its field through a ref parameter
    /// or, for PerformanceSettings, through the returned value cast back to RenderFlags. Key names
    /// differ from field names in places, such as PerformanceSettings and the two InPercent keys,
    /// and stored configuration is found only by these strings.
    /// </summary>
    void IPersistable.Serialize(bool loading, IPersistBase persist)
    {
        this.performance = (RenderFlags) persist.Serialize("PerformanceSettings", this.performance, DefaultPerformance);
        persist.Serialize("UsePerformanceCounter", ref this.usePerformanceCounter, false);
        persist.Serialize("SearchResourceInFileSystemFirst", ref this.searchResourceInFileSystemFirst, false);
        persist.Serialize("StartingTemplate", ref this.startingTemplate);
        persist.Serialize("XmlTreeTraceEnabled", ref this.xmlTreeTraceEnabled, false);
        persist.Serialize("TraceEnabled", ref this.traceEnabled, false);
        persist.Serialize("DrawingTrace", ref this.drawingTrace, false);
        persist.Serialize("ContextMenu", ref this.contextMenu, false);
        persist.Serialize("ToolTipAutomaticDelay", ref this.toolTipAutomaticDelay, DefaultToolTipAutomaticDelay);
        persist.Serialize("UseToStringForToolTip", ref this.useToStringForToolTip, false);
        persist.Serialize("DisableRegionInvalidation", ref this.disableRegionInvalidation, false);
        persist.Serialize("LinearFontFactorSize", ref this.linearFontFactorSize, DefaultLinearFontFactorSize);
        persist.Serialize("ThousandMarkerAtBottom", ref this.thousandMarkerAtBottom, false);
        persist.Serialize("CriticalPixelSize", ref this.criticalPixelSize, DefaultCriticalPixelSize);
        persist.Serialize("ClearCacheAfterUpdating", ref this.clearCacheAfterUpdating, false);
        persist.Serialize("DefaultMarginInPixel", ref this.defaultMarginInPixel, DefaultMarginPixels);
        persist.Serialize("ResourcePath", ref this.resourcePath);
        persist.Serialize("ScriptFolder", ref this.scriptFolder);
        persist.Serialize("AutoScaleExpansionInPercent", ref this.autoScaleExpansion, DefaultAutoScaleExpansion);
        persist.Serialize("ToleranceWithBorderCollidingInPercent", ref this.toleranceWithBorder, DefaultToleranceWithBorder);
    }

    /// <summary>
    /// Every setter assigns first and then raises the change event, even when the value is
    /// unchanged.
    /// </summary>
    public RenderFlags Performance
    {
        get
        {
            return this.performance;
        }
        set
        {
            this.performance = value;
            this.OnChanged();
        }
    }

    /// <summary>
    /// No setter: the value comes from the AutoScaleExpansionInPercent key or the 0.2 default.
    /// </summary>
    public double AutoScaleExpansion
    {
        get
        {
            return this.autoScaleExpansion;
        }
    }

    public float ToleranceWithBorder
    {
        get
        {
            return this.toleranceWithBorder;
        }
        set
        {
            this.toleranceWithBorder = value;
            this.OnChanged();
        }
    }

    public string ResourcePath
    {
        get
        {
            return this.resourcePath;
        }
        set
        {
            this.resourcePath = value;
            this.OnChanged();
        }
    }

    public bool UsePerformanceCounter
    {
        get
        {
            return this.usePerformanceCounter;
        }
        set
        {
            this.usePerformanceCounter = value;
            this.OnChanged();
        }
    }

    public bool SearchResourceInFileSystemFirst
    {
        get
        {
            return this.searchResourceInFileSystemFirst;
        }
        set
        {
            this.searchResourceInFileSystemFirst = value;
            this.OnChanged();
        }
    }

    public bool ContextMenu
    {
        get
        {
            return this.contextMenu;
        }
        set
        {
            this.contextMenu = value;
            this.OnChanged();
        }
    }

    public string StartingTemplate
    {
        get
        {
            return this.startingTemplate;
        }
        set
        {
            this.startingTemplate = value;
            this.OnChanged();
        }
    }

    public bool XmlTreeTraceEnabled
    {
        get
        {
            return this.xmlTreeTraceEnabled;
        }
        set
        {
            this.xmlTreeTraceEnabled = value;
            this.OnChanged();
        }
    }

    public bool TraceEnabled
    {
        get
        {
            return this.traceEnabled;
        }
        set
        {
            this.traceEnabled = value;
            this.OnChanged();
        }
    }

    public bool DrawingTrace
    {
        get
        {
            return this.drawingTrace;
        }
        set
        {
            this.drawingTrace = value;
            this.OnChanged();
        }
    }

    public int ToolTipAutomaticDelay
    {
        get
        {
            return this.toolTipAutomaticDelay;
        }
        set
        {
            this.toolTipAutomaticDelay = value;
            this.OnChanged();
        }
    }

    public bool UseToStringForToolTip
    {
        get
        {
            return this.useToStringForToolTip;
        }
        set
        {
            this.useToStringForToolTip = value;
            this.OnChanged();
        }
    }

    public bool DisableRegionInvalidation
    {
        get
        {
            return this.disableRegionInvalidation;
        }
        set
        {
            this.disableRegionInvalidation = value;
            this.OnChanged();
        }
    }

    public float LinearFontFactorSize
    {
        get
        {
            return this.linearFontFactorSize;
        }
        set
        {
            this.linearFontFactorSize = value;
            this.OnChanged();
        }
    }

    public bool ThousandMarkerAtBottom
    {
        get
        {
            return this.thousandMarkerAtBottom;
        }
        set
        {
            this.thousandMarkerAtBottom = value;
            this.OnChanged();
        }
    }

    public int CriticalPixelSize
    {
        get
        {
            return this.criticalPixelSize;
        }
        set
        {
            this.criticalPixelSize = value;
            this.OnChanged();
        }
    }

    public bool ClearCacheAfterUpdating
    {
        get
        {
            return this.clearCacheAfterUpdating;
        }
        set
        {
            this.clearCacheAfterUpdating = value;
            this.OnChanged();
        }
    }

    public int DefaultMarginInPixel
    {
        get
        {
            return this.defaultMarginInPixel;
        }
        set
        {
            this.defaultMarginInPixel = value;
            this.OnChanged();
        }
    }

    /// <summary>
    /// No setter and no default: null unless the ScriptFolder key supplies a value.
    /// </summary>
    public string ScriptFolder
    {
        get
        {
            return this.scriptFolder;
        }
    }

    /// <summary>
    /// The only static field with an initializer, so its place at the end of the class does not
    /// change initialization order.
    /// </summary>
    private static GlobalSettings instance = new GlobalSettings();
}
