/*
 * Checks names for, or strips from them, any character in InvalidCharacters, which each call
 * builds into a fresh regex character class.
 */
using System;
using System.Text.RegularExpressions;

namespace C3d_InfoworksIcm_CoreC3d.C3D
{
    public class Naming
    {
        /// <summary>
        /// Inside the character class, the backslash pairs match one literal backslash and an
        /// escaped colon.
        /// </summary>
        static string InvalidCharacters =@"<>/\\\:;=|,*?'";
        public static bool DoesNameContainInvalidCivil3DCharacter(string nm)
        {
            Regex regex = new Regex("[" + InvalidCharacters + "]"); 
            return regex.IsMatch(nm);
        }
        public static string ReplaceInvalidCharactersInName(string nm)
        {
            Regex regex = new Regex("[" + InvalidCharacters + "]");
            return regex.Replace(nm, "");
        }
    }
}
