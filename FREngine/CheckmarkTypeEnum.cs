/*
 * Lists three checkmark shapes, square, empty and custom, numbered 0 to 2.
 */
namespace FREngine
{
    public enum CheckmarkTypeEnum
    {
        CMT_Square = 0,
        CMT_Empty = 1,
        CMT_Custom = 2
    }
}
