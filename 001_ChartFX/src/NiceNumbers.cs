/*
 * Rounds a number outward from zero to a limit built from its first nonzero digit, then restores
 * its sign. The limit grows in half-steps of that digit's place value until it reaches the bound
 * A_1.
 */
using System;
using System.Globalization;

internal sealed class NiceNumbers
{
	public static double RoundToNice(double A_0, RoundingMode A_1)
	{
		return RoundToNiceBounded(A_0, A_0, A_1);
	}

	private static int Flag(double A_0, double A_1, RoundingMode A_2)
	{
		double abs1 = Math.Abs(A_1), abs0 = Math.Abs(A_0);

		if (A_2==RoundingMode.Default && abs0==abs1)
			return 0;
		return abs0 > abs1 ? 1 : -1;
	}

	public static double RoundToNiceBounded(double A_0, double A_1, RoundingMode A_2)
	{
		// A positive A_0 below A_1, or a negative one above it, throws ArgumentException.
		if (A_0 > 0 && A_0 < A_1 || A_0 < 0 && A_0 > A_1)
			throw new ArgumentException();

		if (A_0 == 0)
			return (A_2==RoundingMode.Default) ? 0 : 100;

		int j = AngleMath.GetDecimalPlaces(Math.Abs(A_0));

		string str = String.Format(CultureInfo.InvariantCulture, "{0}", Math.Abs(A_0));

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
		// place. Flag is −1 while |mult| is below |A_1|, or equal to it in non-Default modes, so
		// at most two half-steps are added.
		double minMultiplier = Math.Pow(10, j-2)*5,
			mult = firstDigit*Math.Pow(10, j-1);

		if (Flag(mult, A_1, A_2) < 0)
			mult += minMultiplier;
		if (Flag(mult, A_1, A_2) < 0)
			mult += minMultiplier;

		return mult*Math.Sign(A_0);
	}

	public NiceNumbers()
	{
	}
}
