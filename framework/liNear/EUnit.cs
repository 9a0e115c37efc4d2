namespace liNear.Common.Enums
{
    /// <summary>The unit of a native attribute's value.</summary>
    public enum EUnit
    {
        None = 0,
        Millimeter = 1,
        Meter = 2,
        SquareMeter = 3,
        CubicMeter = 4,
        Pascal = 5,
        Kilowatt = 6,
        CubicMeterPerHour = 7,
        LiterPerSecond = 8,
        MeterPerSecond = 9,
        DegreeCelsius = 10,
    }
}
