/*
 * The program's application settings, read from the program's .config file: the database type
 * and file (relative to the program's folder), and the logo file shown on reports (empty: none).
 */
using System.Configuration;

namespace SolteRia.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        [ApplicationScopedSetting]
        [DefaultSettingValue("Access")]
        public string DataBase_Type
        {
            get { return (string)this["DataBase_Type"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("QSB.db")]
        public string DataBase_Location
        {
            get { return (string)this["DataBase_Location"]; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string Report_logo
        {
            get { return (string)this["Report_logo"]; }
        }
    }
}
