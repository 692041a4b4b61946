/*
 * Five weather kinds in declaration order; dust is the zero default.
 */
namespace Daldetia.Classes.Enums
{
    public enum WeatherTypes
    {
        dust,
        rain,
        leafs,
        snow,
        cinder
    }
}
