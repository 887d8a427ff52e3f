/*
 * Names the app a menu opens: none, program guide or MyChannel.
 */
namespace HotelBackendTool.Entity.Channel
{
    public enum EMenuLaunchApp
    {
        None,
        Program_Guide,
        MyChannel
    };
}
