/*
 * Two-value enum that names 0 as Disable and 1 as Enable.
 */
namespace LanvoLor.Base
{
    public enum EnumEnableDisable
    {
        Enum_Disable = 0,
        Enum_Enable = 1,
    }
}
