using System;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Provides special character handling functions for use in various character-sensitive text operations
    /// </summary>
    public class SpecialCharacterHandling
    {                        
        /// <summary>
        /// The standard set of invalid preformatted filename characters for use cases where a filepath will be used
        /// </summary> 
        private const string  standardInvalidCharacters = @"\/:*?""<>|";

        /// <summary>
        /// The standard replacement character to use in case none is specified during character replacement  
        /// </summary>
        private const string  standardReplacementCharacter = "";

        /// <summary>
        /// Removes all forbidden characters in a given string that would break a filename
        /// Typically this is used in the case conversion of a a given filepath to a filename maintaining some human readability
        /// </summary>
        /// <param name="sourceString">The source string to be modified</param>
        /// <returns>A string with special character removed</returns>
        public static string RemoveAllSpecialCharactersInString(string sourceString)
        {
            return RemoveAllSpecialCharactersInString(sourceString, standardReplacementCharacter);
        }
    
        /// <summary>
        /// Removes all forbidden characters in a given string that would break a filename and replaces them with specific character(s)
        /// </summary>
        /// <param name="sourceString">The source string to be modified</param>
        /// <remarks>Useful when replacing filesystem paths with SQL like qualifiers, wherein characters like :, \ prevent a true path match</remarks>
        /// <param name="replacementCharacter">Character(s) to replace special characters with; must not itself be a forbidden character</param>
        /// <returns>A string with special characters replaced</returns>
        public static string RemoveAllSpecialCharactersInString(string sourceString, string replacementCharacter)
        {
            //Reject replacement characters that are themselves forbidden
            if (SpecialCharacterHandling.IsReplacementCharacterInInvalidList(replacementCharacter))
            {
                // The check runs before any replacement, so an invalid replacement throws without
                // producing partial output.
                throw new Exception(string.Format("Invalid replacement character used in special character removal {0}", replacementCharacter));
            }

            // A multi-character replacement changes the length of the result: "a:b" with "--"
            // gives "a--b".
            return RemoveCharacters(sourceString, standardInvalidCharacters, replacementCharacter);
        }

        /// <summary>
        /// Removes all characters specified in a given string and replaces them with an empty string ("")
        /// </summary>
        /// <param name="sourceString">The source string to be modified</param>
        /// <remarks>Useful when replacing filesystem paths with SQL like qualifiers, wherein characters like :, \ prevent a true path match</remarks>
        /// <param name="charactersToRemove">Characters to be removed</param>
        /// <returns>A string that has had specified characters removed</returns>
        public static string RemoveCharacters(string sourceString, string charactersToRemove)
        {
            return RemoveCharacters(sourceString, charactersToRemove, standardReplacementCharacter);
        }

        /// <summary>
        /// Removes all characters specified in a given string and replaces them with a specific character(s) 
        /// </summary>
        /// <param name="sourceString">The source string to be modified</param>
        /// <param name="charactersToRemove">Characters to be removed</param>
        /// <param name="replacementCharacter">Character(s) to replace specified special characters with</param>
        /// <remarks>Useful when replacing filesystem paths with SQL like qualifiers, wherein characters like :, \ prevent a true path match</remarks>
        /// <returns>A string that has had specified characters removed</returns>
        public static string RemoveCharacters(string sourceString, string charactersToRemove, string replacementCharacter)
        {
            // If sourceString is null and charactersToRemove is empty, null is returned. If
            // charactersToRemove has any characters, the first Replace call on null throws.
            var updatedSourceString = sourceString;

            // Replacements run one character at a time in order, so text inserted by an earlier
            // replacement is scanned again by later ones. With charactersToRemove "ab" and
            // replacement "bb", "a" becomes "bb" and then "bbbb".
            foreach(char character in charactersToRemove)
            {
                // Each character is converted to a one-character string so it goes through the
                // string overload of Replace, which accepts a multi-character replacement.
                var specialCharacter = character.ToString(); ;

                //Remove each special character 
                updatedSourceString = updatedSourceString.Replace(specialCharacter, replacementCharacter);
            }

            return updatedSourceString;
        }
        
        /// <summary>
        /// Checks the passed in replacement character to verify it doesn't match any of the standard invalid special characters
        /// </summary>
        /// <param name="replacementCharacterToCheck">Replacement character specified</param>
        /// <returns>True if the character is part of the invalid list of characters, false otherwise</returns>
        public static bool IsReplacementCharacterInInvalidList(string replacementCharacterToCheck)
        {
            foreach (char currentChar in standardInvalidCharacters)
            {
                // The whole replacement is compared against each single forbidden character, so
                // only a replacement that is exactly one forbidden character is rejected. A longer
                // replacement such as "a:" passes this check.
                if (currentChar.ToString().Equals(replacementCharacterToCheck))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
