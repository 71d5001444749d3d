/*
 * Loads a localised string resource library and applies its strings to Windows Forms and SmartUI
 * control trees. InitTranslator runs once per successful load: it fills the culture-to-file table
 * and picks cultureName and resourceBaseName from a registry language value or the current
 * culture. It then calls LoadLanguageDLL, falling back to LoadFromInstallDirectory. All state
 * lives in static fields shared by every caller. Translate and GetTranslatedString initialise
 * lazily, then look strings up through GetResourceString, which falls back to English. TranslateOA
 * only changes which directory value is read if it runs before the first successful load.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Xceed.SmartUI.Controls.ExplorerTaskPane;
using Xceed.SmartUI.Controls.MenuBar;
using Xceed.SmartUI.Controls.OutlookShortcutBar;
using Xceed.SmartUI.Controls.ToolBar;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;


namespace Dalmevel.Core
{
    /// <summary>
    /// Only static members are declared and the class is abstract, so it serves as a process-wide
    /// holder rather than an object to create.
    /// </summary>
    [ComVisible(false)]
    public abstract class Translator
    {
        /// <summary>
        /// Maps culture names to library file names; each key must also match the suffix of the
        /// resource base name embedded in that library.
        /// </summary>
        private static Hashtable languageTable;
        /// <summary>
        /// Formatted with two names to give the same registry key path that InitTranslator opens
        /// directly.
        /// </summary>
        private static string regFormatString = "SOFTWARE\\{0}\\{1}";
        /// <summary>
        /// Set only by a successful load, so a failed attempt is retried on the next call.
        /// </summary>
        private static bool initialised = false;
        private static Assembly asm;
        /// <summary>
        /// Primary manager for the chosen language; created only by LoadLanguageDLL.
        /// </summary>
        private static ResourceManager resMan = null;
        /// <summary>
        /// English fallback; stays null when the primary language is English itself.
        /// </summary>
        private static ResourceManager resManBackup = null;
        private static string cultureName = "it";
        private static CultureInfo ci;
		/// <summary>
		/// Must be set before LoadLanguageDLL runs, because the primary ResourceManager is built
		/// from it.
		/// </summary>
		private static string resourceBaseName = "Dalmevel.Language.ZdLanguage.en-US";
		/// <summary>
		/// Chooses which install-directory registry value LoadFromInstallDirectory reads.
		/// </summary>
		private static bool isOutlookAddinTranslator = false;

        #region Public methods and properties

        /// <summary>
        /// Returns true when a language library was loaded. Exceptions of the listed expected kinds
        /// are logged and give false, and any other exception propagates to the caller.
        /// </summary>
        public static bool InitTranslator()
        {
            // check to see if we have already initialised the translator object so we don't loop round
            // infinitely
            if (initialised) return true;

            bool UseCurrentCulture = false;
            // Rebuilt on every attempt, so a retry after a failed load doesn't fail on duplicate
            // keys in Hashtable.Add.
            languageTable = new Hashtable();
            languageTable.Add("en-US", "ZdLanguage.en-US.dll");
            languageTable.Add("it", "ZdLanguage.it.dll");
            languageTable.Add("es", "ZdLanguage.es.dll");
            languageTable.Add("de", "ZdLanguage.de.dll");
            languageTable.Add("fr", "ZdLanguage.fr.dll");
            languageTable.Add("pl", "ZdLanguage.pl.dll");
            languageTable.Add("nl-NL", "ZdLanguage.nl-NL.dll");
            languageTable.Add("da", "ZdLanguage.da.dll");

            string resourceName;
            // English is the default unless the registry value or the current culture selects
            // another listed language.
            string resourceLocation = (string)languageTable["en-US"];
            cultureName = "en-US";
            try
            {
                // Opened read-only; the result is null when the key is absent, handled in the else
                // branch.
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Pribevel\ZenvoVel");

                if (rk != null)
                {
                    bool LanguageExists = false;

                    // Scans the value names instead of reading "Language" directly, so a missing
                    // value (logged below) is told apart from one that is present but empty.
                    foreach (string valueName in rk.GetValueNames())
                    {
                        if (valueName != null && valueName == "Language")
                        {
                            LanguageExists = true;
                            resourceName = (string)rk.GetValue(valueName);
                            if (resourceName == null || resourceName.Length == 0)
                            {
                                // An empty value defers to the thread's current culture below
                                // without logging an error.
                                UseCurrentCulture = true;
                            }
                            else
                            {
                                //Select the resource file to use according to the
                                //file number stored in the registry
                                switch (resourceName)
                                {
                                    case "1040":
                                        //Italian
                                        cultureName = "it";
                                        Application.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(1040);
                                        break;
                                    case "1030":
                                        //Danish
                                        cultureName = "da";
                                        Application.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("da-DK");
                                        break;
                                    case "1043":
                                        //Dutch
                                        cultureName = "nl-NL";
                                        Application.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(1043);
                                        break;
                                    case "1034":
                                        //Spanish
                                        cultureName = "es";
                                        Application.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(1034);
                                        break;
                                    case "1031":
                                        //German
                                        cultureName = "de";
                                        Application.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(1031);
                                        break;
                                    case "1036":
                                        //French
                                        cultureName = "fr";
                                        Application.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(1036);
                                        break;
                                    case "1045":
                                        //Polish
                                        cultureName = "pl";
                                        Application.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(1045);
                                        break;
                                    default:
                                        //English
                                        cultureName = "en-US";
                                        // Re-assigns only when the current culture name is exactly
                                        // "en-US"; any other culture is left as it is while
                                        // English strings are loaded.
                                        if (Application.CurrentCulture.ToString() == cultureName)
                                        {
                                            Application.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(1033);
                                        }
                                        break;
                                }
                                // Every case above sets a key that is in the table, so this guard
                                // only acts if the switch and the table disagree.
                                if (!languageTable.ContainsKey(cultureName))
                                {
                                    cultureName = "en-US";
                                }

                                resourceLocation = (string)languageTable[cultureName];
                                // Built from the table key, so the key must match the name used
                                // inside the library, e.g. "Dalmevel.Language.ZdLanguage.de".
                                resourceBaseName = "Dalmevel.Language.ZdLanguage." + cultureName;
                            }
                        }
                    }
                    if(LanguageExists == false)
                    {
                        Logger.Log(LogLevels.logERROR,"The registry value 'Software\\Pribevel\\ZenvoVel\\Language' doesn't exist");
                        UseCurrentCulture = true;
                    }
                }
                else
                {
                    Logger.Log(LogLevels.logERROR,
                               "The registry key 'Software\\Pribevel\\ZenvoVel' doesn't exist");
                    UseCurrentCulture = true;
                }

                // Only exact names match: a current culture of "it" selects the Italian library,
                // while "de-DE" is not a key, so English stays selected.
                if (UseCurrentCulture)
                {
                    ci = System.Globalization.CultureInfo.CurrentCulture;
                    if (languageTable.ContainsKey(ci.Name))
                    {
                        resourceLocation = (string)languageTable[ci.Name];
                        resourceBaseName = string.Format("Dalmevel.Language.ZdLanguage.{0}", ci.Name);
                        cultureName = ci.Name;
                    }
                }

                // An empty location makes the file name relative to the current working directory.
                initialised = LoadLanguageDLL(resourceLocation, string.Empty);
                if (!initialised)
                {
                    Logger.Log(LogLevels.logWARNING, "Translator.InitTranslator() Unable to open " + resourceLocation + " Trying installpath");
                    // Second attempt using the install directory recorded in the registry.
                    initialised = LoadFromInstallDirectory(resourceLocation);
                }
            }
            catch (Exception ex)
            {
                // The flag is cleared even if a load had already succeeded before the exception.
                Logger.Log(LogLevels.logERROR, ex, "An error occurred in Translator.InitTranslator()");
                initialised = false;
                // some exceptions are to be expected and show we have an invalid file
                if (!(ex is System.Security.SecurityException ||
                      ex is ArgumentException ||
                      ex is IOException ||
                      ex is UnauthorizedAccessException ||
                      ex is FormatException))
                {
                    throw;
                }
            }

            return initialised;
        }

        /// <summary>
        /// Returns the table key of the selected language, e.g. "nl-NL"; before InitTranslator runs
        /// it returns the field's initial "it".
        /// </summary>
        public static string CultureInfo
        {
            get { return cultureName; }
        }

        /// <summary>
        /// Tries the primary manager first, then the English backup when the entry is missing or
        /// empty, and returns an empty string rather than null when neither has it. It needs resMan
        /// to exist, i.e. a successful load. Example: if the Polish library lacks
        /// "mainform.okbutton", the English text is returned.
        /// </summary>
        public static string GetResourceString(string name)
        {
            string resource = resMan.GetString(name);
            if (resource == null || resource.Length == 0)
                // Message entry not found so try English one
                if (resManBackup != null)
                    resource = resManBackup.GetString(name);

            if (resource != null && resource.Length > 0)
                return resource;

            return string.Empty;
        }

		/// <summary>
		/// Sets add-in mode so a load from the install directory reads the add-in's directory
		/// value; nothing here clears the flag again.
		/// </summary>
		public static void TranslateOA(Control control)
		{
			Logger.Log(LogLevels.logINFO, "TranslateOA called");
			isOutlookAddinTranslator = true;
			Translate(control);
		}

        /// <summary>
        /// When initialisation fails nothing is translated and the controls keep their existing
        /// text.
        /// </summary>
        public static void Translate(Control control)
        {
            if (!initialised)
                InitTranslator();
            if (initialised)
                Translate(control, string.Empty);
        }

        /// <summary>
        /// Walks child controls depth first, building dotted ids from control names. A child
        /// "okButton" of form "MainForm" gives "mainform.okbutton". A child "nameLabel" of panel
        /// "panel1" uses the panel's lowercase id as prefix and gives "mainform.panel1.namelabel".
        /// Text boxes are skipped because their Text is their content.
        /// </summary>
        static void Translate(Control control, string controlFullName)
        {
            string resourceID;
            foreach (Control childControl in control.Controls)
            {
                if (childControl.GetType() == typeof(TextBox)) continue;

                resourceID = "";
                if (controlFullName.Length > 0)
                {
                    resourceID = string.Format("{0}.{1}", controlFullName, childControl.Name);
                }
                else
                {
                    resourceID = string.Format("{0}.{1}",control.Name,childControl.Name);
                }
                try
                {
                    // Resource keys are matched in lowercase, so mixed-case control names still
                    // find their entries.
                    resourceID = resourceID.ToLower();
                    string translatedString = GetResourceString(resourceID);
                    // An empty result leaves the control's current text unchanged.
                    if (translatedString.Length > 0)
                    {
                        childControl.Text = translatedString;
                    }

                    Type controlType = childControl.GetType();
                    // Exact type comparisons: subclasses of these containers are not descended
                    // into.
                    if (controlType == typeof(Panel) ||
                        controlType == typeof(TabControl) ||
                        controlType == typeof(CheckBox) ||
                        controlType == typeof (GroupBox) ||
                        controlType == typeof (TabPage))
                    {
                        Translate(childControl, resourceID);
                    }
                    else if (controlType == typeof(SmartToolBar) ||
                             controlType == typeof(SmartExplorerTaskPane) ||
                             controlType == typeof(SmartMenuBar) ||
                             controlType == typeof(LabelTool) ||
                             controlType == typeof(SmartOutlookShortcutBar) ||
                             controlType == typeof(Xceed.SmartUI.Controls.OutlookShortcutBar.Shortcut))
                    {
                            // SmartUI controls hold their children as keyed items rather than
                            // named controls, so a separate overload walks them.
                            Translate((Xceed.SmartUI.SmartControl) childControl, resourceID);
                    }
                }
                catch (Exception ex)
                {
                    // An expected exception abandons only this child; the loop continues with its
                    // siblings.
                    Logger.Log(LogLevels.logERROR, ex, "An error occurred in Translator.Translate()");
                    // some exceptions are to be expected and show we have an invalid file
                    if (!(ex is ArgumentException ||
                          ex is InvalidOperationException ||
                          ex is MissingManifestResourceException))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Walks a SmartUI control's top-level items, using each item's Key as the name segment.
        /// Items with an empty Key are skipped along with their sub-items. When parentName is empty
        /// the id stays an empty string.
        /// </summary>
        static void Translate(Xceed.SmartUI.SmartControl control,string parentName)
        {
            string resourceID;
            foreach (Xceed.SmartUI.SmartItem childItem in control.Items)
            {
                if (childItem.Key.Length != 0)
                {
                    resourceID = "";
                    if (parentName.Length > 0)
                        resourceID = string.Format("{0}.{1}",parentName, childItem.Key);

                    try
                    {
                        resourceID = resourceID.ToLower();
                        string translatedString = GetResourceString(resourceID);
                        if (translatedString.Length > 0)
                        {
                            childItem.Text = translatedString;
                        }

                        Type itemType = childItem.GetType();
                        // Only items of these types are descended into for nested items.
                        if (itemType == typeof(MenuTool) ||
                            itemType == typeof(MixedTool) ||
                            itemType == typeof(MainMenuItem) ||
                            itemType == typeof(Xceed.SmartUI.Controls.ExplorerTaskPane.Group)||
                            itemType == typeof(Xceed.SmartUI.Controls.OutlookShortcutBar.Group))
                        {
                            Translate(childItem, resourceID);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogLevels.logERROR, ex, "An error occurred in Translator.Translate()");
                        // some exceptions are to be expected and show we have an invalid file
                        if (!(ex is ArgumentException ||
                              ex is InvalidOperationException ||
                              ex is MissingManifestResourceException))
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks nested items and recurses only into PopupMenuItem, so deeper submenus extend the
        /// same chain, e.g. "mainform.menubar1.file.open".
        /// </summary>
        static void Translate(Xceed.SmartUI.SmartItem item,string parentName)
        {
            string resourceID;
            foreach (Xceed.SmartUI.SmartItem childItem in item.Items)
            {
                if (childItem.Key.Length != 0)
                {
                    resourceID = "";
                    if (parentName.Length > 0)
                        resourceID = string.Format("{0}.{1}", parentName, childItem.Key);
                    try
                    {
                        resourceID = resourceID.ToLower();
                        string translatedString = GetResourceString(resourceID);
                        if (translatedString.Length > 0)
                            childItem.Text = translatedString;
                        Type itemType = childItem.GetType();
                        if (itemType == typeof (PopupMenuItem))
                        {
                            Translate(childItem, resourceID);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogLevels.logERROR, ex, "An error occurred in Translator.Translate()");

                        // some exceptions are to be expected and show we have an invalid file
                        if (!(ex is ArgumentException ||
                              ex is InvalidOperationException ||
                              ex is MissingManifestResourceException))
                        {
                            throw;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The key is lowercased, so "MainForm.Title" and "mainform.title" find the same entry.
        /// Returns "" when initialisation fails or nothing is found. A null key raises
        /// NullReferenceException, which is logged and treated as not found. Unexpected exceptions
        /// are wrapped in ApplicationException.
        /// </summary>
        public static string GetTranslatedString(string key)
        {
            if (!initialised)
            {
                if (!InitTranslator())
                    return "";
            }

            string res = "";
            try
            {
                key = key.ToLower();
                res = GetResourceString(key);
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.logERROR,ex,string.Format("Translator.GetTranslatedString(): Problem finding the translated string: {0}",key));
                // some exceptions are to be expected and show we have an invalid file
                if (!(ex is ArgumentException ||
                      ex is NullReferenceException ||
                      ex is MissingManifestResourceException))
                {
                    throw new ApplicationException("Translator.GetTranslatedString()",ex);
                }
            }

            if ((res == null) || (res.Length == 0))
            {
                return "";
            }

            return (res);
        }

        #endregion

        #region Private methods

        
		// load dll's from install directory
		private static bool LoadFromInstallDirectory(string resourceName) 
		{
            // Reads "OutlookAddinInstallDir" in add-in mode and "InstallDir" otherwise, defaulting
            // to the current directory when the value is missing. The directory text is joined to
            // the file name with no separator added.
            RegistryKey rk;
            // The using block disposes the registry key on every return path.
            using (rk = Registry.LocalMachine.OpenSubKey(string.Format(null,regFormatString, "Pribevel", "ZenvoVel")))
            {
                if (rk != null)
                {
                    string InstallDirRegValue;
                    if (isOutlookAddinTranslator == true)
                    {
                        InstallDirRegValue = (string)rk.GetValue("OutlookAddinInstallDir", Directory.GetCurrentDirectory());
                    }
                    else
                    {
                        InstallDirRegValue = (string)rk.GetValue("InstallDir", Directory.GetCurrentDirectory());
                    }
                    return LoadLanguageDLL(resourceName, InstallDirRegValue);
                }
                else
                {
                    Logger.Log(LogLevels.logINFO, "Translator.LoadFromInstallDirectory() Unable to read install directory from registry key");
                    return false; ;
                }
            }
		}

        /// <summary>
        /// Loads the library from location plus file name and builds the primary manager from
        /// resourceBaseName. For any other language it also loads the English library from the same
        /// location as a backup. It returns false only when the primary file is missing. A missing
        /// English file makes Assembly.LoadFrom throw FileNotFoundException, an IOException, which
        /// InitTranslator logs and turns into false.
        /// </summary>
        private static bool LoadLanguageDLL(string resourceName, string resourceLocation)
        {
            Logger.Log(LogLevels.logINFO, "LoadLanguageDLL resource location: " + resourceLocation);

            // check that the file exists first
            if (File.Exists(resourceLocation + resourceName))
            {
                asm = Assembly.LoadFrom(resourceLocation + resourceName);
                resMan = new ResourceManager(resourceBaseName, asm);
                // set the backup file as the english file
                if (resourceName != (string) languageTable["en-US"])
                {
                    resManBackup = new ResourceManager("Dalmevel.Language.ZdLanguage.en-US",
                                                       Assembly.LoadFrom(resourceLocation +
                                                                         (string) languageTable["en-US"]));
                }
                return true;
            }
            else
            {
                Logger.Log(LogLevels.logINFO,
                           "Translator.LoadLanguageDLL() File doesn't exist: " + resourceLocation + resourceName);
                return false;
            }
        }
        #endregion
    }
}
