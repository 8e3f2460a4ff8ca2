using System;
using System.Drawing;

/// <summary>
/// A structure that contain HSV values.
/// </summary>
internal struct HsvColor 
{		
	public const float MaxComponent = 0xff;

	float hValue;
	float sValue;
	float vValue;
	int alpha;

	/// <summary>
	/// Initialize a structure that contain HSV values.
	/// </summary>
	/// <param name="fH" type="float">Hue value.</param>
	/// <param name="fS" type="float">Saturation value.</param>
	/// <param name="fV" type="float">Value.</param>
	public HsvColor( float fH, float fS, float fV )
	{
		alpha = 255;
		hValue = Math.Min( Math.Max( fH, 0 ), MaxComponent );
		sValue = Math.Min( Math.Max( fS, 0 ), MaxComponent );
		vValue = Math.Min( Math.Max( fV, 0 ), MaxComponent );
	}
    
	/// <summary>
	/// Initialize a structure that contain HSV values.
	/// </summary>
	/// <param name="A" type="int">Alpha value.</param>
	/// <param name="fH" type="float">Hue value.</param>
	/// <param name="fS" type="float">Saturation value.</param>
	/// <param name="fV" type="float">Value.</param>
	public HsvColor( int A, float fH, float fS, float fV )
	{
		alpha = A;
		hValue = Math.Min( Math.Max( fH, 0 ), MaxComponent );		
		sValue = Math.Min( Math.Max( fS, 0 ), MaxComponent );
		vValue = Math.Min( Math.Max( fV, 0 ), MaxComponent );
	}

	/// <summary>
	/// Initialize a structure that contain HSV values.
	/// </summary>
	/// <param name="color" type="System.Drawing.Color">A valid color.</param>
	public HsvColor( Color color )
	{
		HsvColor hsv = HsvColor.RgbToHsv( color );					
		alpha = hsv.Alpha;
		hValue = hsv.Hue;
		sValue = hsv.Saturation;
		vValue = hsv.Value;		
	}

	public float Hue
	{
		get { return hValue; }
	}

	public float Saturation
	{
		get { return sValue; }
	}

	public float Value
	{
		get { return vValue; }
	}

	public int Alpha
	{
		get { return alpha; }
	}


	/// <summary>
	/// Returns a System.Drawing.Color structure from
	/// this HSV value.
	/// </summary>
	public Color ToColor
	{
		get { return HsvColor.HsvToRgb( this	); }
	}

	///<summary>
	/// Increases the hue value.
	///</summary>
	///<param name="color" type="System.Drawing.Color">Valid color.</param>
	///<param name="amount" type="float">Amount.</param>
	public static Color AdjustHue(Color color, float amount)
	{
		HsvColor hsv = HsvColor.RgbToHsv(color);
		hsv.hValue += amount;
		hsv.hValue = Math.Min(Math.Max(hsv.hValue, 0), MaxComponent);
		return HsvColor.HsvToRgb(hsv);
	}

	///<summary>
	/// Increases the saturation value.
	///</summary>
	///<param name="color" type="System.Drawing.Color">Valid color.</param>
	///<param name="amount" type="float">Amount.</param>
	public static Color AdjustSaturation(Color color, float amount)
	{
		HsvColor hsv = HsvColor.RgbToHsv(color);
		hsv.sValue += amount;
		hsv.sValue = Math.Min(Math.Max(hsv.sValue, 0), MaxComponent);
		return HsvColor.HsvToRgb(hsv);
	}

	///<summary>
	/// Increases the value.
	///</summary>
	///<param name="color" type="System.Drawing.Color">Valid color.</param>
	///<param name="amount" type="float">Amount.</param>
	public static Color AdjustValue(Color color, float amount)
	{
		HsvColor hsv = HsvColor.RgbToHsv(color);
		hsv.vValue += amount;
		hsv.vValue = Math.Min(Math.Max(hsv.vValue, 0), MaxComponent);
		return HsvColor.HsvToRgb(hsv);
	}


	/// <summary>
	/// Converts a valid HsvColor to Color structure.
	/// </summary>
	/// <param name="hsv">A valid HsvColor.</param>
	/// <returns>A valid Color structure.</returns>
	public static Color HsvToRgb(HsvColor hsv) 
	{			

		float max = hsv.vValue;
		float min = hsv.vValue;
		float med = hsv.vValue;			

		if (hsv.sValue != 0)  
		{
			float V = hsv.vValue;
			float C = (hsv.vValue * hsv.sValue) / 255;
			float X = hsv.vValue -  C;                              
			float H = (hsv.hValue * 360) / MaxComponent;                
                            
			if (H < 60)
			{
				max = V;
				min = H * C / 60 + X;
				med = X;
			}
			else if (H < 120)
			{
				max  = - ( H - 120 ) * C / 60 + X;
				min = V;
				med = X;
			}
			else if (H < 180)
			{
				max  = X;
				min = V;
				med = ( H - 120 ) * C / 60 + X;
			}				
			else if (H < 240)
			{
				max = X;
				min = - ( H - 240 ) * C / 60 + X;
				med = V;
			}
			else if (H < 300)
			{
				max  = ( H - 240 ) * C / 60 + X;
				min = X;
				med = V;
			} 
			else if (H <= 360) 
			{
				max = V;
				min = X;
				med  = - ( H - 360 ) * C / 60 + X;
			}
			else 
			{
				max = 0;
				min = 0;
				med = 0;
			}
		}

		return Color.FromArgb( hsv.Alpha, (int)Math.Round((double)Math.Min(Math.Max(max,0),MaxComponent)),(int)Math.Round((double)Math.Min(Math.Max(min,0),MaxComponent)), (int)Math.Round((double)Math.Min(Math.Max(med,0),MaxComponent)));
	}
    

	/// <summary>
	/// Converts a valid Color structure to HsvColor. 
	/// </summary>
	/// <param name="color">A valid Color structure.</param>
	/// <returns>A converted HsvColor structure.</returns>
	public static HsvColor RgbToHsv(Color color) 
	{			
		HsvColor hsv = new HsvColor(0f,0f,0f);			
		hsv.alpha = color.A;
		float max, med, min;
		float R  = color.R;
		float G = color.G;
		float B = color.B;
      
		max = Math.Max(R, Math.Max(G,B));
		if (max <= 0 )
			return hsv;
      
		min = Math.Min(R,Math.Min(G,B));
		med = max - min;
      
		if (max > min)
		{
			if (G == max) 
				hsv.hValue = (B - R) / med * 60 + 120;
			else if (B == max) 
				hsv.hValue = (R - G) / med * 60 + 240;
			else if (B > G)
				hsv.hValue = (G - B) / med * 60 + 360;
			else
				hsv.hValue = (G - B) / med * 60;

			if (hsv.hValue < 0)
				hsv.hValue = hsv.hValue + 360;
		}
		else
		{
			hsv.hValue = 0;
		}			

		hsv.hValue = hsv.hValue*(255/360f);       
		hsv.sValue = (med / max) * 255;	
		hsv.vValue = max;
		return hsv;
	}
 
}
