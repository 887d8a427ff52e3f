/*
 * Lists control kinds numbered from DROPDOWN at 0 through POPUP at 6.
 */
namespace HotelBackendTool.Entity
{
    public enum ControlType
    {
        DROPDOWN,
        NUMERICUPDOWN,
        LABEL,
        LISTVIEW,
        RADIOBUTTON,
        TEXTBOX,
        POPUP
    }
}
