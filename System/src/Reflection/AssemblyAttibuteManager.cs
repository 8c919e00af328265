namespace System.Reflection
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using WinForms = System.Windows.Forms;

    /// <summary>
    /// Provides access to the attributes of the calling assembly.
    /// </summary>
    public static class AssemblyAttibuteManager
    {
        
        /// <summary>
        /// If this class is used by an application, the GUID of the assembly will be the GUID of the application and not the library
        /// </summary>
        public static string AssemblyGuid
        {
            get
            {
                // GetCallingAssembly returns the assembly whose code called this getter, so every
                // value here describes the caller, not this library. Inlining of the caller can
                // change which assembly that is.
                object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
                if (attributes.Length > 0)
                {
                    GuidAttribute guidAttribute = (GuidAttribute)attributes[0];
                    // An empty GUID string gives the same empty result as a missing attribute.
                    if (guidAttribute.Value != "")
                    {
                        return guidAttribute.Value;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the title of the calling assembly.
        /// </summary>
        public static string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // Falls back to the assembly file name without its extension. A code base ending
                // in Tool.exe gives Tool.
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetCallingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Gets the version of the calling assembly
        /// </summary>
        public static string AssemblyVersion
        {
            // Version.ToString gives all four parts, such as 1.2.3.4.
            get { return Assembly.GetCallingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// Gets the string descrition from the assembly's System.Reflection.AssemblyDescriptionAttribute
        /// </summary>
        public static string AssemblyDescription
        {
            get
            {
                object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// Gets the string product name from the assembly's System.Reflection.AssemblyProductAttribute
        /// </summary>
        public static string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// Gets the copyright remarks from the assembly's System.Reflection.AssemblyCopyrightAttribute
        /// </summary>
        public static string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// Gets the company name from the assembly's System.Reflection.AssemblyCompanyAttribute
        /// </summary>
        public static string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }

        /// <summary>
        /// Gets the release date of the calling assembly.
        /// </summary>
        public static string AssemblyReleaseDate
        {
            get
            {
                string releaseDate = string.Empty;
                // An AssemblyReleaseDateAttribute takes precedence, and its string is returned
                // unchanged.
                object[] attributes = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyReleaseDateAttribute), false);
                if (attributes.Length == 0)
                {
                    try
                    {
                        // Without the attribute, the date comes from the build number and is
                        // formatted in the current culture. Any failure gives an empty string.
                        releaseDate = AssemblyAttibuteManager.VersionToReleaseDate(Assembly.GetCallingAssembly().GetName().Version).ToShortDateString();
                    }
                    catch
                    {
                        releaseDate = string.Empty;
                    }
                }
                else
                {
                    releaseDate = ((AssemblyReleaseDateAttribute)attributes[0]).ReleaseDate;
                }
                return releaseDate;
            }
        }

        /// <summary>
        /// Converts a string version to its built release date
        /// </summary>
        /// <param name="version">The version to parse.</param>
        /// <returns>The release date.</returns>
        private static DateTime VersionToReleaseDate(string version)
        {
            // new Version throws on a string that does not parse.
            return AssemblyAttibuteManager.VersionToReleaseDate(new Version(version));
        }

        /// <summary>
        /// Converts an System.Version version to its built release date
        /// </summary>
        /// <param name="version">The version to parse.</param>
        /// <returns>The release date.</returns>
        private static DateTime VersionToReleaseDate(Version version)
        {
            // Reads the build number as days since 1 January 2000, the scheme used by versions
            // written as 1.0.*. Build 31 gives 1 February 2000. A two-part version has Build -1
            // and gives the day before the base date.
            DateTime dateTime = new DateTime(2000, 1, 1);
            return dateTime.AddDays((double)version.Build);
        }
    }
}
