/*
 * Four dictionary kinds, system, user, regular expression and external, numbered 0 to 3.
 */
namespace FREngine
{
    public enum DictionaryTypeEnum
    {
        DT_SystemDictionary = 0,
        DT_UserDictionary = 1,
        DT_RegularExpression = 2,
        DT_ExternalDictionary = 3
    }
}
