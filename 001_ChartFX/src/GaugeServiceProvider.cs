using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Globalization;
using System.Drawing.Imaging;

using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.Primitives;
using ChartFX.WinForms.Gauge.Customization;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.VectorialEngine;
using ChartFX.WinForms.Gauge.Designer.Services;

using SysaVo.ChartFX.Base;

/// <summary>
/// Implements IGaugeServiceProvider explicitly, so its public surface is reachable only through
/// that interface; both request paths end in new objects, and the private GetService overload is
/// the shared reflection path.
/// </summary>
internal class GaugeServiceProvider : IGaugeServiceProvider
{
    /// <summary>
    /// Gauge given to every service built here. The reflection path passes it as the first
    /// constructor argument when a constructor asks for it, and skips its type check when it is
    /// null; CoreAssembly and the directly built services use it without a null check.
    /// </summary>
    private readonly BaseGauge _gauge;

    public GaugeServiceProvider(BaseGauge gauge)
    {
        _gauge = gauge;
    }

    /// <summary>
    /// Resolves a service by reflection: find the nested class, require exactly one public
    /// constructor, match its parameters against the caller's values with an optional leading gauge
    /// slot, then invoke it. It returns null when no nested class matches or when the gauge can't
    /// fill the gauge slot, and throws ArgumentException when the constructor shape or argument
    /// types don't fit.
    /// </summary>
    private object GetService(Type type, params object[] parameters)
    {
        // Looks for the inner-class which provides the service
        Type serviceProviderType = null;
        // Only direct nested types are searched, public or not. The helper receives only the
        // requested type's simple name, so the match is by name rather than by type identity, and
        // the first class it reports wins.
        foreach (Type t in GetType().GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type[] interfaces = AngleMath.FindInterfacesByName(t, type.Name);
            if (interfaces.Length != 0)
            {
                serviceProviderType = t;
                break;
            }
        }

        // If none of the inner-class provides the service, return null
        if (serviceProviderType == null)
            return null;

        // GetConstructors lists only public instance constructors, so a protected one is ignored
        // here; zero or several public constructors raise ArgumentException instead of picking
        // one.
        ConstructorInfo[] constructors = serviceProviderType.GetConstructors();
        if (constructors.Length != 1)
            throw new ArgumentException("The implementation of the service should have one constructor only.");

        ConstructorInfo constructor = constructors[0];

        ParameterInfo[] constructorParameters = constructor.GetParameters();
        // The constructor must take either exactly the caller's values or one extra leading
        // parameter for the gauge. Example: GaugeCoreService has one parameter and
        // GetService(Type) passes none, so 1 == 0 + 1 and the gauge fills that slot; a constructor
        // with three parameters for one caller value fails with ArgumentException.
        if (constructorParameters.Length != parameters.Length && constructorParameters.Length != (parameters.Length + 1))
            throw new ArgumentException("Unmatched number of parameter.");

        int i = 0;
        bool hasBaseGauge = false;
        // The extra parameter is taken to be the gauge slot, so the matching loop below starts at
        // index 1.
        if (constructorParameters.Length == (parameters.Length + 1))
        {
            i++;
            hasBaseGauge = true;

            // Ignore if the parameter in constructor does not accept BaseGauge.
            if (_gauge != null)
            {
                // A gauge whose runtime type doesn't fit the constructor's gauge parameter makes
                // the whole request return null rather than throw. Example: GaugeFillerService
                // takes LinearGauge, so a request for its interface on a RadialGauge yields null.
                if (!constructorParameters[0].ParameterType.IsAssignableFrom(_gauge.GetType()))
                    return null;
            }
        }
        // Caller values must have exactly the declared parameter type; a derived type or an
        // interface-typed parameter is rejected, because this compares types for equality rather
        // than assignability.
        for (; i < constructorParameters.Length; i++)
        {
            // With a gauge slot, constructor parameter i lines up with caller value i - 1; without
            // one, the indexes match.
            if (constructorParameters[i].ParameterType != parameters[hasBaseGauge ? i - 1 : i].GetType())
                throw new ArgumentException("Unmatch parameter type.");
        }

        // Builds the final argument list in constructor order: the gauge first when the slot was
        // detected, then the caller's values unchanged.
        ArrayList paramList = new ArrayList();
        if (hasBaseGauge)
            paramList.Add(_gauge);

        paramList.AddRange(parameters);
        // Any exception thrown inside the service's constructor reaches the caller wrapped in
        // TargetInvocationException, as ConstructorInfo.Invoke does.
        return constructor.Invoke((object[])paramList.ToArray(typeof(object)));
    }

    #region IGaugeServiceProvider Members

    /// <summary>
    /// Builds a service that needs arguments; parameter carries them as an object array. Four
    /// interfaces, compared by simple name, are constructed here with their own argument checks;
    /// any other name goes to the reflection path with the array elements as constructor values.
    /// </summary>
    object IGaugeServiceProvider.GetParametrizedService(Type serviceType, [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This method is called internally.")] object parameter)
    {
        if (serviceType == null)
            throw new ArgumentNullException("type");
        if (parameter == null)
            throw new ArgumentNullException("parameter");
        // A single value must still be wrapped in an object array; any other type is rejected
        // before the name is looked at.
        if (!(parameter is object[]))
            throw new ArgumentException("The parameter should be of type object[].");

        object[] parameters = (object[])parameter;

        // Compared by Name, so an interface with the same simple name from another namespace takes
        // this branch too.
        if (serviceType.Name == typeof(IRenderingSystemService).Name)
        {
            // Expects exactly [Control, bool]; the bool picks the radial variant.
            if (parameters == null || parameters.Length != 2 || !(parameters[0] is Control) || !(parameters[1] is bool))
                throw new ArgumentException("The parameter is not correct.");
            Control control = (Control)parameters[0];

            // The render context is built over the given control; the second constructor argument
            // is null here.
            ControlSurface context = new ControlSurface(control, null);

            // true gives RadialRenderingSystemService, which ignores the gauge's own border and
            // uses a built-in radial border; false wraps the gauge's normal rendering system.
            if ((bool)parameters[1])
                return new RadialRenderingSystemService(_gauge, context);
            else
                return new RenderingSystemService(_gauge, context);
        }
        else if (serviceType.Name == typeof(IStyleEditorService).Name)
        {
            // Expects [Control, IStyleEditorAttribute or null, IColorable]; && binds tighter than
            // ||, so a null second element passes while a non-null one must be the attribute type.
            if (parameters == null || parameters.Length != 3 || !(parameters[0] is Control) || (parameters[1] != null && !(parameters[1] is IStyleEditorAttribute) || !(parameters[2] is IColorable)))
                throw new ArgumentException("The parameters are not correct.");
            return new StyleEditorPanel((Control)parameters[0], (IStyleEditorAttribute)parameters[1], (IColorable)parameters[2]);
        }
        else if (serviceType.Name == typeof(IRenderingOptionService).Name)
        {
            // Exactly one element, and it must equal the string "Border".
            if (parameters == null || parameters.Length != 1 || ((string)parameters[0] != "Border"))
                throw new ArgumentException("The parameters are not correct.");
            // The "Border" element only gates creation; it is not passed to the service.
            return new RenderingOptionService(_gauge);
        }
        else if (serviceType.Name == typeof(IStyleCategoryService).Name)
        {
            // Expects [Type]; the Type is handed to StyleCategoryService.
            if (parameters == null || parameters.Length != 1 || !(parameters[0] is Type))
                throw new ArgumentException("The parameters are not correct.");
            return new StyleCategoryService((Type)parameters[0]);
        }

        // Falls back to the reflection lookup; a null array element makes the type check there
        // fail before any constructor runs.
        return GetService(serviceType, parameters);
    }

    /// <summary>
    /// Parameterless request: only services whose constructor takes nothing or only the gauge can
    /// be built this way.
    /// </summary>
    object IGaugeServiceProvider.GetService(Type serviceType)
    {
        if (serviceType == null)
            throw new ArgumentNullException();

        // The params array is empty, so a zero-parameter constructor gets no arguments and a
        // one-parameter constructor receives the gauge.
        return GetService(serviceType);
    }

    Assembly IGaugeServiceProvider.CoreAssembly
    {
        get
        {
            // Assembly that defines the gauge's runtime type, which may differ from this
            // provider's assembly for a derived gauge.
            return _gauge.GetType().Assembly;
        }
    }
    #endregion

    #region Gauge Service Providers

    #region GaugeTypeService
    /// <summary>
    /// Type tests on designer objects. It declares no constructor, so the language supplies a
    /// public parameterless one and the reflection path builds it without the gauge.
    /// </summary>
    private class GaugeTypeService : IGaugeTypeService
    {
        bool IGaugeTypeService.IsIndicator(object obj)
        {
            return (obj is Indicator);
        }

        bool IGaugeTypeService.IsTitle(object obj)
        {
            return (obj is Title);
        }

        /// <summary>
        /// Only IElement instances can answer this; any other object, including null, yields false.
        /// </summary>
        bool IGaugeTypeService.IsRelatedToDigitalPanel(object obj)
        {
            if (obj is IElement)
            {
                IElement element = (IElement)obj;
                return (element.RelatedGauge is DigitalPanel);
            }
            return false;
        }
    }
    #endregion

    #region LicensingService
    /// <summary>
    /// Forwards licence queries to the object returned by the gauge's License member.
    /// </summary>
    private class LicensingService : ILicensingService
    {
        private BaseGauge _gauge;

        public LicensingService(BaseGauge gauge)
        {
            _gauge = gauge;
        }

        /// <summary>
        /// Fetched again on each property access, so every answer reflects the gauge's current
        /// state; nothing is cached here.
        /// </summary>
        private IEdgeStyle License
        {
            get
            {
                return _gauge.License.License();
            }
        }

        /// <summary>
        /// Each of the following properties maps to one member of that object: Trial to IsStart,
        /// Message to GetTitle, Expired to IsEnd, DaysRemaining to GetPosition and Serial to
        /// GetEndText.
        /// </summary>
        bool ILicensingService.Trial
        {
            get
            {
                return License.IsStart();
            }
        }

        string ILicensingService.Message
        {
            get
            {
                return License.GetTitle();
            }
        }

        bool ILicensingService.Expired
        {
            get
            {
                return License.IsEnd();
            }
        }

        int ILicensingService.DaysRemaining
        {
            get
            {
                return License.GetPosition();
            }
        }

        string ILicensingService.Serial
        {
            get
            {
                return License.GetEndText();
            }
        }

        bool ILicensingService.CanRetrieveLicense
        {
            get
            {
                // The other properties dereference License without a check, so callers that may
                // get a null object should test this one first.
                return (License != null);
            }
        }
    }
    #endregion

    #region ProductInfoService
    /// <summary>
    /// Reads product and user details from the process-wide ApplicationPaths singleton; it needs no
    /// gauge and is built without arguments.
    /// </summary>
    private class ProductInfoService : IProductInfoService
    {
        string IProductInfoService.InstallPath
        {
            get
            {
                // FullName gives the absolute path of the application directory.
                return ApplicationPaths.Instance.ApplicationDirectory.FullName;
            }
        }

        string IProductInfoService.UserName
        {
            get
            {
                return ApplicationPaths.Instance.UserName;
            }
        }

        string IProductInfoService.Company
        {
            get
            {
                return ApplicationPaths.Instance.CompanyName;
            }
        }
    }
    #endregion

    #region GaugeCoreService
    /// <summary>
    /// Core value and indicator access for gauges of type Gauge; a BaseGauge that isn't a Gauge
    /// can't fill the constructor, so the reflection path returns null for it.
    /// </summary>
    private class GaugeCoreService : IGaugeCoreService
    {
        private readonly Gauge _gauge;

        public GaugeCoreService(Gauge gauge)
        {
            _gauge = gauge;
        }

        /// <summary>
        /// Scale and indicator indexes go straight to the gauge's collections, so out-of-range
        /// indexes fail there rather than here.
        /// </summary>
        double IGaugeCoreService.GetValue(int scaleIndex, int indicatorIndex)
        {
            IIndicator indicator = _gauge.GetScaleAt(scaleIndex).Indicators[indicatorIndex];
            return indicator.NumericalValue;
        }

        string IGaugeCoreService.FormatValue(int scaleIndex, int indicatorIndex)
        {
            Indicator indicator = _gauge.GetScaleAt(scaleIndex).Indicators[indicatorIndex];
            // Formats the indicator's numeric value with that indicator's own Format, so two
            // indicators with the same value can produce different text.
            return indicator.Format.FormatValue(((IIndicator)indicator).NumericalValue);
        }

        /// <summary>
        /// The gauge itself is read and written as an IIndicator, so this value is the gauge's own
        /// numeric value, not one looked up by index.
        /// </summary>
        double IGaugeCoreService.MainValue
        {
            get
            {
                return ((IIndicator)_gauge).NumericalValue;
            }
            set
            {
                ((IIndicator)_gauge).NumericalValue = value;
            }
        }

        bool IGaugeCoreService.IsMainIndicator(int scaleIndex, int indicatorIndex)
        {
            Indicator indicator = _gauge.GetScaleAt(scaleIndex).Indicators[indicatorIndex];
            return indicator.Main;
        }

        /// <summary>
        /// Counts scales through EnsureScaleCollection, the same collection the index lookups below
        /// walk.
        /// </summary>
        int IGaugeCoreService.GetScaleCount()
        {
            return _gauge.EnsureScaleCollection().Count;
        }

        /// <summary>
        /// The argument is cast to IElementItem, so any other type raises InvalidCastException.
        /// </summary>
        int IGaugeCoreService.GetScaleIndex(object scale)
        {
            return _gauge.EnsureScaleCollection().IndexOfItem((IElementItem)scale);
        }

        /// <summary>
        /// Acts on the collection the caller passes, not on this service's gauge; it must be an
        /// ElementItemCollection or the cast fails.
        /// </summary>
        void IGaugeCoreService.AllowMainObjectRemoval(bool allow, object scaleCollection)
        {
            ElementItemCollection scaleItemCollection = (ElementItemCollection)scaleCollection;
            scaleItemCollection.SetAllowMainRemoval(allow);
        }

        int IGaugeCoreService.GetIndicatorCount(int scaleIndex)
        {
            return _gauge.GetScaleAt(scaleIndex).Indicators.Count;
        }

        /// <summary>
        /// Null and non-Indicator arguments raise exceptions rather than returning false.
        /// </summary>
        bool IGaugeCoreService.IsDraggableIndicator(object indicator)
        {
            if (indicator == null)
                throw new ArgumentNullException("obj");
            if (!(indicator is Indicator))
                throw new ArgumentException("The object is not an indicator", "obj");

            Indicator ind = (Indicator)indicator;
            return ind.Draggable;
        }

        /// <summary>
        /// Returns the position of an indicator as (scale index, index within that scale) by
        /// walking every scale and every indicator in order, resetting the inner count at each new
        /// scale. Example: the second indicator of the third scale yields scaleIndex 2 and
        /// indicatorIndex 1.
        /// </summary>
        void IGaugeCoreService.GetIndicatorIndex(object indicator, out int scaleIndex, out int indicatorIndex)
        {
            scaleIndex = 0;
            indicatorIndex = 0;

            bool found = false;
            foreach (Scale scale in _gauge.EnsureScaleCollection())
            {
                foreach (Indicator ind in scale.Indicators)
                {
                    // Reference comparison, because indicator is typed object; an equal but
                    // distinct indicator doesn't match.
                    if (indicator == ind)
                    {
                        return;
                    }
                    indicatorIndex++;
                }
                scaleIndex++;
                indicatorIndex = 0;
            }
            // Reached only when nothing matched, since a match returns from inside the loop; both
            // outputs then become -1.
            if (!found)
            {
                scaleIndex = -1;
                indicatorIndex = -1;
            }
        }

        object IGaugeCoreService.MainIndicator
        {
            get
            {
                return _gauge.MainIndicator;
            }
        }

        Type[] IGaugeCoreService.ValidIndicatorTypes
        {
            get
            {
                // Derived from the first scale's type, so the gauge needs at least one scale, and
                // the result assumes every scale accepts the same child types.
                return GaugeUtilities.GetAllowedChildTypes(_gauge.GetScaleAt(0).GetType());
            }
        }

        /// <summary>
        /// Copies indicator settings from one indicator onto another; both arguments must be
        /// Indicator instances or ArgumentException is thrown before anything is written.
        /// </summary>
        void IGaugeCoreService.CopyIndicatorProperties(object oFrom, object oTo)
        {
            if (!(oFrom is Indicator) || !(oTo is Indicator))
                throw new ArgumentException("From or To are not indicators.");

            Indicator from = (Indicator)oFrom;
            Indicator to = (Indicator)oTo;

            // Color and Visible are copied only when the source reports them as worth serializing,
            // which by the ShouldSerialize convention leaves the target's own value when the
            // source's is default; the other properties are copied unconditionally.
            if (from.ShouldSerializeColor())
                to.Color = from.Color;
            to.Draggable = from.Draggable;
            to.DraggableCursor = from.DraggableCursor;
            to.AnimationSpan = from.AnimationSpan;
            to.Main = from.Main;
            to.Snap = from.Snap;
            to.ToolTip = from.ToolTip;
            to.UseRangeColor = from.UseRangeColor;
            to.Value = from.Value;
            to.VerticalPosition = from.VerticalPosition;
            if (from.ShouldSerializeVisible())
                to.Visible = from.Visible;
        }

        /// <summary>
        /// Null yields false; subclasses of Indicator count as indicators.
        /// </summary>
        bool IGaugeCoreService.IsIndicator(object obj)
        {
            if (obj == null)
                return false;
            return typeof(Indicator).IsAssignableFrom(obj.GetType());
        }
    }
    #endregion

    #region RenderingSystemService
    /// <summary>
    /// Adapter from IRenderingSystemService to one IRenderContext; every member forwards to that
    /// context, which must be set before any member is used.
    /// </summary>
    private class RenderingSystemService : IRenderingSystemService
    {
        /// <summary>
        /// Set by the public constructors or, for the radial subclass, later through
        /// SetRenderingSystem.
        /// </summary>
        private IRenderContext m_RenderingContext;

        /// <summary>
        /// Used by RadialRenderingSystemService, which leaves the context empty until it has built
        /// its own.
        /// </summary>
        protected RenderingSystemService()
        {
        }

        public RenderingSystemService(IRenderContext RenderingContext)
        {
            this.m_RenderingContext = RenderingContext;
        }

        public RenderingSystemService(BaseGauge gauge, BitmapRenderTarget RenderingContext)
        {
            // The context comes from the gauge's current rendering system, bound to the given
            // render target.
            m_RenderingContext = gauge.RenderingSystem.CreateRenderContext(RenderingContext);
        }

        /// <summary>
        /// Replaces the context; the radial subclass calls it at the end of its constructor.
        /// </summary>
        internal void SetRenderingSystem(IRenderContext RenderingContext)
        {
            this.m_RenderingContext = RenderingContext;
        }

        #region IRenderingSystemService Members

        /// <summary>
        /// The members below forward one to one to the context; note that width goes through
        /// MeasureInverseWidth while height goes through MeasureHeight.
        /// </summary>
        Matrix IRenderingSystemService.CreateInitialTransform()
        {
            return m_RenderingContext.GetTransform();
        }

        Size IRenderingSystemService.ContextSize
        {
            get
            {
                return m_RenderingContext.GetViewSize();
            }
        }

        PointF IRenderingSystemService.UserCenter
        {
            get
            {
                return m_RenderingContext.GetOrigin();
            }
        }

        RectangleF IRenderingSystemService.UserBoundingBox
        {
            get
            {
                return m_RenderingContext.GetDisplayBounds();
            }
        }

        PointF IRenderingSystemService.ToSystemPoint(PointF point)
        {
            return m_RenderingContext.TransformPoint(point);
        }

        PointF IRenderingSystemService.ToUserPoint(PointF point)
        {
            return m_RenderingContext.InverseTransformPoint(point);
        }

        float IRenderingSystemService.ToSystemWidth(float width)
        {
            return m_RenderingContext.MeasureInverseWidth(width);
        }

        float IRenderingSystemService.ToSystemHeight(float height)
        {
            return m_RenderingContext.MeasureHeight(height);
        }

        SizeF IRenderingSystemService.ToUserSize(SizeF size)
        {
            return m_RenderingContext.InverseScaleSize(size);
        }

        bool IRenderingSystemService.IsVerticalRenderingSystem
        {
            get
            {
                // True only for the Vertical orientation; any other value counts as not vertical.
                return m_RenderingContext.GetOrientation() == ChartFX.WinForms.Gauge.Customization.Orientation.Vertical;
            }
        }

        bool IRenderingSystemService.IsRadialRenderingSystem
        {
            get
            {
                // True when the context's border metadata is radial; the three angle properties
                // below throw when this is false, so test it first.
                return m_RenderingContext.GetSettings().GetMetaData() is MetaDataRadialBorder;
            }
        }

        bool IRenderingSystemService.IgnoreAllowableStartAndSweepAngle
        {
            get
            {
                MetaDataRadialBorder border = m_RenderingContext.GetSettings().GetMetaData() as MetaDataRadialBorder;
                // A non-radial border leaves no allowable angles to report, so this throws
                // InvalidOperationException rather than returning a default.
                if (border == null)
                    throw new InvalidOperationException();
                // Also true when the context's border isn't visible, so a hidden border never
                // restricts the angles.
                return border.IgnoreAllowableStartAndSweepAngle || !m_RenderingContext.GetSettings().IsVisible();
            }
        }

        float IRenderingSystemService.AllowableStartAngle
        {
            get
            {
                MetaDataRadialBorder border = m_RenderingContext.GetSettings().GetMetaData() as MetaDataRadialBorder;
                if (border == null)
                    throw new InvalidOperationException();
                return border.AllowableStartAngle;
            }
        }

        float IRenderingSystemService.AllowableSweepAngle
        {
            get
            {
                MetaDataRadialBorder border = m_RenderingContext.GetSettings().GetMetaData() as MetaDataRadialBorder;
                if (border == null)
                    throw new InvalidOperationException();
                return border.AllowableSweepAngle;
            }
        }

        #endregion
    }
    #endregion

    #region RadialRenderingSystemService
    /// <summary>
    /// Rendering system built from a built-in radial border style instead of the gauge's current
    /// border, so angle checks run against that style's metadata.
    /// </summary>
    private class RadialRenderingSystemService : RenderingSystemService
    {
        public RadialRenderingSystemService(BaseGauge gauge, BitmapRenderTarget RenderingContext)
        {
            MetaDataRadialBorder metaDataBorder = null;

            // Scans the built-in radial border styles in their listed order.
            foreach (RadialBorderStyle style in StyleUtils.GetBuiltInStyles(typeof(RadialBorderStyle)))
            {
                RadialBorderStyle rbStyle = style;
                MetaDataRadialBorder mdd = ResourceLibrary.Current.GetRadialBorderMetaData(rbStyle);
                // Takes the first style whose metadata ignores the allowable start and sweep
                // angles. When none does, metaDataBorder stays null, the context's metadata is
                // null, and IsRadialRenderingSystem then reports false.
                if (mdd.IgnoreAllowableStartAndSweepAngle)
                {
                    metaDataBorder = mdd;
                    break;
                }
            }

            // The border provider combines the chosen metadata with the gauge's cache and is the
            // only border the factory sees.
            RadialLayoutFactory factory = new RadialLayoutFactory(new RadialBorderStyleProvider(metaDataBorder, gauge.Cache));

            // Until this call the context is null, because the protected base constructor leaves
            // it unset.
            SetRenderingSystem(factory.CreateRenderContext(RenderingContext));
        }

        /// <summary>
        /// Fixed border description handed to the radial layout factory: always visible, no parent,
        /// horizontal, with the chosen metadata and the gauge's cache.
        /// </summary>
        private class RadialBorderStyleProvider : IBorderLayout
        {
            private readonly MetaDataRadialBorder _border;
            private readonly GdiCacheRegistry _cache;

            public RadialBorderStyleProvider(MetaDataRadialBorder border, GdiCacheRegistry cache)
            {
                _border = border;
                _cache = cache;
            }

            #region IBorderLayout Members

            /// <summary>
            /// Always visible, so IgnoreAllowableStartAndSweepAngle in the base class depends only
            /// on the metadata.
            /// </summary>
            bool IBorderLayout.IsVisible()
            {
                return true;
            }

            IMetaDataBorder IBorderLayout.GetMetaData()
            {
                return _border;
            }

            /// <summary>
            /// Returns the gauge's cache object given to the constructor.
            /// </summary>
            GdiCacheRegistry IBorderLayout.GetBorder()
            {
                return _cache;
            }

            IBorderLayout IBorderLayout.GetParent()
            {
                return null;
            }

            SizeF IBorderLayout.GetSize()
            {
                // Any call raises NotImplementedException; this provider offers no size.
                throw new NotImplementedException();
            }

            ChartFX.WinForms.Gauge.Customization.Orientation IBorderLayout.GetOrientation()
            {
                return ChartFX.WinForms.Gauge.Customization.Orientation.Horizontal;
            }

            #endregion
        }
    }
    #endregion

    #region RadialBorderService
    /// <summary>
    /// Reports the allowable angle limits of a RadialGauge's current border; other gauge types
    /// can't fill the constructor, so the reflection path returns null for them.
    /// </summary>
    private class RadialBorderService : IRadialBorderService
    {
        private readonly RadialGauge _gauge;

        public RadialBorderService(RadialGauge gauge)
        {
            _gauge = gauge;
        }

        private MetaDataRadialBorder GetMetaData()
        {
            // The border's library item is cast to the radial metadata type, so a non-radial item
            // raises InvalidCastException.
            return (MetaDataRadialBorder)this._gauge.GetBorder().GetLibraryItem();
        }

        bool IRadialBorderService.IgnoreAllowableStartAndSweepAngle
        {
            get
            {
                return GetMetaData().IgnoreAllowableStartAndSweepAngle;
            }
        }

        bool IRadialBorderService.Visible
        {
            get
            {
                return _gauge.Border.Visible;
            }
        }

        float IRadialBorderService.AllowableStartAngle
        {
            get
            {
                return GetMetaData().AllowableStartAngle;
            }
        }

        float IRadialBorderService.AllowableSweepAngle
        {
            get
            {
                return GetMetaData().AllowableSweepAngle;
            }
        }
    }
    #endregion

    #region RadialScaleAppliedAnglesService
    /// <summary>
    /// Reads and corrects the angles that a radial scale actually uses, by scale index.
    /// </summary>
    private class RadialScaleAppliedAnglesService : IRadialScaleAppliedAnglesService
    {
        private readonly RadialGauge _gauge;

        public RadialScaleAppliedAnglesService(RadialGauge gauge)
        {
            _gauge = gauge;
        }

        #region IRadialScaleAppliedAnglesService Members

        float IRadialScaleAppliedAnglesService.AppliedStartAngle(int scaleIndex)
        {
            return _gauge.Scales[scaleIndex].AppliedStartAngle;
        }

        float IRadialScaleAppliedAnglesService.AppliedSweepAngle(int scaleIndex)
        {
            return _gauge.Scales[scaleIndex].AppliedSweepAngle;
        }

        /// <summary>
        /// Makes the scale's stored StartAngle equal to the angle actually applied, and asks the
        /// gauge to redraw only when the value changed; when they already match, nothing happens.
        /// </summary>
        void IRadialScaleAppliedAnglesService.FixStartAngle(int scaleIndex)
        {
            RadialScale scale = _gauge.Scales[scaleIndex];
            if (scale.StartAngle != scale.AppliedStartAngle)
            {
                scale.StartAngle = scale.AppliedStartAngle;
                _gauge.RequestRedraw();
            }
        }

        #endregion
    }
    #endregion

    #region AppliedStartAngleService
    /// <summary>
    /// Previews the start angle a scale would get for a candidate start value, without changing the
    /// scale.
    /// </summary>
    private class AppliedStartAngleService : IAppliedStartAngleService
    {
        private readonly RadialGauge _gauge;

        public AppliedStartAngleService(RadialGauge gauge)
        {
            _gauge = gauge;
        }

        #region IAppliedStartAngleService Members

        float IAppliedStartAngleService.AppliedStartAngle(float startAngle, int scaleIndex, out string status)
        {
            RadialScale scale = _gauge.Scales[scaleIndex];
            // The span pairs the candidate start with the scale's current applied sweep, so only
            // the start is being tested.
            AllowableAngleResolver check = new AllowableAngleResolver(new RadialScaleSpan(startAngle, scale.AppliedSweepAngle, scale));
            // Status is the resolver's Region value rendered as text by ToString.
            status = check.Region.ToString();
            return check.StartAngle;
        }

        #endregion
    }
    #endregion

    #region AppliedSweepAngleService
    /// <summary>
    /// Previews the sweep angle a scale would get for a candidate start and sweep, without changing
    /// the scale.
    /// </summary>
    private class AppliedSweepAngleService : IAppliedSweepAngleService
    {
        private readonly RadialGauge _gauge;

        public AppliedSweepAngleService(RadialGauge gauge)
        {
            _gauge = gauge;
        }

        #region IAppliedSweepAngleService Members

        float IAppliedSweepAngleService.AppliedSweepAngle(float startAngle, float sweepAngle, int scaleIndex, out string status, out bool ignore)
        {
            RadialScale scale = _gauge.Scales[scaleIndex];
            AllowableAngleResolver check = new AllowableAngleResolver(new RadialScaleSpan(startAngle, sweepAngle, scale));
            status = check.Region.ToString();
            // ignore is true when the IgnoredByMetaData bit is set in the resolver's Region,
            // whatever other bits are present.
            ignore = ((check.Region & AngleRegion.IgnoredByMetaData) != 0);
            return check.SweepAngle;
        }

        #endregion
    }
    #endregion

    #region BaseGaugeCoreService
    /// <summary>
    /// General gauge queries, template import and export, data binding and inner-gauge creation;
    /// any BaseGauge can fill the constructor.
    /// </summary>
    private class BaseGaugeCoreService : IBaseGaugeCoreService
    {
        private readonly BaseGauge _gauge;

        public BaseGaugeCoreService(BaseGauge gauge)
        {
            _gauge = gauge;
        }

        #region General methods
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The object does not need to be null-checked.")]
        string IBaseGaugeCoreService.EvaluateMacros(string macroExpression, object element)
        {
            // The element is cast to IHitTestTarget, so an object that isn't one raises
            // InvalidCastException; null passes the cast unchanged.
            IndicatorTemplate evaluator = new IndicatorTemplate(macroExpression, (IHitTestTarget)element);
            return evaluator.BuildText();
        }
        #endregion

        #region IBaseGaugeCoreService Members

        bool IBaseGaugeCoreService.AcceptNeedle
        {
            // Exact type match: a class derived from RadialGauge reports false.
            get { return _gauge.GetType() == typeof(RadialGauge); }
        }

        void IBaseGaugeCoreService.CopySpacer(string fileName)
        {
            // Always throws on this platform.
            throw new NotImplementedException("The spacer is only available with WebForms.");
        }

        Color IBaseGaugeCoreService.BackColor
        {
            get
            {
                return _gauge.BackColor;
            }
        }

        Color IBaseGaugeCoreService.InsideBorderColor
        {
            get
            {
                return _gauge.GetBorder().InsideColor;
            }
        }

        bool IBaseGaugeCoreService.IsBorderVisible
        {
            get
            {
                return _gauge.GetBorder().Visible;
            }
        }

        PointF IBaseGaugeCoreService.DefaultAnnotationLocation
        {
            get
            {
                // Comes from the metadata of the gauge's current border, so it changes when the
                // border style changes.
                IMetaDataBorder metaData = _gauge.GetBorder().GetLibraryItem();
                return metaData.DefaultDesignTimeAnnotationLocation;
            }
        }

        bool IBaseGaugeCoreService.IsBorder(object obj)
        {
            // obj must not be null, since GetType is called on it; subclasses of Border count.
            return typeof(Border).IsAssignableFrom(obj.GetType());
        }

        CultureInfo IBaseGaugeCoreService.Culture
        {
            get
            {
                return _gauge.Culture;
            }
        }

        void IBaseGaugeCoreService.ExportToPng(Stream stream, Size size)
        {
            _gauge.Export(System.Drawing.Imaging.ImageFormat.Png, stream, size);
        }

        Size IBaseGaugeCoreService.Size
        {
            get
            {
                return _gauge.RenderingSystem.GetRenderTarget().SurfaceSize();
            }
        }

        string IBaseGaugeCoreService.BaseGaugeRootNamespace
        {
            get
            {
                // Namespace of the BaseGauge type itself, the same for every gauge instance.
                return typeof(BaseGauge).Namespace;
            }
        }

        bool IBaseGaugeCoreService.HasPosition(object obj)
        {
            return (obj is IHasPosition);
        }

        /// <summary>
        /// Objects without IHasPosition raise ArgumentException rather than returning false.
        /// </summary>
        bool IBaseGaugeCoreService.HasCustomPosition(object obj)
        {
            if (!(obj is IHasPosition))
                throw new ArgumentException("The obj needs to have a position.");

            IHasPosition hasPosition = (IHasPosition)obj;
            return (hasPosition.Position == Position.Custom);
        }

        /// <summary>
        /// Checks the gauge passed in, not this service's gauge; only BaseGauge instances are
        /// accepted.
        /// </summary>
        bool IBaseGaugeCoreService.IsChildOfInnerGauge(object obj)
        {
            if (!(obj is BaseGauge))
                throw new ArgumentException("obj is not a gauge.");

            BaseGauge gauge = (BaseGauge)obj;
            return gauge.RelatedInnerGauge != null;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This method is not public.")]
        bool IBaseGaugeCoreService.IsTypeBaseGauge(Type type)
        {
            // True for gauge types and for designer types; a null type gives false, because
            // IsAssignableFrom returns false for null.
            if (typeof(BaseGauge).IsAssignableFrom(type))
                return true;
            else if (typeof(ControlDesigner).IsAssignableFrom(type))
                return true;
            else
                return false;
        }

        IComponent IBaseGaugeCoreService.Component
        {
            get
            {
                return _gauge;
            }
        }

        /// <summary>
        /// The outermost owner when this gauge sits inside another gauge, otherwise the gauge
        /// itself.
        /// </summary>
        IComponent IBaseGaugeCoreService.RootComponent
        {
            get
            {
                if (_gauge.OuterGauge != null)
                    return _gauge.OuterGauge;
                else
                    return _gauge;
            }
        }

        /// <summary>
        /// This provider reports itself as WinForms only: WebForms and Reporting Services are false
        /// and WinForms is true.
        /// </summary>
        bool IBaseGaugeCoreService.IsWebForms
        {
            get
            {
                return false;
            }
        }

        bool IBaseGaugeCoreService.IsWinForms
        {
            get
            {
                return true;
            }
        }

        bool IBaseGaugeCoreService.IsReportingServices
        {
            get
            {
                return false;
            }
        }

        bool IBaseGaugeCoreService.IsDesignTime
        {
            get
            {
                return _gauge.IsDesignTime;
            }
        }

        bool IBaseGaugeCoreService.IsBaseColorable(object obj)
        {
            if (obj == null)
                return false;
            return typeof(BaseColorable).IsAssignableFrom(obj.GetType());
        }

        /// <summary>
        /// Works on the gauge passed in, which need not be this service's gauge; the stream
        /// receives an XML template.
        /// </summary>
        void IBaseGaugeCoreService.ExportTemplate(object obj, Stream stream)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            if (!(obj is BaseGauge))
                throw new ArgumentException("Not a gauge.", "obj");

            BaseGauge gauge = (BaseGauge)obj;
            gauge.Export(FileFormat.XmlTemplate, stream);
        }

        void IBaseGaugeCoreService.ImportTemplate(object obj, Stream stream)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            if (!(obj is BaseGauge))
                throw new ArgumentException("Not a gauge.", "obj");

            BaseGauge gauge = (BaseGauge)obj;
            gauge.Import(FileFormat.XmlTemplate, stream);
        }

        /// <summary>
        /// Increment and decrement adjust the gauge's counter by one with no bounds check, so calls
        /// need to be paired.
        /// </summary>
        void IBaseGaugeCoreService.IncrementCollectionEditorCounter()
        {
            _gauge.CollectionEditorCounter++;
        }

        void IBaseGaugeCoreService.DecrementCollectionEditorCounter()
        {
            _gauge.CollectionEditorCounter--;
        }
        #endregion

        #region DataBinding APIs
        /// <summary>
        /// Binding calls go to the binding manager of the gauge the element belongs to, not
        /// necessarily this service's gauge; non-IElement arguments raise ArgumentException.
        /// </summary>
        static private BindingOperations GetBindingManager(object element)
        {
            if (!(element is IElement))
                throw new ArgumentException(string.Format("The object is not of type \"{0}\".", typeof(IElement).Name), "element");

            IElement imElement = (IElement)element;

            return imElement.RelatedGauge.BindingManager;
        }

        void IBaseGaugeCoreService.AddDataBinding(object element, string propertyName, object dataSource, string dataMember)
        {
            GetBindingManager(element).BindToSource((IElement)element, propertyName, dataSource, dataMember);
        }

        void IBaseGaugeCoreService.AddBindingExpression(object element, string propertyName, string expression)
        {
            GetBindingManager(element).BindToMember((IElement)element, propertyName, expression);
        }

        string IBaseGaugeCoreService.GetDataBindingExpression(object element, string propertyName)
        {
            ObjectKey dataBinding = GetBindingManager(element).GetBinding((IElement)element, propertyName);
            // Null when the property has no binding; otherwise the binding's Path.
            return dataBinding != null ? dataBinding.Path : null;
        }

        void IBaseGaugeCoreService.GetDataBinding(object element, string propertyName, out object dataSource, out string dataMember)
        {
            // Both outputs are null when the property has no binding, otherwise the binding's
            // Owner and Name.
            ObjectKey dataBinding = GetBindingManager(element).GetBinding((IElement)element, propertyName);
            if (dataBinding != null)
            {
                dataSource = dataBinding.Owner;
                dataMember = dataBinding.Name;
            }
            else
            {
                dataSource = null;
                dataMember = null;
            }
        }
        #endregion

        #region InnerGauge
        object IBaseGaugeCoreService.CreateInnerGauge(Type innerGaugeType)
        {
            // The type must have a public parameterless constructor; the new gauge isn't attached
            // to this service's gauge here.
            ConstructorInfo constructor = innerGaugeType.GetConstructor(new Type[] { });
            return constructor.Invoke(new object[] { });
        }
        #endregion
    }
    #endregion

    #region GaugeStripService
    /// <summary>
    /// Strip access by scale and strip index for gauges of type Gauge.
    /// </summary>
    private class GaugeStripService : IGaugeStripService
    {
        private readonly Gauge _gauge;
        public GaugeStripService(Gauge gauge)
        {
            _gauge = gauge;
        }

        int IGaugeStripService.GetStripCount(int scaleIndex)
        {
            Scale scale = _gauge.GetScaleAt(scaleIndex);
            return scale.GetStripes().Count;
        }

        int IGaugeStripService.AddNewStrip(int scaleIndex)
        {
            Strip newStrip;
            // Radial gauges and their subclasses get radial strips; every other gauge gets linear
            // strips.
            if (_gauge is RadialGauge)
                newStrip = new RadialStrip();
            else
                newStrip = new LinearStrip();

            // The new strip's range is adjusted against the existing strips before it is added, so
            // it starts from a position relative to them.
            _gauge.GetScaleAt(scaleIndex).AdjustNewRange(newStrip, _gauge.GetScaleAt(scaleIndex).GetStripes());
            // Returns the index that AddItem reports for the new strip.
            return _gauge.GetScaleAt(scaleIndex).GetStripes().AddItem(newStrip);
        }

        object IGaugeStripService.GetStrip(int scaleIndex, int stripIndex)
        {
            return _gauge.GetScaleAt(scaleIndex).GetStripAt(stripIndex);
        }

        /// <summary>
        /// Both outputs stay -1 when the strip isn't in any scale; on a match the indexes are
        /// looked up again through IndexOfItem.
        /// </summary>
        void IGaugeStripService.GetStripIndex(object strip, out int scaleIndex, out int stripIndex)
        {
            scaleIndex = -1;
            stripIndex = -1;
            foreach (Scale scale in _gauge.EnsureScaleCollection())
            {
                foreach (Strip s in scale.GetStripes())
                {
                    // Reference comparison, so only that exact strip instance matches.
                    if (s == strip)
                    {
                        scaleIndex = _gauge.EnsureScaleCollection().IndexOfItem(scale);
                        stripIndex = scale.GetStripes().IndexOfItem(s);
                        return;
                    }
                }
            }
        }

        float IGaugeStripService.GetStripThickness(int scaleIndex, int stripIndex)
        {
            return _gauge.GetScaleAt(scaleIndex).GetStripAt(stripIndex).Thickness;
        }

        void IGaugeStripService.SetStripThickness(float thickness, int scaleIndex, int stripIndex)
        {
            _gauge.GetScaleAt(scaleIndex).GetStripAt(stripIndex).Thickness = thickness;
        }

        /// <summary>
        /// One value serves both strip kinds: Offset for a linear strip and Radius for any other,
        /// which is cast to RadialStrip and fails if it isn't one.
        /// </summary>
        float IGaugeStripService.GetStripRadius(int scaleIndex, int stripIndex)
        {
            Strip str = _gauge.GetScaleAt(scaleIndex).GetStripAt(stripIndex);
            if (str is LinearStrip)
                return ((LinearStrip)str).Offset;
            else
                return ((RadialStrip)str).Radius;
        }

        void IGaugeStripService.SetStripRadius(float radius, int scaleIndex, int stripIndex)
        {
            Strip str = _gauge.GetScaleAt(scaleIndex).GetStripAt(stripIndex);
            if (str is LinearStrip)
                ((LinearStrip)str).Offset = radius;
            else
                ((RadialStrip)str).Radius = radius;
        }

        /// <summary>
        /// Shared fill-type test; non-Strip arguments raise ArgumentException.
        /// </summary>
        private bool TypeOf(object strip, StripFillType typeToCompare)
        {
            if (!(strip is Strip))
                throw new ArgumentException("The object needs to be a trip.");

            Strip str = (Strip)strip;
            return str.FillType == typeToCompare;
        }

        bool IGaugeStripService.IsGradientStrip(object strip)
        {
            return TypeOf(strip, StripFillType.Gradient);
        }

        bool IGaugeStripService.IsSolidStrip(object strip)
        {
            return TypeOf(strip, StripFillType.Solid);
        }

        bool IGaugeStripService.IsPatternStrip(object strip)
        {
            return TypeOf(strip, StripFillType.Pattern);
        }
    }
    #endregion

    #region GaugeSectionService
    /// <summary>
    /// Section access by scale and section index for gauges of type Gauge.
    /// </summary>
    private class GaugeSectionService : IGaugeSectionService
    {
        private readonly Gauge _gauge;
        public GaugeSectionService(Gauge gauge)
        {
            _gauge = gauge;
        }

        int IGaugeSectionService.AddNewSection(int scaleIndex)
        {
            Section newSection = new Section();
            // The new section's range is adjusted against the scale's existing sections before Add
            // returns its index.
            _gauge.GetScaleAt(scaleIndex).AdjustNewRange(newSection, _gauge.GetScaleAt(scaleIndex).Sections);
            return _gauge.GetScaleAt(scaleIndex).Sections.Add(newSection);
        }

        /// <summary>
        /// Same search as for strips: -1 for both outputs when the section isn't found, otherwise
        /// its scale index and its position from Sections.IndexOf.
        /// </summary>
        void IGaugeSectionService.GetSectionIndex(object section, out int scaleIndex, out int sectionIndex)
        {
            scaleIndex = -1;
            sectionIndex = -1;
            foreach (Scale scale in _gauge.EnsureScaleCollection())
            {
                foreach (Section s in scale.Sections)
                {
                    if (section == s)
                    {
                        scaleIndex = _gauge.EnsureScaleCollection().IndexOfItem(scale);
                        sectionIndex = scale.Sections.IndexOf(s);
                        return;
                    }
                }
            }
        }

        object IGaugeSectionService.GetSection(int scaleIndex, int sectionIndex)
        {
            return _gauge.GetScaleAt(scaleIndex).Sections[sectionIndex];
        }
    }
    #endregion

    #region GaugeTitleService
    /// <summary>
    /// Adds, locates and positions the gauge's titles.
    /// </summary>
    private class GaugeTitleService : IGaugeTitleService
    {
        private readonly BaseGauge _gauge;

        public GaugeTitleService(BaseGauge gauge)
        {
            _gauge = gauge;
        }

        int IGaugeTitleService.AddNewTitle()
        {
            Title newTitle = new Title();
            // Returns the index that the Titles collection reports for the new title.
            return _gauge.Titles.Add(newTitle);
        }

        /// <summary>
        /// Same lookup as DefaultAnnotationLocation: the design-time annotation point from the
        /// current border's metadata.
        /// </summary>
        PointF IGaugeTitleService.GetDefaultTitleLocation()
        {
            IMetaDataBorder metaData = _gauge.GetBorder().GetLibraryItem();
            return metaData.DefaultDesignTimeAnnotationLocation;
        }

        /// <summary>
        /// Switches the title to anchor-point layout and then stores the point, so the location
        /// takes effect even when the title used another layout target.
        /// </summary>
        void IGaugeTitleService.SetTitleLocation(PointF point, int titleIndex)
        {
            Title title = _gauge.Titles[titleIndex];
            title.Layout.Target = LayoutTarget.AnchorPoint;
            title.Layout.AnchorPoint = point;
        }

        /// <summary>
        /// Non-Title arguments raise InvalidCastException; a title not in the collection gives the
        /// collection's not-found result.
        /// </summary>
        int IGaugeTitleService.GetTitleIndex(object title)
        {
            return _gauge.Titles.IndexOf((Title)title);
        }

        object IGaugeTitleService.GetTitle(int titleIndex)
        {
            return _gauge.Titles[titleIndex];
        }
    }
    #endregion

    #region GaugeToolboxService
    /// <summary>
    /// Toolbox images from a shared cache; the gauge argument is unused, but with it the reflection
    /// path treats the single parameter as the gauge slot.
    /// </summary>
    private class GaugeToolboxService : IGaugeToolboxService
    {
        public GaugeToolboxService(BaseGauge gauge)
        {
        }

        #region IGaugeToolboxService Members

        Image IGaugeToolboxService.GetImage(Type type)
        {
            return ToolboxImageCache.Instance.GetImage(type);
        }

        Color IGaugeToolboxService.TransparentColor
        {
            get
            {
                return ToolboxImageCache.TransparentColor;
            }
        }

        #endregion
    }
    #endregion

    #region ImageService
    /// <summary>
    /// Draws gauge images for the designer and edits image layout and size mode.
    /// </summary>
    private class ImageService : IImageService
    {
        private readonly BaseGauge _gauge;

        public ImageService(BaseGauge gauge)
        {
            _gauge = gauge;
        }

        /// <summary>
        /// Draws an image object into bounds: a null image shows debug bounds, a bitmap is drawn
        /// stretched to bounds, and any other image is treated as a VectorImage and scaled from its
        /// cached size.
        /// </summary>
        void IImageService.DrawImage(Graphics g, Rectangle bounds, object obj)
        {
            if (!(obj is BaseImage))
                throw new ArgumentException("The obj is not an image.");

            IGraphicsEx graphics = new GraphicsEx(g);

            if (((BaseImage)obj).IsNullImage)
                GaugeUtilities.DrawDebugBounds(graphics, bounds, 2);
            else if (obj is BitmapImage)
            {
                BitmapImage bitmapImage = (BitmapImage)obj;
                graphics.DrawImage(bitmapImage.Image, bounds);
            }
            else
            {
                // Non-bitmap images are cast to VectorImage, so another BaseImage subtype raises
                // InvalidCastException.
                VectorImage vectorImage = (VectorImage)obj;
                GdiCacheEntry rImage = vectorImage.CachedImage;
                // Saving and restoring the graphics state keeps the translate and scale below from
                // leaking into later drawing on g.
                GraphicsState state = g.Save();
                g.TranslateTransform(bounds.X, bounds.Y);
                // Maps the cached size onto bounds independently per axis. Example: a 50 by 25
                // cached image in 100 by 100 bounds is scaled by 2 horizontally and 4 vertically,
                // so the aspect ratio isn't kept.
                g.ScaleTransform(bounds.Width / rImage.Size.Width, bounds.Height / rImage.Size.Height);
                rImage.DrawImageItems(graphics, null);
                g.Restore(state);
            }
        }

        /// <summary>
        /// Loads a bitmap or vector image from the stream and draws it centered in an area of
        /// imageBounds that starts at the graphics' current origin, shrinking it to fit but never
        /// enlarging it. The loaded image is disposed before returning, also when loading or
        /// drawing fails.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1801:ReviewUnusedParameters", MessageId = "A0", Justification = "Only for compatibility with other WinForms gauges methods.")]
        void IImageService.DrawCenteredImageFromStream(Graphics graphics, SizeF imageBounds, Stream stream, bool isBitmap)
        {
            Bitmap nonMetaFile = null;
            VectorialImage metaFile = null;
            try
            {
                SizeF size;

                if (isBitmap)
                {
                    nonMetaFile = new Bitmap(stream);

                    // A bitmap with zero size is rejected before any drawing or transform takes
                    // place.
                    if (nonMetaFile.Size == Size.Empty)
                        throw new ArgumentException("Empty bitmap");

                    size = nonMetaFile.Size;
                }
                else
                {
                    metaFile = new VectorialImage();

                    // Disposing the reader also closes the caller's stream.
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        metaFile.LoadFromStream(reader);
                        size = metaFile.Size();
                    }
                }

                // Transforms applied below are undone by the Restore at the end of the try block.
                GraphicsState state = graphics.Save();

                float coefficient = 1;

                // Scaling happens only when either side is larger than the target; a smaller image
                // stays at coefficient 1, its natural size.
                bool resizeNeeded = (size.Width > imageBounds.Width || size.Height > imageBounds.Height);

                if (resizeNeeded)
                {
                    float widthScaleFactor = (imageBounds.Width / size.Width);
                    float heightScaleFactor = (imageBounds.Height / size.Height);
                    // The smaller factor keeps the aspect ratio and fits both sides. Example: a
                    // 400 by 200 image in 100 by 100 bounds gives factors 0.25 and 0.5, so the
                    // coefficient is 0.25 and the image is drawn at 100 by 50.
                    coefficient = Math.Min(widthScaleFactor, heightScaleFactor);
                }

                // Moving to the area's center, scaling, then moving back by half the image size
                // centers it. With the numbers above, the image spans 0 to 100 horizontally and 25
                // to 75 vertically.
                graphics.TranslateTransform(imageBounds.Width / 2, imageBounds.Height / 2);
                graphics.ScaleTransform(coefficient, coefficient);
                graphics.TranslateTransform(-size.Width / 2, -size.Height / 2);

                // A bitmap is drawn at its own pixel size, with the transform doing the scaling;
                // the vector image renders through a renderer disposed right after use.
                if (nonMetaFile != null)
                    graphics.DrawImage(nonMetaFile, new RectangleF(PointF.Empty, nonMetaFile.Size));
                else
                {
                    using (VectorialRenderer renderer = metaFile.CreateRenderer(false))
                    {
                        IGraphicsEx gfx = new GraphicsEx(graphics);
                        renderer.Render(gfx, null);
                    }
                }

                graphics.Restore(state);
            }
            finally
            {
                // Runs on every exit, so the loaded image is released even when drawing throws.
                if (nonMetaFile != null)
                    nonMetaFile.Dispose();

                if (metaFile != null)
                    metaFile.Dispose();
            }
        }

        /// <summary>
        /// Moves an image to a fixed point by storing the anchor and switching its layout to
        /// anchor-point mode; non-BaseImage arguments raise ArgumentException.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The object does not need to be null-checked.")]
        void IImageService.SetImageLocation(PointF point, object image)
        {
            if (!(image is BaseImage))
                throw new ArgumentException("The obj is not an image.");

            BaseImage aImage = (BaseImage)image;
            aImage.Layout.AnchorPoint = point;
            aImage.Layout.Target = LayoutTarget.AnchorPoint;
        }

        object IImageService.GetImage(int imageIndex)
        {
            return _gauge.Images[imageIndex];
        }

        /// <summary>
        /// Non-BaseImage arguments raise InvalidCastException; the index comes from the gauge's
        /// Images collection.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The object does not need to be null-checked.")]
        int IImageService.GetImageIndex(object image)
        {
            return _gauge.Images.IndexOf((BaseImage)image);
        }

        /// <summary>
        /// Both size-mode tests use the shared helper, which rejects non-image arguments.
        /// </summary>
        bool IImageService.IsCustomSize(object image)
        {
            return TypeOf(image, ImageSizeMode.Custom);
        }

        bool IImageService.IsStretch(object image)
        {
            return TypeOf(image, ImageSizeMode.Stretch);
        }

        /// <summary>
        /// Compares the image's SizeMode with the given mode.
        /// </summary>
        bool TypeOf(object image, ImageSizeMode typeToCompare)
        {
            if (!(image is BaseImage))
                throw new ArgumentException("The object is not an image.");

            BaseImage img = (BaseImage)image;
            return img.SizeMode == typeToCompare;
        }
    }
    #endregion

    #region LayoutService
    /// <summary>
    /// Layout queries for the designer.
    /// </summary>
    private class LayoutService : ILayoutService
    {
        private readonly BaseGauge _gauge;

        public LayoutService(BaseGauge gauge)
        {
            _gauge = gauge;
        }

        #region Layout Service Members

        /// <summary>
        /// Only LayoutAttributes instances are accepted; true when the layout targets an anchor
        /// point.
        /// </summary>
        bool ILayoutService.HasAnchoredPoint(object obj)
        {
            if (!(obj is LayoutAttributes))
                throw new ArgumentException("The obj is not a layout.");

            LayoutAttributes layoutAttributes = (LayoutAttributes)obj;
            return layoutAttributes.Target == LayoutTarget.AnchorPoint;
        }
        #endregion
    }
    #endregion

    #region GaugeFontService
    /// <summary>
    /// Provides a base gauge font service.
    /// </summary>
    public class GaugeFontService : IGaugeFontService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GaugeFontService"/> class.
        /// </summary>
        public GaugeFontService()
        {
        }

        /// <summary>
        /// size must be a GaugeFontSize, passed as object; anything else raises ArgumentException.
        /// </summary>
        object IGaugeFontService.CreateFont(string fontFamilyName, object size, FontStyle style)
        {
            if (!(size is GaugeFontSize))
                throw new ArgumentException("The size is not a gauge font size.");

            return new GaugeFont(fontFamilyName, (GaugeFontSize)size, style);
        }

        /// <summary>
        /// Builds a font with a fixed integer size; zero or negative sizes are rejected before
        /// construction.
        /// </summary>
        object IGaugeFontService.CreateFixedSizeFont(string fontFamilyName, int fixedFontSize, FontStyle style)
        {
            if (fixedFontSize <= 0)
                throw new ArgumentException("Fixed font size cannot be less then or equal to zero.");

            return new GaugeFont(fontFamilyName, fixedFontSize, style);
        }

        /// <summary>
        /// The three defaults come from the shared GaugeFont.DefaultFont instance.
        /// </summary>
        object IGaugeFontService.DefaultFontSize
        {
            get
            {
                return GaugeFont.DefaultFont.Size;
            }
        }

        FontStyle IGaugeFontService.DefaultFontStyle
        {
            get
            {
                return GaugeFont.DefaultFont.Style;
            }
        }

        FontFamily IGaugeFontService.DefaultFontFamily
        {
            get
            {
                return GaugeFont.DefaultFont.FontFamily;
            }
        }

        /// <summary>
        /// The three getters accept only GaugeFont instances and return the matching part.
        /// </summary>
        FontFamily IGaugeFontService.GetFamily(object font)
        {
            if (!(font is GaugeFont))
                throw new ArgumentException("The obj is not a gauge font.");

            GaugeFont gaugeFont = (GaugeFont)font;
            return gaugeFont.FontFamily;
        }

        object IGaugeFontService.GetSize(object font)
        {
            if (!(font is GaugeFont))
                throw new ArgumentException("The obj is not a gauge font.");

            GaugeFont gaugeFont = (GaugeFont)font;
            return gaugeFont.Size;
        }

        FontStyle IGaugeFontService.GetStyle(object font)
        {
            if (!(font is GaugeFont))
                throw new ArgumentException("The obj is not a gauge font.");

            GaugeFont gaugeFont = (GaugeFont)font;
            return gaugeFont.Style;
        }
    }

    #endregion

    #region GaugeValueFormatService
    /// <summary>
    /// Value-format query; it has a parameterless constructor, so it is built without the gauge.
    /// </summary>
    private class GaugeValueFormatService : IGaugeValueFormatService
    {
        public GaugeValueFormatService()
        {
        }

        /// <summary>
        /// True only for the Custom format type; non-ValueFormat arguments raise ArgumentException.
        /// </summary>
        bool IGaugeValueFormatService.IsCustomValueFormat(object format)
        {
            if (!(format is ValueFormat))
                throw new ArgumentException("The obj is not a value format.");
            ValueFormat valueFormat = (ValueFormat)format;
            return valueFormat.FormatType == ValueFormatType.Custom;
        }
    }
    #endregion

    #region GaugeFillerService
    /// <summary>
    /// Filler queries for linear gauges only; other gauges can't fill the constructor, so the
    /// reflection path returns null for them.
    /// </summary>
    private class GaugeFillerService : IGaugeFillerService
    {
        private readonly LinearGauge _gauge;

        public GaugeFillerService(LinearGauge gauge)
        {
            _gauge = gauge;
        }

        #region IGaugeFillerService Members

        bool IGaugeFillerService.IsFiller(object obj)
        {
            return (obj is Filler);
        }

        /// <summary>
        /// Only Filler instances are accepted; true when the origin is CustomOrigin.
        /// </summary>
        bool IGaugeFillerService.IsCustomOriginFiller(object filler)
        {
            if (!(filler is Filler))
                throw new ArgumentException("The obj is not a filler.");

            Filler aFiller = (Filler)filler;
            return aFiller.Origin == FillerOrigin.CustomOrigin;
        }
        #endregion
    }
    #endregion

    #region DigitalGaugeCoreService
    /// <summary>
    /// Value access for DigitalPanel gauges.
    /// </summary>
    private class DigitalGaugeCoreService : IDigitalGaugeCoreService
    {
        private readonly DigitalPanel _gauge;
        public DigitalGaugeCoreService(DigitalPanel gauge)
        {
            _gauge = gauge;
        }

        object IDigitalGaugeCoreService.Value
        {
            get
            {
                return _gauge.Value;
            }
        }

        string IDigitalGaugeCoreService.FormattedValue
        {
            get
            {
                // Formats the panel's current value, passing 0 as the second argument of
                // FormatValue.
                return _gauge.FormatValue(_gauge.Value, 0);
            }
        }
    }
    #endregion

    #region RenderingOptionService
    /// <summary>
    /// Reads and sets border rendering options by name; only "Glare" and "InsideEffects" are
    /// recognized, and any other name raises ArgumentException.
    /// </summary>
    private class RenderingOptionService : IRenderingOptionService
    {
        private readonly BaseGauge _gauge;

        public RenderingOptionService(BaseGauge gauge)
        {
            _gauge = gauge;
        }

        #region IRenderingOptionService Members

        /// <summary>
        /// Reports the option's current setting on the gauge's border.
        /// </summary>
        bool IRenderingOptionService.IsOptionInitiallyRendered(string optionName)
        {
            switch (optionName)
            {
                case ("Glare"):
                    return _gauge.GetBorder().Glare;
                case ("InsideEffects"):
                    return _gauge.GetBorder().InsideEffects;
                default:
                    throw new ArgumentException("Invalid Option");
            }
        }

        /// <summary>
        /// Writes the option straight to the gauge's border.
        /// </summary>
        void IRenderingOptionService.SetOption(string optionName, bool value)
        {
            switch (optionName)
            {
                case ("Glare"):
                    _gauge.GetBorder().Glare = value;
                    return;
                case ("InsideEffects"):
                    _gauge.GetBorder().InsideEffects = value;
                    return;
                default:
                    throw new ArgumentException("Invalid Option");
            }
        }

        /// <summary>
        /// Only acts when make is false, switching the option's mask type off on the tree item;
        /// make true leaves the item unchanged. Glare uses SetMaskTypeEnabled and InsideEffects
        /// uses SetExactMaskTypeEnabled.
        /// </summary>
        void IRenderingOptionService.MakeRenderingOptionVisible(object multiMaskable, string optionName, bool make)
        {
            if (!(multiMaskable is BorderTreeItem))
                throw new ArgumentException("obj is not maskable.");

            BorderTreeItem maskable = (BorderTreeItem)multiMaskable;

            switch (optionName)
            {
                case ("Glare"):
                    if (!make)
                        maskable.SetMaskTypeEnabled(MaskTypes.Glare, false);
                    return;
                case ("InsideEffects"):
                    if (!make)
                        maskable.SetExactMaskTypeEnabled(MaskTypes.InsideBorder, false);
                    return;
                default:
                    throw new ArgumentException("Invalid Option");
            }
        }

        /// <summary>
        /// Maps the chosen options to a context name. Example: an empty collection gives
        /// "SimpleBorder", ["Glare"] gives "BorderWithGlare" and both names give
        /// "BorderWithGlareAndInsideEffects". Unrecognized names are ignored when a known one is
        /// present.
        /// </summary>
        string IRenderingOptionService.GetStylePerformanceContextFromRenderingOptions(StringCollection renderingOptions)
        {
            if (renderingOptions.Count == 0)
                return "SimpleBorder";
            if (renderingOptions.Contains("Glare") && renderingOptions.Contains("InsideEffects"))
                return "BorderWithGlareAndInsideEffects";
            else if (renderingOptions.Contains("Glare"))
                return "BorderWithGlare";
            else if (renderingOptions.Contains("InsideEffects"))
                return "BorderWithInsideEffects";
            // Reached only when the collection is non-empty but holds neither recognized option.
            throw new InvalidOperationException("Error when generating StylePerformanceContextType");
        }
        #endregion
    }
    #endregion

    #region CustomLabelsService
    /// <summary>
    /// Copies a scale's custom labels to and from a Hashtable keyed by double values with string
    /// labels.
    /// </summary>
    private class CustomLabelsService : ICustomLabelsService
    {
        private readonly Gauge _gauge;
        public CustomLabelsService(Gauge gauge)
        {
            _gauge = gauge;
        }

        #region ICustomLabelsService Members

        /// <summary>
        /// Returns a new Hashtable, so edits to it don't touch the scale until SetCustomLabels is
        /// called.
        /// </summary>
        Hashtable ICustomLabelsService.GetCustomLabels(int scaleIndex)
        {
            CustomLabelHash hash = _gauge.GetScaleAt(scaleIndex).CustomLabels;

            Hashtable customLabelHash = new Hashtable();
            foreach (double value in hash)
                customLabelHash[value] = hash[value];
            return customLabelHash;
        }

        /// <summary>
        /// Replaces all labels on the scale. Keys must be boxed doubles and values strings; a
        /// mismatched entry raises InvalidCastException after Clear, leaving only the entries
        /// copied before it.
        /// </summary>
        void ICustomLabelsService.SetCustomLabels(Hashtable customLabels, int scaleIndex)
        {
            CustomLabelHash hash = _gauge.GetScaleAt(scaleIndex).CustomLabels;
            hash.Clear();
            foreach (DictionaryEntry entry in customLabels)
                hash[(double)entry.Key] = (string)entry.Value;
        }

        #endregion
    }
    #endregion
    #endregion
}
