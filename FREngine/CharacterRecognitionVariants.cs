/*
 * Coclass interface: new CharacterRecognitionVariants() creates a
 * CharacterRecognitionVariantsClass; the Guid identifies the interface to COM.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000106B-0000-1056-976E-008048D53AE3"), CoClass(typeof(CharacterRecognitionVariantsClass))]
    public interface CharacterRecognitionVariants : ICharacterRecognitionVariants {
    }
}
