/// <summary>
/// Holds a point as a radius and an angle; Point converts it to cartesian coordinates X =
/// radius·cos and Y = radius·sin, after GaugeUtilities.ToRadians is applied to the angle. The
/// constructor stores the angle as given, while SetAngle passes it through
/// AngleMath.NormalizeAngle. Equality compares both fields exactly. The hash truncates each field
/// to an int, so radius 2.7 and angle 45.9 give 45*1000 + 2 = 45002. Empty is the default value,
/// with both fields zero.
/// </summary>
internal struct PolarPoint
{
	float angle;
	float radius;
	public static PolarPoint Empty;

	public PolarPoint( float radius, float angle )
	{
		this.radius = radius;
		this.angle = angle;
	}

	public float Angle
	{
		get
		{
			return angle;
		}
	}

	public void SetAngle(float value)
	{
		angle = AngleMath.NormalizeAngle(value);
	}

	public float Radius
	{
		get
		{
			return radius;
		}
	}

	public void SetRadius(float value)
	{
		radius = value;
	}

	/// <summary>
	/// The point in cartesian coordinates
	/// </summary>
	public System.Drawing.PointF Point
	{
		get
		{
			double radians = GaugeUtilities.ToRadians(angle);
			return new System.Drawing.PointF((float)(radius * System.Math.Cos(radians)), (float)(radius * System.Math.Sin(radians)));
		}
	}

	public override string ToString()
	{
		return string.Format("Radius: {0} - Angle: {1}", Radius, Angle );
	}

	public static bool operator == (PolarPoint cp1, PolarPoint cp2 )
	{                                                                         
		return cp1.Angle == cp2.Angle && cp1.Radius == cp2.Radius;
	}

	public static bool operator != (PolarPoint cp1, PolarPoint cp2 )
	{                                                                         
		return !(cp1 == cp2);
	}

	public override bool Equals(object obj)
	{
		if (!(obj is PolarPoint))
			return false;
		return (this == (PolarPoint)obj);			
	}

	public override int GetHashCode()
	{
		return (int)angle*1000 + (int)radius;
	}
}
