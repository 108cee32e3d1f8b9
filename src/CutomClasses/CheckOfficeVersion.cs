/*
 * Detects installed Office applications through the registry and COM class registration. One
 * method reports whether any Outlook automation class can be resolved; the other returns the
 * number at the end of Word's current-version ProgID. Both open keys read-only, close them on
 * every path, and swallow errors, falling back to false or 9.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SolteRia.CutomClasses
{
    class CheckOfficeVersion
    {
        /// <summary>
        /// check if any version of outlook is installed
        /// </summary>
        /// <returns></returns>
        public bool IsOutlookInstalled()
        {
            // The version-independent ProgID is tried first; the registry scan runs only if it is
            // not registered.
            Type appType = Type.GetTypeFromProgID("Outlook.Application");
            if (appType == null)
            {
                RegistryKey officeRegistry = null;
                try
                {
                    officeRegistry = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false);
                    if (officeRegistry != null)
                    {
                        double Version = 0;
                        double regVersion = 0;
                        string[] regKeys = officeRegistry.GetSubKeyNames();
                        // Each subkey name is parsed as an en-US number and the largest is kept;
                        // names that are not numbers throw, stay 0 and are skipped. For example,
                        // '14.0', '16.0' and 'Common' give 16.
                        foreach (string subKeyName in regKeys)
                        {
                            regVersion = 0;
                            try
                            {
                                regVersion = Convert.ToDouble(subKeyName, CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
                            }
                            catch { }

                            if (regVersion > Version)
                                Version = regVersion;
                        }
                        officeRegistry.Close();
                        if (Version != 0)
                        {
                            // Version.ToString uses the current culture, so a comma separator is
                            // turned back into a dot; 16 gives 'Outlook.Application.16'.
                            appType = Type.GetTypeFromProgID("Outlook.Application." + Version.ToString().Replace(",", "."));
                        }
                    }
                }
                catch
                {
                    if (officeRegistry != null)
                        officeRegistry.Close();

                }
            }

            // True when either lookup resolved a type.
            return appType != null;
        }

        /// <summary>
        /// function to get the corresponding number of office (often not the same as actual version) 
        /// </summary>
        /// <returns>version id from HKEY to call a specific office in classes root.</returns>
        public int GetOfficeVersion()
        {
            RegistryKey officeClassesRegistry = null;

            try
            {
                officeClassesRegistry = Registry.ClassesRoot.OpenSubKey("Word.Application\\CurVer", false);
                if (officeClassesRegistry != null)
                {
                    // The default value of CurVer names Word's current ProgID; if that value is
                    // missing the text becomes 'Word.Application.9'.
                    string versiontxt = officeClassesRegistry.GetValue("", "Word.Application.9").ToString();
                    officeClassesRegistry.Close();
                    // Keeps the part after the last dot, so 'Word.Application.16' gives 16. A
                    // missing key, text without a dot or a non-numeric suffix all end at the
                    // fallback of 9.
                    int pos = versiontxt.LastIndexOf(".");
                    if (pos >= 0)
                    {
                        versiontxt = versiontxt.Remove(0, pos + 1);
                        return Convert.ToInt32(versiontxt);
                    }
                }
            }
            catch
            {
                if (officeClassesRegistry != null)
                    officeClassesRegistry.Close();

            }
            return 9;
        }

    }
}
