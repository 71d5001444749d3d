/*
 * Holds fixed application name, version and schema strings, plus helpers that derive the major
 * version number and parse numbers with "." as decimal separator regardless of culture.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
    [ComVisible(false)]
    public abstract class VersionInfo
    {
        public const string AppVersion = "9.4.2803";
        public const string Application = "Dalmevel Client";
        public const string Api = "Dalmevel Automation Subsystem";
        public const string PrinterFolderAndRegistryName = "ZenvoVel";
        public const string ZetafaxApp = "Zetafax";

        public const string Copyright = "Copyright © PRIBEVEL Ltd, London";
        public const string CompanyName = "Pribevel";
        public const string CompanyInfo = "Pribevel Ltd www.pribevel.com";
        public const string SchemaVersion = "1.07";

        public const string ScannedDocName = "Scanned Document";

        /// <summary>
        /// Takes the text before the first ".": for "9.4.2803" IndexOf gives 1, Remove(1, 7) leaves
        /// "9", and the result is 9. Relies on AppVersion containing a ".".
        /// </summary>
        public static int AppVersionInt {
            get {
                int indexOfFullStop = AppVersion.IndexOf(".",0);
                string majorVersionText = AppVersion.Remove(indexOfFullStop, AppVersion.Length-indexOfFullStop);

                return int.Parse(majorVersionText);
            }

        }

        /// <summary>
        /// The explicit format provider overrides the current culture, so "2.5" gives 2.5 even
        /// after Translator switches the application to a comma-decimal culture.
        /// </summary>
        public static double ToDoubleUK(string value)
        {
            var ukNumberFormat = new NumberFormatInfo();
            ukNumberFormat.NumberDecimalSeparator = ".";
            ukNumberFormat.NumberGroupSeparator = "";
            return Convert.ToDouble(value, ukNumberFormat);
        }
    }
}
