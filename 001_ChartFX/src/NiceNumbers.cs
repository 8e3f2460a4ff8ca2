/*
 * Rounds a number outward from zero to a limit built from its first nonzero digit, then restores
 * its sign. The limit grows in half-steps of that digit's place value until it reaches the
 * bound.
 */
using System;
using System.Globalization;

internal sealed class NiceNumbers
{
	public static double RoundToNice(double value, RoundingMode mode)
	{
		return RoundToNiceBounded(value, value, mode);
	}

	private static int Flag(double candidate, double bound, RoundingMode mode)
	{
		double abs1 = Math.Abs(bound), abs0 = Math.Abs(candidate);

		if (mode==RoundingMode.Default && abs0==abs1)
			return 0;
		return abs0 > abs1 ? 1 : -1;
	}

	public static double RoundToNiceBounded(double value, double bound, RoundingMode mode)
	{
		// A positive value below bound, or a negative one above it, throws ArgumentException.
		if (value > 0 && value < bound || value < 0 && value > bound)
			throw new ArgumentException();

		if (value == 0)
			return (mode==RoundingMode.Default) ? 0 : 100;

		int j = AngleMath.GetDecimalPlaces(Math.Abs(value));

		string str = String.Format(CultureInfo.InvariantCulture, "{0}", Math.Abs(value));

		int firstDigit = 0;

		foreach(char ch in str)
		{
			if (ch == '0' || ch == '.')
				continue;

			firstDigit = Int32.Parse(ch.ToString(CultureInfo.InvariantCulture));
			break;
		}

		if (j < 0)
			j++;

		// mult keeps only the leading digit at place 10^(j−1), and each step adds half of that
		// place. Flag is −1 while |mult| is below |bound|, or equal to it in non-Default modes, so
		// at most two half-steps are added.
		double minMultiplier = Math.Pow(10, j-2)*5,
			mult = firstDigit*Math.Pow(10, j-1);

		if (Flag(mult, bound, mode) < 0)
			mult += minMultiplier;
		if (Flag(mult, bound, mode) < 0)
			mult += minMultiplier;

		return mult*Math.Sign(value);
	}

	public NiceNumbers()
	{
	}
}
