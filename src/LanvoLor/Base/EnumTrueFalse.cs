/*
 * Two-value enum that names 0 as False and 1 as True.
 */
namespace LanvoLor.Base
{
    public enum EnumTrueFalse
    {
        Enum_False = 0,
        Enum_True = 1,
    }
}
