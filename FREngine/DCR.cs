/*
 * Holds one integer constant, DCR_Invert, equal to 1.
 */
namespace FREngine
{
    public abstract class DCR
    {
        // Fields
        public const int DCR_Invert = 1;

    }

}
