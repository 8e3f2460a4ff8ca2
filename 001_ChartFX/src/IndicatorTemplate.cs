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
	public IndicatorTemplate( Marker A_0 )
		: this( A_0.Text, A_0 )
	{
	}
	
	public IndicatorTemplate( Title A_0 )
		: this( A_0.Text, A_0 )
	{
	}
	
	public IndicatorTemplate( string A_0, IHitTestTarget A_1 )
	{
		this.text = ((object)A_0) == null ? string.Empty : A_0;
		this.target = A_1;
		this.segments = new SegmentList();
		
		this.Parse();
	}
	#endregion
	
	#region Private Methods
	private IIndicator ResolveDefaultIndicator()
	{
		if( this.target is Indicator )
			return ( IIndicator )this.target;
		else if( this.target.RelatedGauge is Gauge )
			return ( ( Gauge )this.target.RelatedGauge ).MainIndicator;
		else
			return ( IIndicator )this.target.RelatedGauge;
	}
	
	private IIndicator ResolveIndicator( ref int A_0 )
	{
		int num;
		int num2;
		Regex regex;
		Match match;
		
		if( ( ( this.text.Length <= ( A_0 + 2 ) ) || ( this.text[ A_0 + 2 ] != '[' ) ) )
		{
			A_0++;
			return this.ResolveDefaultIndicator();
		}
		else
		{
			if( this.target.RelatedGauge is Gauge )
			{
				Gauge gauge = ( Gauge )this.target.RelatedGauge;
				regex = new Regex( @"%v\[(\d+),(\d+)\]", RegexOptions.IgnoreCase );
				match = regex.Match( this.text, A_0 );
				
				if( match.Success && match.Index == A_0 )
				{
					A_0 += ( match.Length - 1 );
					
					num = Math.Max( 0, Math.Min( gauge.EnsureScaleCollection().Count - 1, int.Parse( match.Groups[ 1 ].Value ) ) );
					num2 = Math.Max( 0, Math.Min( gauge.GetScaleAt( num ).Indicators.Count - 1, int.Parse( match.Groups[ 2 ].Value ) ) );
					
					return gauge.GetScaleAt( num ).Indicators[ num2 ];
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
	
	public bool ContainsIndicator( Indicator A_0 )
	{
		foreach( object obj in this.segments )
		{
			if( obj is IndicatorSegment && ( ( IndicatorSegment )obj ).Indicator() == A_0 )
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
		public  IndicatorSegment( IIndicator A_0, ValueMode A_1 )
		{
			this.mode = A_1;
			this.indicator = A_0;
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
		
		public void AddSegment( IndicatorSegment A_0 )
		{
			this.items.Add( A_0 );
		}
		
		public void AddText( string A_0 )
		{
			if( A_0 != string.Empty )
				this.items.Add( A_0 );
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
