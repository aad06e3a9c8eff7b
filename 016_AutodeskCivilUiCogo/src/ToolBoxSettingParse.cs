/*
 * Reads named setting values from an XML settings file whose path is stored in the registry, and
 * applies the capitalization stored next to each value. The path is looked up first under the host
 * product's user registry root and then under a fixed current-user path. The loaded document is
 * cached in m_xmlDoc, and GetSettingValue reaches it through GetXmlDoc. Missing settings and any
 * lookup error give an empty string.
 */
using System;
using System.Xml;
using Microsoft.Win32;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.UiCogo
{
    /// <summary>
    /// Class to read ToolBox settings.
    /// </summary>
    internal class ToolBoxSettingParse
    {
        private const string regPathSettings = @"\LandXML Reporting\8\Settings\";
        private const string regPathAutodeskSettings = @"HKEY_CURRENT_USER\Software\Autodesk\LandXML Reporting\8\Settings\";
        private const string regKeySettingsFile = "SettingsFile";

        private const string NAME = "name";
        private const string CAPITALIZATION = "capitalization";
        private const string CAPITALIZATION_LOWERCASE = "Lowercase";
        private const string CAPITALIZATION_UPPERCASE = "Uppercase";
        private const string CAPITALIZATION_SENTENCECASE = "Sentence Case";
        private const string CAPITALIZATION_TITLECASE = "Title Case";

        /// <summary>
        /// Null until the first successful call to GetXmlDoc; once assigned it is kept for the life
        /// of the instance.
        /// </summary>
        private XmlDocument m_xmlDoc;
        
        public XmlDocument GetXmlDoc()
        {
            if (m_xmlDoc == null)
            {
                string regPath = HostApplicationServices.Current.UserRegistryProductRootKey + regPathSettings;
                RegistryKey regKey = Registry.CurrentUser.OpenSubKey(regPath);
                object settingsFileValue = null;

                if (regKey != null)
                {
                    settingsFileValue = regKey.GetValue(regKeySettingsFile);
                }

                if (settingsFileValue == null)
                {
                    // The default string.Empty is returned when the value is missing but the key
                    // exists, and an empty path then fails to load inside the try.
                    settingsFileValue = Registry.GetValue(regPathAutodeskSettings, regKeySettingsFile, string.Empty);
                }

                if (settingsFileValue != null)
                {
                    string settingsFilePath = settingsFileValue.ToString();
                    try
                    {
                        // Assigned before Load, so a failed load leaves an empty document cached
                        // and later calls do not retry.
                        m_xmlDoc = new XmlDocument();
                        // With no resolver, external resources such as DTDs referenced by the file
                        // are not fetched.
                        m_xmlDoc.XmlResolver = null;
                        m_xmlDoc.Load(settingsFilePath);
                    }
                    catch { }
                }
            }
            return m_xmlDoc;
        }

        public string GetSettingValue(string categoryName, string settingName)
        {
            if (GetXmlDoc() == null)
            {
                return string.Empty;
            }
            if (categoryName == null || categoryName == string.Empty || settingName == null || settingName == string.Empty)
            {
                return string.Empty;
            }
            string settingValue = string.Empty;
            string settingCapitalization = string.Empty;
            try
            {
                // Selects the Setting with the given name inside the SettingCategory with the
                // given name; a name containing a single quote makes an invalid expression, which
                // the catch turns into an empty result.
                string xPath = "//SettingCategory[@name='" + categoryName + "']/Setting[@name='" + settingName + "']";
                XmlNode xnodeSetting = GetXmlDoc().SelectSingleNode(xPath);
                // When no setting matched, xnodeSetting is null and this call throws, so the catch
                // below returns an empty value.
                XmlNode xnodeName = xnodeSetting.SelectSingleNode("SettingPair[@name='" + NAME + "']");
                if (xnodeName is XmlElement)
                {
                    XmlElement element = xnodeName as XmlElement;
                    settingValue = element.GetAttribute("value");
                }
                XmlNode xnodeCapitalization = xnodeSetting.SelectSingleNode("SettingPair[@name='" + CAPITALIZATION + "']");
                if (xnodeCapitalization is XmlElement)
                {
                    XmlElement element = xnodeCapitalization as XmlElement;
                    settingCapitalization = element.GetAttribute("value");
                }
            }
            catch { }
            // Returns before capitalizing, which also keeps Substring(0, 1) from running on an
            // empty string.
            if (settingValue == string.Empty)
            {
                return settingValue;
            }
            if (settingCapitalization == CAPITALIZATION_LOWERCASE)
            {
                return settingValue.ToLower();
            }
            else if (settingCapitalization == CAPITALIZATION_UPPERCASE)
            {
                return settingValue.ToUpper();
            }
            else if (settingCapitalization == CAPITALIZATION_SENTENCECASE)
            {
                // Uppercases the first character and lowercases the rest: "hELLO wORLD" gives
                // "Hello world".
                return settingValue.Substring(0, 1).ToUpper() + settingValue.Substring(1).ToLower();
            }
            else if (settingCapitalization == CAPITALIZATION_TITLECASE)
            {
                // Culture-aware title casing: "north arrow" gives "North Arrow", while words
                // already in all capitals stay as they are.
                return System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(settingValue);
            }
            // An unrecognized or missing capitalization leaves the value as stored.
            return settingValue;
        }
    }
}
