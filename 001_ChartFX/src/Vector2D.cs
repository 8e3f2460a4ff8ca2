/*
 * A double-precision 2D displacement with static arithmetic and comparison helpers; no member
 * changes it after construction. Values come either from two points (end minus start) or from
 * explicit components. Equality, direction and perpendicularity tests compare floating-point
 * values exactly, with no tolerance.
 */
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
	/// <summary>
	/// The subtraction is done in float before the result is widened to double, so the components
	/// carry float precision.
	/// </summary>
	public Vector2D(PointF start, PointF end) : this((double)(end.X - start.X), (double)(end.Y - start.Y)) { }
	public Vector2D(double dx, double dy) {
		this.x = dx;
		this.y = dy;
	}
	public double X() {
		return x;
	}
	public double Y() {
		return y;
	}
	public static Vector2D Add(Vector2D first, Vector2D second) {
		return new Vector2D(first.X() + second.X(), first.Y() + second.Y());
	}
	public static Vector2D Scale(float factor, Vector2D vector) {
		return new Vector2D(factor * vector.X(), factor * vector.Y());
	}
	public static double Dot(Vector2D first, Vector2D second) {
		return first.X() * second.X() + first.Y() * second.Y();
	}
	/// <summary>
	/// True only when the dot product exactly equals the product of the lengths and is positive, so
	/// a zero vector never counts. For example, (1,0) and (3,0) give 3 == 1*3.
	/// </summary>
	public static bool IsSameDirection(Vector2D first, Vector2D second) {
		double scalProduct = Vector2D.Dot(first, second);
		return (scalProduct == Vector2D.Length(first) * Vector2D.Length(second)) && (scalProduct > 0);
	}
	public static bool IsPerpendicular(Vector2D first, Vector2D second) {
		// This is an exact zero test, so a zero vector counts as perpendicular to every vector.
		return Vector2D.Dot(first, second) == 0;
	}
	public static Vector2D Scale(Vector2D vector, float factor) {
		return Vector2D.Scale(factor, vector);
	}
	public static double Length(Vector2D vector) {
		return Math.Sqrt(Math.Pow(vector.X(), 2) + Math.Pow(vector.Y(), 2));
	}
	public static bool IsEqualTo(Vector2D first, Vector2D second) {
		return (first.X() == second.X()) && (first.Y() == second.Y());
	}
	public static bool IsNotEqualTo(Vector2D first, Vector2D second) {
		return !Vector2D.IsEqualTo(first, second);
	}
	public override bool Equals(object obj) {
		if (!(obj is Vector2D))
			return false;
		return Vector2D.IsEqualTo((Vector2D)obj, this);
	}
	public override int GetHashCode() {
		// Summing the component hashes gives (a,b) and (b,a) the same hash. This stays consistent
		// with Equals because equal vectors have equal components.
		return this.X().GetHashCode() + this.Y().GetHashCode();
	}
	public override string ToString() {
		// Prints dx and dy under the labels A1 and A2.
		return string.Format("A1: {0} - A2: {1}", this.X(), this.Y());
	}
	/// <summary>
	/// A zero receiver gives Zero. If other shares this vector's X or Y component, the result is
	/// other itself; for example, (2,3) combined with (2,7) gives (2,7). Any other pair throws.
	/// </summary>
	public Vector2D Combine(Vector2D other) {
		Vector2D ret;
		if (Vector2D.IsEqualTo(this, Vector2D.Zero)) {
			ret = Vector2D.Zero;
		}
		else if ((other.X() == this.X()) || (other.Y() == this.Y())) {
			ret = other;
		}
		else
			throw new NotImplementedException();
		return ret;
	}
}
