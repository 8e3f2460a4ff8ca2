using System;
using System.Drawing;
using ChartFX.WinForms.Gauge.HitDetection;
using System.ComponentModel;
using ChartFX.WinForms.Gauge.Designer.Services;
using ChartFX.WinForms.Gauge.Internal;

namespace ChartFX.WinForms.Gauge.Primitives
{
	/// <summary>
	/// Defines an object that can provide feedback about its display status.
	/// </summary>
	/// <remarks>
	/// An object that may appear at a particular location, usually as a result of user interaction.
	/// </remarks>
	public interface IViewable
	{
		/// <summary>
		/// Gets or sets value indicating whether the the object is visible or not.
		/// </summary>
		bool Visible
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Defines a gauge element to which the library hierarchy applies
	/// </summary>
	/// <remarks>
	/// The Chart FX for WinForms Gauge is developed using a hierarchic system that ensures the stability and safety of the code. For greater clarity on
	/// this hierarchy use this table as reference.<br/>
	/// <B><U>Level 0</U></B><br/>
	/// BaseComponent <br/>
	/// IndicatorCollection <br/>
	/// IndicatorCollectionEditor <br/>
	/// ScaleCollection <br/>
	/// ScaleCollectionEditor <br/>
	/// <B><U>Level 1</U></B><br/>
	/// Indicator (inheritance of Indicator must carefully follow this level)<br/>
	/// Scale
	/// </remarks>
	public interface IElement : IGaugeServiceProviderContainer
	{
		/// <summary>
		/// Gets the gauge directly related to the calling element.
		/// </summary>
		/// <remarks>
		/// The calling element must have a space between level 0 and 1 of the hierarchy.
		/// </remarks>
		BaseGauge RelatedGauge
		{
			get;
		}

		/// <summary>
		/// Forces the widget to redraw.
		/// </summary>
		/// <remarks>
		/// Developer used this method to force a new drawing of the calling element. The gauge element does not follow the rule of its children.
		/// The childrens are not aware of any modification of its parent, and vice versa. If a childrens has been added or has been modified from the code,
		/// it will not change immediatly, you need to force its redrawing. Some element are automatically forced to redraw when certain properties are changed,
		/// You can know this by      class reference.
		/// </remarks>
		void InvalidateGauge();
	}

	/// <summary>
	/// Defines a gauge component to which the library hierarchy applies
	/// </summary>
	/// <remarks>
	/// The library is developed using a hierarchic system that ensures the stability and safety of the code, like the IElement interface. Every object which implement
	/// IScaleElement has some kind of relations with a Scale object. That is, its parent is a scale. Thus, it's better not to implement this interface
	/// and not allow the user to override a scale member. For greater clarity on this hierarchy use this table as reference.<br/>
	/// <B><U>Level 0</U></B><br/>
	/// BaseComponent <br/>
	/// IndicatorCollection <br/>
	/// IndicatorCollectionEditor <br/>
	/// ScaleCollection <br/>
	/// ScaleCollectionEditor <br/>
	/// <B><U>Level 1</U></B><br/>
	/// Indicator (inheritance of Indicator must carefully follow this level)<br/>
	/// Scale
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IScaleElement : IViewable
	{
		/// <summary>
		/// Gets the scale directly related to the calling element.
		/// </summary>
		/// <remarks>
		/// The calling element must have a space between level 0 and 1 of the hierarchy. 
		/// </remarks>
		Scale ParentScale
		{
			get;
            set;
		}
	}

	/// <summary>
	/// Defines an object that can be part of an element internal collection.
	/// </summary>
	/// <remarks>
	/// An object that can be the element of a collection.
	/// </remarks>
	public interface IBaseGaugeElement : IViewable
	{
		/// <summary>
		/// Gets a reference of the gauge parent of the calling element.
		/// </summary>
		/// <remarks>
		/// The calling element must have its parent be a <see cref="BaseGauge"/>
		/// </remarks>
		BaseGauge ParentGauge
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Defines a tridimentional border component displayed around a gauge element.
	/// </summary>
	public interface IBorder : IColorable
	{
		/// <summary>
		/// Gets or sets the inner border color of an indicator.
		/// </summary>
		Color InsideColor
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Defines an object that can be colored.
	/// </summary>
	/// <remarks>
	/// The color value displayed is not obligatorily the color value set as it
	/// depend of the style setting user.
	/// </remarks>
	public interface IColorable : IViewable
	{
		/// <summary>
		/// Gets the color value taking in account the style setting.
		/// </summary>
		Color AppliedColor
		{
			get;
		}

		/// <summary>
		/// Gets or sets the color.
		/// </summary>
		Color Color
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the alpha transparency value of the color of the calling object.
		/// </summary>
		/// <remarks>
		/// Value must be between 0 to 255, it corresponds to the fourth value of the ARGB pattern
		/// </remarks>
		byte AlphaTransparency
		{
			get;
		}
	}

	/// <summary>
	/// Defines an object that has a size attribut.
	/// </summary>
	/// <remarks>
	/// Used mainly for font size, it can be a pen thickness or whatever.
	/// </remarks>
	public interface ISizeable
	{
		/// <summary>
		/// Gets or sets the size.
		/// </summary>
		float Size
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Defines an object that can be rotated around an arbitrary center point.
	/// </summary>
	public interface IRotatable
	{
		/// <summary>
		/// Gets or sets the angle value.
		/// </summary>
		float Angle
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Defines an object with position attribut
	/// </summary>
	public interface IHasPosition
	{
		/// <summary>
		/// Gets or sets the position attribute.
		/// </summary>
		Position Position
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the custom position attribute.
		/// </summary>
		float PositionCustom
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Defines an object that has a tag.
	/// </summary>
	public interface IHasTag
	{
		/// <summary>
		/// Gets or sets the object associated with the calling element.
		/// </summary>
		object Tag
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Defines an object that has a value and a label.
	/// </summary>
	[EldevexDocumentation(true)]
	public interface ILabeledElement : IElement, ISizeable, IColorable, IHasPosition
	{
		/// <summary>
		/// Gets a reference to the label associated with the calling element.
		/// <seealso cref="LabelAttributes"/>
		/// </summary>
		LabelAttributes Label
		{
			get;
		}

		/// <summary>
		/// Gets the stripDepth, title, indicatorDepth and section label associated with this instance.
		/// </summary>
		BaseSection RelatedBaseSection { get; }
        IHasFormat Formatter { get; }
	}

	/// <summary>
	/// Defines an indicator.
	/// </summary>
	[EldevexDocumentation(true)]
	public interface IIndicator : IElement
	{
		/// <summary>
		/// Gets the displayed value.
		/// </summary>
		/// <remarks>This could be the value or NO_DATA if the no_data style is applied.</remarks>
		object DisplayedValue
		{
			get;
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		object Value
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the numerical value
		/// </summary>
		double NumericalValue
		{
			get;
			set;
		}

		/// <summary>
		/// Formats the given value using a GaugeValueFormat or a ValueFormatter.
		/// </summary>
		/// <param name="value">The value to be formatted</param>
		/// <returns>The value after being formatted</returns>
		/// <remarks>The given value will be formatted accordingly to the indicator's GaugeValueFormat or ValueFormatter.</remarks>
		/// <example>
		/// This example show the use of WelcomeValueFormatter to format the gauge indicator value.
		/// Suppose that your ValueFormatter abstract declaration is :
		/// <code>
		/// public virtual string GetFormat(double value)
		/// </code>
		/// In script language you can use the FormatValue method like this in your event :
		///
		/// <code language="VB">
		/// 'Get the first gauge indicator
		/// Dim indicator1 as Indicator = TheGauge.Indicators(0);
		/// 'Get the format value for this indicator using its value
		/// Dim strIndicatorValue as String = indicator1.FormatValue(indicator1.Value);
		/// </code>
		///
		/// <code language="JScript">
		/// var indicator1 : Indicator = TheGauge.Indicators(0);
		/// var strIndicatorValue : String = indicator1.FormatValue(indicator1.Value);
		/// </code>
		///
		/// <code language="C#">
		/// // Get the first gauge indicator
		/// Indicator indicator1 = TheGauge.Indicators[0];
		/// // Apply the formatValue method for this indicator value
		/// string strIndicatorValue = indicator1.FormatValue(indicator1.Value);
		/// </code>
		///
		/// For more information on how to use a ValueFormatter with a scale object see an example at       ValueFormatter.
		/// </example>
		string FormatValue(object value);
		/// <summary>
		/// Occurs on value changed.
		/// </summary>
		event EventHandler UnderlyingValueChanged;
	}

	/// <summary>
	/// Defines an interval.
	/// </summary>
	public interface IInterval
	{
		/// <summary>
		/// Gets a numerical value representing the minimum of the interval.
		/// </summary>
		double MinValue
		{
			get;
		}

		/// <summary>
		/// Gets a numerical value representing the maximum of the interval.
		/// </summary>
		double MaxValue
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating if the interval is open or not
		/// </summary>
		bool IsMinValueClose
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating if the interval is open or not
		/// </summary>
		bool IsMaxValueClose
		{
			get;
		}
	}

	/// <summary>
	/// Defines an object with a justified range
	/// </summary>
	[EldevexDocumentation(true)]
	public interface IRange : IInterval, IElement, IViewable
	{
		/// <summary>
		/// Gets or sets the minimum value of the range.
		/// </summary>
		/// <remarks>
		/// Represents the minimum limit value of the range.
		/// </remarks>
		double Min
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the maximum value of the range.
		/// </summary>
		/// <remarks>
		/// Represents the maximum limit value of the range.
		/// </remarks>
		double Max
		{
			get;
			set;
		}

		/// <summary>
		/// Event occurring when the min value have change.
		/// </summary>
		event EventHandler MinChanged;
		/// <summary>
		/// Event occurring when the max value have change.
		/// </summary>
		event EventHandler MaxChanged;
		/// <summary>
		///  Gets the related scale.
		/// </summary>
		Scale RelatedScale { get;}
		/// <summary>
		/// Gets the reference of the gauge element of the calling range.
		/// </summary>
		IColorable Support
		{
			get;
		}
	}

	/// <summary>
	/// Defines an object that could be a range border.
	/// </summary>
	public interface IRangeBar : IColorable
	{
		/// <summary>
		/// Gets or sets the border of a range.
		/// </summary>
		BarBorder Border
		{
			get;
		}
	}

	/// <summary>
	/// Defines an object that has a thickness.
	/// </summary>
	public interface IHasTickness
	{
		/// <summary>
		/// Gets or sets the thickness.
		/// </summary>
		/// <remarks>
		/// Used mainly for the thickness of a pen to draw a line.
		/// </remarks>
		float Thickness
		{
			get;
			set;
		}
	}


	/// <summary>
	/// Defines an object that has an instance of gauge font.
	/// </summary>
	/// <remarks>
	/// A gauge font is a object that can serialize and deserialize fonts. It can manage
	/// pixel or points font sizes and have a fixed size -lower bound and lower bound as
	/// well-. Using straight system font can cause some problems as serialization is not
	/// possible or the bound of a fixed size font cannot be accurate for different resolution.
	/// <seealso cref="GaugeFont"/>
	/// </remarks>
	public interface IHasGaugeFont
	{
		/// <summary>
		/// Gets or sets the font of the object.
		/// </summary>
		/// <remarks>
		/// If the font is of size 0, a default font would be constructed and return.
		/// </remarks>
		GaugeFont Font
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Defines a description for digital panels and digital indicator shape.
	/// </summary>
	public interface IDigitalContainer
	{
		/// <summary>
		/// Determines whether the output buffer supports a specified character.
		/// </summary>
		/// <param name="c">character to verify</param>
		/// <returns>Returns true the specified character is supported in the output buffer; otherwise, false.</returns>
		bool SupportCharacter(char c);
		/// <summary>
		/// Gets a value which indicates the character set supported by the output buffer.
		/// </summary>
		CharacterSets SupportedCharacterSet { get; }
	}


	/// <summary>
	/// Defines an object which has a label attribute.
	/// </summary>
	/// <remarks>
	/// The label is the frame around a object, it usualy includes the displayed value.
	/// </remarks>
	public interface IHasLayout : IElement
	{
		/// <summary>
		/// Gets the layout attributes.
		/// </summary>
		LayoutAttributes Layout
		{
			get;
		}
	}

	/// <summary>
	/// Represents the interface which describe the item(EffectColor, StripColor, ...) of the GaugeColor manipulated in the vectorialStyle editor
	/// </summary>
	public interface IElementItem : ITreeElement
	{
		/// <summary>
		/// The collection which contains the colorItem
		/// </summary>
		ElementItemCollection Collection { get; }
		/// <summary>
		/// Set the collection which contains this item, used internaly
		/// </summary>
		/// <param name="collection">the collection</param>
		/// <param name="index">index</param>
		void SetCollection(ElementItemCollection collection, int index);
	}

	/// <summary>
	/// Represents the interface which describe the main object in the gauge
	/// </summary>
	public interface IMainObject
	{
		/// <summary>
		/// Is the object is the main object
		/// </summary>
		bool Main { get; set; }
		/// <summary>
		/// Update the state of this object. Used when changing the main object. The old main object must be updated to, in order to
		/// unset is main state
		/// </summary>
		void UpdateMainStatus();
	}

	/// <summary>
	/// Represents an element which has anti-aliasing support
	/// </summary>
	public interface IHasAntialiasing
	{		/// <summary>
		/// Gets or sets the AntialiasingModes.
		/// </summary>
		/// <remarks>Anti aliasing help you to achieve hyper realistic display. You can modify partially these settings using 
		/// the AntialiasingOptions property.</remarks>
		AntialiasingModes Antialiasing { get ;set ; }
	}

	/// <summary>
	/// Defines a element which has a ValueFormat . As the FormatLink can be use without knowing the object outside the hierarchy, this inteface exist too
	/// </summary>
	public interface IHasFormat : IElement
	{
		/// <summary>
		/// Gets the value format attributes.
		/// </summary>
		ValueFormat Format
		{
			get;
		}
        /// <summary>
        /// Gets the FormatLink property
        /// </summary>
        IHasFormat FormatLink { get; }
        /// <summary>
        /// Gets the stripDepth, title, indicatorDepth and section label associated with this instance.
        /// </summary>
        BaseSection RelatedBaseSection { get; }

	}
	/// <summary>
	/// Represents an element which can be inverted
	/// </summary>
	public interface IInvertable
	{
		/// <summary>
		/// Allows the extremities of the scale to be inverted. This property has no impact on the display of linear scales,
		/// and is useful for radial scales only.
		/// </summary>
		bool Inverted
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Represents a style used to draw an object
	/// </summary>
	[EldevexDocumentation(true)]
	public interface IStyle : IComparable
	{
        /// <summary>
        /// Gets the builtin style name without spaces
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        Enum NativeStyleValue { get; }

		/// <summary>
		/// Gets a string with the Style name
		/// </summary>
		string Name
		{
			get;
		}

		/// <summary>
		/// Gets a value indicating whether the Style is builtIn or not.
		/// </summary>
		bool BuiltIn
		{
			get;
		}
	}

	/// <summary>
	/// Inteface which represent a model as a tree, used for vectorial style edition
	/// </summary>
	public interface ITreeElement : IElement
	{
		/// <summary>
		/// Gets the modele for which this object is an element
		/// </summary>
		object Root { get; }
	}
}

namespace ChartFX.WinForms.Gauge.Internal
{
	/// <summary>
	/// Types enumeration.
	/// </summary>
	public enum DelayedReferenceType
	{
		Scale = 0,
		Gauge = 1,
		Indicator = 2,
		Strip = 3,
		Section = 4
	}

	/// <summary>
	/// Persit factory
	/// </summary>
	public interface IPersistBaseFactory
	{
		SysaVo.ChartFX.Base.IPersistBase CreateBinaryReader(System.IO.Stream stream);
		SysaVo.ChartFX.Base.IPersistBase CreateBinaryWriter(System.IO.Stream stream);
	}
}

namespace ChartFX.WinForms.Gauge.HitDetection
{
	/// <summary>
	/// Describes the zones of a border.
	/// </summary>
	public enum BorderZone
	{
		InsideBorder = 0,
		OutsideBorder = 1,
		Glare = 2
	}

	/// <summary>
	/// Defines an element that can be the target of a hit test.
	/// </summary>
	[EldevexDocumentation(true)]
	public interface IHitTestTarget : Primitives.IElement
	{
		/// <summary>
		/// Gets or sets the tooltip text.
		/// </summary>
		string ToolTip
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the tooltip text as displayed.
		/// </summary>
		string DisplayedToolTip
		{
			get;
		}
	}

	/// <summary>
	/// Defines a hittest object type
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface IHitTestTargetBoundable
	{
		/// <summary>
		/// Get IHitTestTarget
		/// </summary>
		IHitTestTarget Target
		{
			get;
		}
	}
}
