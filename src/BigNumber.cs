using System;
using System.Globalization;

/// <summary>
/// An amount too large for plain numbers: number times 1000 to the power unit, kept with number
/// from 1 up to 1000 (or zero). The state is public so LitJson can store it.
/// </summary>
[Serializable]
public class BigNumber
{
    private const double STEP = 1000d;
    private static readonly string[] UnitNames = { "", "K", "M", "B", "T", "aa", "ab", "ac", "ad", "ae", "af", "ag", "ah", "ai", "aj" };

    public double number;
    public int unit;

    public BigNumber()
    {
    }

    /// <summary>
    /// How many steps of 1000 the amount has reached, e.g. 2 for millions.
    /// </summary>
    public int per
    {
        get { return unit; }
    }

    public BigNumber SetNumber(double num, int unit = 0)
    {
        this.number = num;
        this.unit = unit;
        Normalize();
        return this;
    }

    public void set(BigNumber other)
    {
        number = other.number;
        unit = other.unit;
    }

    public void Add(BigNumber other)
    {
        Combine(other, 1);
    }

    /// <summary>
    /// Never goes below zero.
    /// </summary>
    public void Minus(BigNumber other)
    {
        Combine(other, -1);
        if (number < 0)
        {
            number = 0;
            unit = 0;
        }
    }

    /// <summary>
    /// Strictly bigger: an equal amount gives false.
    /// </summary>
    public bool isBiggerThan(BigNumber other)
    {
        int top = Math.Max(unit, other.unit);
        return number * Math.Pow(STEP, unit - top) > other.number * Math.Pow(STEP, other.unit - top);
    }

    /// <summary>
    /// The number cut to the given decimals, with the unit letter when withUnit, e.g. "10B".
    /// </summary>
    public string ToIntegerString(int digits, bool withUnit)
    {
        double factor = Math.Pow(10, digits);
        string text = (Math.Floor(number * factor) / factor).ToString(digits == 0 ? "0" : "0." + new string('#', digits), CultureInfo.InvariantCulture);
        return withUnit ? text + UnitName() : text;
    }

    public string ToAngelString(int digits, bool withUnit)
    {
        return ToIntegerString(digits, withUnit);
    }

    public string ToStringNumberTotal()
    {
        return ToIntegerString(3, true);
    }

    private string UnitName()
    {
        return unit < UnitNames.Length ? UnitNames[unit] : "e" + (unit * 3);
    }

    private void Combine(BigNumber other, int sign)
    {
        int top = Math.Max(unit, other.unit);
        number = number * Math.Pow(STEP, unit - top) + sign * other.number * Math.Pow(STEP, other.unit - top);
        unit = top;
        Normalize();
    }

    private void Normalize()
    {
        if (number == 0)
        {
            unit = 0;
            return;
        }
        while (Math.Abs(number) >= STEP)
        {
            number /= STEP;
            unit++;
        }
        while (Math.Abs(number) < 1 && unit > 0)
        {
            number *= STEP;
            unit--;
        }
    }
}
