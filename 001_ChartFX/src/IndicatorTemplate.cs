/*
 * Parses a tooltip or label template once, at construction, into an ordered list of literal
 * strings and indicator references, then renders it on demand. In the text, %v inserts an
 * indicator's displayed value and %V its raw value. Either may be followed by [scale,indicator] to
 * pick an indicator of the related Gauge by position; otherwise the target's default indicator is
 * used. Because indicators are resolved during parsing, BuildText formats the indicators chosen
 * then but reads their current values.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using ChartFX.WinForms.Gauge;
using ChartFX.WinForms.Gauge.HitDetection;
using ChartFX.WinForms.Gauge.Primitives;

class IndicatorTemplate
{
	private string text;
	private IHitTestTarget target;
	private SegmentList segments;
	
	#region Constructors
	public IndicatorTemplate( Marker marker )
		: this( marker.Text, marker )
	{
	}
	
	public IndicatorTemplate( Title title )
		: this( title.Text, title )
	{
	}
	
	public IndicatorTemplate( string templateText, IHitTestTarget owner )
	{
		// A null template is treated as empty and yields no segments.
		this.text = ((object)templateText) == null ? string.Empty : templateText;
		this.target = owner;
		this.segments = new SegmentList();
		
		this.Parse();
	}
	#endregion
	
	#region Private Methods
	/// <summary>
	/// Returns the target itself if it is an Indicator, else the related Gauge's main indicator,
	/// else the related gauge cast to IIndicator.
	/// </summary>
	private IIndicator ResolveDefaultIndicator()
	{
		if( this.target is Indicator )
			return ( IIndicator )this.target;
		else if( this.target.RelatedGauge is Gauge )
			return ( ( Gauge )this.target.RelatedGauge ).MainIndicator;
		else
			return ( IIndicator )this.target.RelatedGauge;
	}
	
	/// <summary>
	/// Entered with index on the '%'. Without a following '[', index moves onto the letter so the
	/// caller's i++ resumes after it. With '[', the pattern must match right at index, and index
	/// then lands on the closing ']'; for example, "%v[1,0]" at 0 leaves index 6. Both numbers are
	/// clamped to existing scales and indicators, so [9,9] on a gauge with two scales picks the
	/// last indicator of scale 1. A non-Gauge target or no match gives null and leaves index
	/// unchanged.
	/// </summary>
	private IIndicator ResolveIndicator( ref int index )
	{
		int scaleIndex;
		int indicatorIndex;
		Regex regex;
		Match match;
		
		if( ( ( this.text.Length <= ( index + 2 ) ) || ( this.text[ index + 2 ] != '[' ) ) )
		{
			index++;
			return this.ResolveDefaultIndicator();
		}
		else
		{
			if( this.target.RelatedGauge is Gauge )
			{
				Gauge gauge = ( Gauge )this.target.RelatedGauge;
				regex = new Regex( @"%v\[(\d+),(\d+)\]", RegexOptions.IgnoreCase );
				match = regex.Match( this.text, index );
				
				if( match.Success && match.Index == index )
				{
					index += ( match.Length - 1 );
					
					scaleIndex = Math.Max( 0, Math.Min( gauge.EnsureScaleCollection().Count - 1, int.Parse( match.Groups[ 1 ].Value ) ) );
					indicatorIndex = Math.Max( 0, Math.Min( gauge.GetScaleAt( scaleIndex ).Indicators.Count - 1, int.Parse( match.Groups[ 2 ].Value ) ) );
					
					return gauge.GetScaleAt( scaleIndex ).Indicators[ indicatorIndex ];
				}
			}
			
			return null;
		}
	}
	
	private void Parse()
	{
		StringBuilder stringBuilder;
		int i;
		ValueMode mode;
		IIndicator indicator;
		
		this.segments.Clear();
		if( this.text == string.Empty )
			return;
		
		if( this.text.IndexOf( '%' ) == -1 )
		{
			this.segments.AddText( this.text );
			return;
		}
		
		stringBuilder = new StringBuilder();
		for( i = 0; i < this.text.Length; i++ )
		{
			// A '%' in the last position cannot start a placeholder and stays as text. Unresolved
			// placeholders also fall through and are copied character by character.
			if( i <= ( this.text.Length - 2 ) && this.text[ i ] == '%' )
			{
				switch( this.text[ i + 1 ] )
				{
					case 'v':
					case 'V':
					{
						mode = ValueMode.Displayed;
						if( this.text[ i + 1 ] == 'V' )
						{
							mode = ValueMode.Raw;
						}
						
						indicator = this.ResolveIndicator( ref i );
						if( indicator != null )
						{
							// Pending literal text is flushed before the indicator so the segment
							// order follows the template.
							this.segments.AddText( stringBuilder.ToString() );
							stringBuilder.Length = 0;
							this.segments.AddSegment( new IndicatorSegment( indicator, mode ) );
							continue;
						}
					}
					break;
				}
			}
			
			stringBuilder.Append( this.text[ i ] );
		}
		
		this.segments.AddText( stringBuilder.ToString() );
	}
	#endregion
	
	#region Public Methods
	public string BuildText()
	{
		StringBuilder stringBuilder = new StringBuilder();
		
		// Strings are appended as they are. Each indicator segment formats either DisplayedValue
		// or Value through that indicator's FormatValue.
		foreach( object obj in this.segments )
		{
			if( obj is string )
			{
				stringBuilder.Append( ( string )obj );
			}
			else
			{
				IndicatorSegment segment = ( IndicatorSegment )obj;
				object val = segment.Format() == ValueMode.Displayed ?
					segment.Indicator().DisplayedValue : segment.Indicator().Value;
				stringBuilder.Append( segment.Indicator().FormatValue( val ) );
			}
		}
		
		return stringBuilder.ToString();
	}
	
	public bool ContainsIndicator( Indicator indicator )
	{
		foreach( object obj in this.segments )
		{
			// Matches by reference against the indicators resolved at parse time.
			if( obj is IndicatorSegment && ( ( IndicatorSegment )obj ).Indicator() == indicator )
			{
				return true;
			}
		}
		
		return false;
	}
	#endregion
	
	#region Auxiliary Types
	struct IndicatorSegment
	{
		private IIndicator indicator;
		private ValueMode mode;
		
		#region Constructors
		public  IndicatorSegment( IIndicator valueIndicator, ValueMode valueMode )
		{
			this.mode = valueMode;
			this.indicator = valueIndicator;
		}
		#endregion
		
		#region Properties
		public IIndicator Indicator()
		{
			return this.indicator;
		}
		
		
		public ValueMode Format()
		{
			return this.mode;
		}
		#endregion
	}
	
	class SegmentList : IEnumerable
	{
		private ArrayList items;
		
		#region Constructors
		public SegmentList()
		{
			this.items = new ArrayList();
		}
		#endregion
		
		#region Public Methods
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
		
		public void AddSegment( IndicatorSegment segment )
		{
			this.items.Add( segment );
		}
		
		public void AddText( string text )
		{
			// Empty strings are dropped, so back-to-back placeholders leave no empty text entries.
			if( text != string.Empty )
				this.items.Add( text );
		}
		
		public void Clear()
		{
			this.items.Clear();
		}
		#endregion
	}
	
	enum ValueMode
	{
		Displayed,
		Raw,
	}
	#endregion
}
