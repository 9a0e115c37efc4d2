/*
 * Restriction kinds; SharedParameterValueRestriction casts the native block's first int to this
 * enum.
 */
namespace pelriVio.CommDll {

public enum CadValueRestriction : int
{
    NoRestriction = 0,
    RangeDestriction = 1,
    PatternRestriction = 2,
    EnumerationRestriction = 3,
} // enum CadValueRestriction

} // namespace pelriVio.CommDll
