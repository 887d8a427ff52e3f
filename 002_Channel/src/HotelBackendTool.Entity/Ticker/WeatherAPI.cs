/*
 * Defines an enum of three members, implicitly numbered 0, 1 and 2 in declaration order.
 */
namespace HotelBackendTool.Entity.Ticker
{
    public enum WeatherAPI
    {
        Weather_Underground_API,
        Weather_Bug_API,
        AccuWeather_API
    }
}
