/*
 * Holds static state for checking XML against a schema. The callback sets mValidationFailed on
 * every schema event it receives, warnings as well as errors, and never clears it.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace Native
{
    internal static class AppOptions_t
    {
        static string mFilename;
        static bool mValidationFailed;

        static void ValidationCallBack(object sender,
            System.Xml.Schema.ValidationEventArgs args)
        {
            mValidationFailed = true;
        }

        /// <summary>
        /// An assembly-qualified type name: the type, then its assembly, version, culture and
        /// public key token.
        /// </summary>
        private static string scConfigurationManagerInternalFactoryTypeString =
                    "System.Configuration.ConfigurationManagerInternalFactory, " +
                    "System, " +
                    "Version=2.0.0.0, " +
                    "Culture=neutral, " +
                    "PublicKeyToken=b77a5c561934e089";
    }
}
