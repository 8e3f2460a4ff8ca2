using System;
using System.Drawing;

/// <summary>
/// Represents a distance from a point A1 to another point A2.
/// </summary>
internal struct Vector2D {
	private double x;
	private double y;
	/// <summary>
	/// Returns a null distance.
	/// </summary>
	public static readonly Vector2D Zero = new Vector2D(0, 0);
	public Vector2D(PointF A_0, PointF A_1) : this((double)(A_1.X - A_0.X), (double)(A_1.Y - A_0.Y)) { }
	public Vector2D(double A_0, double A_1) {
		this.x = A_0;
		this.y = A_1;
	}
	public double X() {
		return x;
	}
	public double Y() {
		return y;
	}
	public static Vector2D Add(Vector2D A_0, Vector2D A_1) {
		return new Vector2D(A_0.X() + A_1.X(), A_0.Y() + A_1.Y());
	}
	public static Vector2D Scale(float A_0, Vector2D A_1) {
		return new Vector2D(A_0 * A_1.X(), A_0 * A_1.Y());
	}
	public static double Dot(Vector2D A_0, Vector2D A_1) {
		return A_0.X() * A_1.X() + A_0.Y() * A_1.Y();
	}
	public static bool IsSameDirection(Vector2D A_0, Vector2D A_1) {
		double scalProduct = Vector2D.Dot(A_0, A_1);
		return (scalProduct == Vector2D.Length(A_0) * Vector2D.Length(A_1)) && (scalProduct > 0);
	}
	public static bool IsPerpendicular(Vector2D A_0, Vector2D A_1) {
		return Vector2D.Dot(A_0, A_1) == 0;
	}
	public static Vector2D Scale(Vector2D A_0, float A_1) {
		return Vector2D.Scale(A_1, A_0);
	}
	public static double Length(Vector2D A_0) {
		return Math.Sqrt(Math.Pow(A_0.X(), 2) + Math.Pow(A_0.Y(), 2));
	}
	public static bool IsEqualTo(Vector2D A_0, Vector2D A_1) {
		return (A_0.X() == A_1.X()) && (A_0.Y() == A_1.Y());
	}
	public static bool IsNotEqualTo(Vector2D A_0, Vector2D A_1) {
		return !Vector2D.IsEqualTo(A_0, A_1);
	}
	public override bool Equals(object A_0) {
		if (!(A_0 is Vector2D))
			return false;
		return Vector2D.IsEqualTo((Vector2D)A_0, this);
	}
	public override int GetHashCode() {
		return this.X().GetHashCode() + this.Y().GetHashCode();
	}
	public override string ToString() {
		return string.Format("A1: {0} - A2: {1}", this.X(), this.Y());
	}
	public Vector2D Combine(Vector2D A_0) {
		Vector2D ret;
		if (Vector2D.IsEqualTo(this, Vector2D.Zero)) {
			ret = Vector2D.Zero;
		}
		else if ((A_0.X() == this.X()) || (A_0.Y() == this.Y())) {
			ret = A_0;
		}
		else
			throw new NotImplementedException();
		return ret;
	}
}
