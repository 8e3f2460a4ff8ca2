/*
 * Counts the digits of a number by formatting it once with 50 fixed decimals in the invariant
 * culture, trimming zeros from both ends and walking the characters that remain. The count is made
 * on the first query and cached in the two counters.
 */
using System;
using System.Globalization;

internal sealed class DecimalPlaceCounter
{
	public const int MaxDecimals = 50;
	private const int Undefined = -1;

	private readonly object value;
	private readonly DigitTrimMode acc;

	public DecimalPlaceCounter(object value)
		: this(value, DigitTrimMode.Default) { }

	public DecimalPlaceCounter(object value, DigitTrimMode acc)
	{
		this.value = value;
		this.acc = acc;
	}

	/// <summary>
	/// Both counters start at -1 so that IsInvalidAcc knows no count has been made. DoCalc sets
	/// them to zero or more, so it runs at most once per instance.
	/// </summary>
	private int negAccuracy = Undefined;
	private int tpAccuracy = Undefined;

	private bool IsInvalidAcc()
	{
		return tpAccuracy < 0 || negAccuracy < 0;
	}

	private void DoCalc()
	{
		string showme = string.Format(CultureInfo.InvariantCulture, "{0:f" + MaxDecimals + "}", value);
		// Trimming both ends removes leading and trailing zeros but never passes the point: 12.5
		// becomes "12.5", 100 becomes "100." and 0 becomes ".".
		string trimed = showme.TrimStart('-').Trim('0');
		tpAccuracy = 0;
		negAccuracy = 0;

		bool pointFound = false;
		foreach (char ch in trimed)
		{
			if (ch == '-')
				continue;

			else if (ch == '.')
				pointFound = true;

			else if (pointFound)
			{
				negAccuracy++;
				// In Default mode the walk stops at the first nonzero decimal, so 0.05 leaves
				// negAccuracy at 2. Other modes count every decimal up to the trimmed end.
				if (ch != '0')
					if (acc == DigitTrimMode.Default)
						return;

				continue;
			}
			else
			{
				tpAccuracy++;
				continue;
			}
		}
	}

	public int GetDigitCount()
	{
		if (IsInvalidAcc())
			DoCalc();

		// Integer digits take precedence; only a number with none left after trimming, such as
		// 0.05, reports negated decimals (-2). Zero reports 0.
		return ((tpAccuracy > 0) ? tpAccuracy : -negAccuracy);
	}

	public int GetFractionDigits()
	{
		if (IsInvalidAcc())
			DoCalc();

		return -negAccuracy;
	}
}
