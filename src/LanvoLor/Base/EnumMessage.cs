/*
 * Windows message codes, plus the SC_RESTORE value used with WM_SYSCOMMAND, as named constants.
 */
namespace LanvoLor.Base
{
    public enum EnumMessage
    {
        Enum_WM_COPYDATA = 0x004A,
        Enum_WM_SYSCOMMAND = 0x0112,
        Enum_SC_RESTORE = 0xF120,
        Enum_WM_INPUTLANGCHANGE = 0x0051,
    }
}
