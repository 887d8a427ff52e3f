/*
 * Places a menu logo at the left or the right, or shows none.
 */
namespace HotelBackendTool.Entity.Channel
{
    public enum EMenuLogoPosition
    {
        Left, Right, None,
    };
}
