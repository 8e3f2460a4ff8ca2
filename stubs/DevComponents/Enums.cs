/*
 * A stand-in for the DevComponents controls, written from the monitor program's calls: the enums its
 * designers set. Only the values the program names, plus a first value where an unset property needs one.
 */
namespace DevComponents.DotNetBar
{
    /// <summary>Border of a docked Bar; kept as a plain property.</summary>
    public enum eBorderType
    {
        None,
        RaisedInner
    }

    /// <summary>Colour set of a ButtonX; kept as a plain property.</summary>
    public enum eButtonColor
    {
        OrangeWithBackground,
        Office2007WithBackground
    }

    /// <summary>What a ButtonItem shows on its bar.</summary>
    public enum eButtonStyle
    {
        Default,
        ImageAndText
    }

    /// <summary>A CheckBoxX is a check box, or a radio button exclusive within its container.</summary>
    public enum eCheckBoxStyle
    {
        CheckBox,
        RadioButton
    }

    /// <summary>A colour of the colour scheme, named by its use (see ElementStyle.SchemeColor).</summary>
    public enum eColorSchemePart
    {
        None,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText,
        ItemText,
        ControlText,
        BarBackground2
    }

    public enum eCornerType
    {
        Square,
        Rounded
    }

    /// <summary>Where a Bar docks; kept as a plain property.</summary>
    public enum eDockSide
    {
        Document
    }

    /// <summary>Look of the controls; kept as a plain property.</summary>
    public enum eDotNetBarStyle
    {
        Office2007
    }

    public enum eStyleBorderType
    {
        None,
        Solid
    }

    public enum eStyleTextAlignment
    {
        Near,
        Center,
        Far
    }
}
