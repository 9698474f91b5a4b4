/*
 * Static helpers used across the application: three ZIP extraction variants built on SharpZipLib,
 * message boxes, XML persistence of a string list, and environment details. Every extraction
 * variant opens the archive, applies the password only when one is given, and walks the entries.
 * Each target path goes through GetExtractionPath, and entries whose resolved path falls outside
 * the output folder are skipped. The OS description, architecture and assembly file version are
 * also pushed into NLog's global context so that a header entry can be logged.
 */
using System;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Linq;

namespace Ls13ModCommander
{
    class Utillities
    {
        #region Assembly attribute accessors

        /// <summary>
        /// Reads an attribute applied to the executing assembly and projects one property out of
        /// it; when the assembly lacks that attribute, the selector receives null.
        /// </summary>
        internal static string GetAssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            T attribute = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return value.Invoke(attribute);
        }

        #endregion

        /// <summary>
        /// Extracts at most one file: the first entry whose file name, ignoring folders inside the
        /// archive, equals fileName. Names are compared case-insensitively unless caseSensitive is
        /// set. The return value reports whether any entry had that name, so it can be true even
        /// when nothing was written because inRoot rejected every match or the path check skipped
        /// it.
        /// </summary>
        public static bool Unzip(string archiveFilenameIn, string password, string outFolder, string fileName, bool inRoot = false, bool caseSensitive = false)
        {
            bool isContained = false;
            using (FileStream fs = File.OpenRead(archiveFilenameIn))
            using (ZipFile zip = new ZipFile(fs) { IsStreamOwner = true })
            {
                if (!string.IsNullOrEmpty(password))
                    zip.Password = password;

                foreach (ZipEntry e in zip)
                {
                    if (e.IsFile)
                    {
                        string filename = e.Name;
                        if (caseSensitive ? fileName == Path.GetFileName(filename) : fileName.ToLowerInvariant() == Path.GetFileName(filename).ToLowerInvariant())
                        {
                            isContained = true;
                            // Archive entry names use "/" between folders, so a name without "/"
                            // lies at the archive root; with inRoot false, every match qualifies.
                            if ((inRoot && !filename.Contains("/")) || !inRoot)
                            {
                                string fullZipToPath = GetExtractionPath(outFolder, filename);
                                // Moves on to the next entry rather than stopping, so a later
                                // matching entry can still be extracted.
                                if (fullZipToPath == null)
                                    continue;
                                byte[] buffer = new byte[4096];
                                Stream zipStream = zip.GetInputStream(e);
                                string directoryName = Path.GetDirectoryName(fullZipToPath);
                                if (directoryName.Length > 0)
                                    Directory.CreateDirectory(directoryName);

                                using (FileStream streamWriter = File.Create(fullZipToPath))
                                {
                                    StreamUtils.Copy(zipStream, streamWriter, buffer);
                                }
                                // Stops after the first written file, so further entries with the
                                // same name are ignored.
                                break;
                            }
                        }
                    }
                }
            }

            return isContained;
        }

        /// <summary>
        /// Extracts every file whose extension is in extensions. Path.GetExtension includes the dot
        /// and the array lookup is case-sensitive, so the list must hold entries like ".xml", and
        /// ".xml" does not match "map.XML".
        /// </summary>
        public static void Unzip(string archiveFilenameIn, string password, string outFolder, string[] extensions)
        {
            using (FileStream fs = File.OpenRead(archiveFilenameIn))
            using (ZipFile zip = new ZipFile(fs) { IsStreamOwner = true })
            {
                if (!string.IsNullOrEmpty(password))
                    zip.Password = password;

                foreach (ZipEntry e in zip)
                {
                    if (e.IsFile)
                    {
                        string filename = e.Name;
                        if (extensions.Contains(Path.GetExtension(filename)))
                        {
                            string fullZipToPath = GetExtractionPath(outFolder, filename);
                            if (fullZipToPath == null)
                                continue;
                            byte[] buffer = new byte[4096];
                            Stream zipStream = zip.GetInputStream(e);
                            string directoryName = Path.GetDirectoryName(fullZipToPath);
                            if (directoryName.Length > 0)
                                Directory.CreateDirectory(directoryName);

                            using (zipStream)
                            using (FileStream streamWriter = File.Create(fullZipToPath))
                            {
                                StreamUtils.Copy(zipStream, streamWriter, buffer);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extracts every file entry and recreates the archive's folder layout under outFolder.
        /// Directory entries are skipped by IsFile, and folders are created only as parents of
        /// extracted files, so empty folders in the archive are not recreated.
        /// </summary>
        public static void Unzip(string archiveFilenameIn, string password, string outFolder)
        {
            using (FileStream fs = File.OpenRead(archiveFilenameIn))
            using (ZipFile zip = new ZipFile(fs) { IsStreamOwner = true })
            {
                if (!string.IsNullOrEmpty(password))
                    zip.Password = password;

                // extract entries that use encryption
                foreach (ZipEntry e in zip)
                {
                    if (e.IsFile)
                    {
                        string filename = e.Name;
                        string fullZipToPath = GetExtractionPath(outFolder, filename);
                        if (fullZipToPath == null)
                            continue;
                        byte[] buffer = new byte[4096];
                        using (Stream zipStream = zip.GetInputStream(e))
                        {
                            string directoryName = Path.GetDirectoryName(fullZipToPath);
                            if (directoryName.Length > 0)
                                Directory.CreateDirectory(directoryName);

                            using (FileStream streamWriter = File.Create(fullZipToPath))
                            {
                                StreamUtils.Copy(zipStream, streamWriter, buffer);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works out where an entry would land and returns null if that lies outside the output
        /// folder. With outFolder "C:\mods" and the entry "../x.txt", fullPath is "C:\x.txt", which
        /// does not start with "C:\mods\", so the entry is skipped. An empty outFolder means the
        /// current directory.
        /// </summary>
        private static string GetExtractionPath(string outFolder, string entryName)
        {
            string baseFolder = Path.GetFullPath(string.IsNullOrEmpty(outFolder) ? Directory.GetCurrentDirectory() : outFolder);
            // The trailing separator stops a sibling path such as "C:\mods2\x.txt" from passing
            // the prefix test for "C:\mods".
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFolder += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(outFolder, entryName));
            // Compared case-insensitively, matching how Windows treats paths.
            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                return null;
            return fullPath;
        }

        /// <summary>
        /// Shows a modal box with a single OK button and returns only after the user dismisses it.
        /// </summary>
        public static void ShowErrorMessage(string message, string caption = "Error")
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfoMessage(string message, string caption = "Info")
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Writes the list as XML and replaces any existing file; Deserialize reads the same format
        /// back.
        /// </summary>
        public static void Serialize(string path, List<string> items)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<string>));
                serializer.Serialize(fs, items);
                fs.Close();
            }
        }

        /// <summary>
        /// Returns an empty list when the file is missing or when the serializer throws
        /// InvalidOperationException, which is how XmlSerializer reports unreadable content, so
        /// callers never receive null.
        /// </summary>
        public static List<string> Deserialize(string path)
        {

            if (File.Exists(path))
            {
                using (FileStream fs = new FileStream(path, FileMode.Open))
                {
                    // DTD declarations are rejected, and no external resources are resolved while
                    // reading.
                    XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (XmlReader reader = XmlReader.Create(fs, settings))
                    {
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(List<string>));
                            return (List<string>)serializer.Deserialize(reader);
                        }
                        catch (InvalidOperationException)
                        {
                            return new List<string>();
                        }
                    }
                }
            }
            else
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Gets the name of the operating system.
        /// </summary>
        /// <returns></returns>
        internal static string GetOSInfo()
        {
            //Get Operating system information.
            OperatingSystem os = Environment.OSVersion;
            //Get version information about the os.
            Version vs = os.Version;

            //Variable to hold our return value
            string operatingSystem = "";

            // Only the Windows 9x and NT families are recognized. On any other platform, or for an
            // unlisted version, the result stays empty and no "Windows" prefix or service pack is
            // added.
            if (os.Platform == PlatformID.Win32Windows)
            {
                //This is a pre-NT version of Windows
                switch (vs.Minor)
                {
                    case 0:
                        operatingSystem = "95";
                        break;
                    case 10:
                        if (vs.Build == 2222)
                            operatingSystem = "98SE";
                        else
                            operatingSystem = "98";
                        break;
                    case 90:
                        operatingSystem = "Me";
                        break;
                    default:
                        break;
                }
            }
            else if (os.Platform == PlatformID.Win32NT)
            {
                // An NT 6.1 system that reports "Service Pack 1" comes back as "Windows 7 Service
                // Pack 1"; a major version above 6 falls to default and gives an empty string.
                switch (vs.Major)
                {
                    case 3:
                        operatingSystem = "NT 3.51";
                        break;
                    case 4:
                        operatingSystem = "NT 4.0";
                        break;
                    case 5:
                        if (vs.Minor == 0)
                            operatingSystem = "2000";
                        else
                            operatingSystem = "XP";
                        break;
                    case 6:
                        if (vs.Minor == 0)
                            operatingSystem = "Vista";
                        else if (vs.Minor == 1)
                            operatingSystem = "7";
                        else if (vs.Minor == 2)
                            operatingSystem = "8";
                        else if (vs.Minor == 3)
                            operatingSystem = "8.1";
                        break;
                    default:
                        break;
                }
            }
            //Make sure we actually got something in our OS check
            //We don't want to just return " Service Pack 2" or " 32-bit"
            //That information is useless without the OS version.
            if (operatingSystem != "")
            {
                //Got something.  Let's prepend "Windows" and get more info.
                operatingSystem = "Windows " + operatingSystem;
                //See if there's a service pack installed.
                if (os.ServicePack != "")
                {
                    //Append it to the OS name.  i.e. "Windows XP Service Pack 3"
                    operatingSystem += " " + os.ServicePack;
                }
            }
            //Return the information we've gathered.
            return operatingSystem;
        }

        /// <summary>
        /// Get the architecture of the os, either 32 bit or 64 bit.
        /// </summary>
        /// <returns></returns>
        internal static int GetOSArchitecture()
        {
            // PROCESSOR_ARCHITEW6432 is set only for a 32-bit process on 64-bit Windows and holds
            // the machine's architecture. It is therefore preferred over PROCESSOR_ARCHITECTURE,
            // which reports the process's own architecture.
            string pa = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432") ?? Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            // Compares only the first three characters, ignoring case: "x86" gives 32, "AMD64"
            // gives 64, and an unset value also gives 32.
            return ((String.IsNullOrEmpty(pa) || String.Compare(pa, 0, "x86", 0, 3, true) == 0) ? 32 : 64);
        }

        /// <summary>
        /// This is a hack, since NLog does not provide a way to append a stacktrace to the existing logfile
        /// without overwriting it.
        /// You should not call this method more than once while your program is running. If you do, the logfile will
        /// be filled with useless information.
        /// </summary>
        internal static void AddHeaderToLogFile()
        {
            // The four context values are set before the trace call, so any layout that reads them
            // from the global diagnostics context sees them when the HeaderLogger entry is
            // written.
            var headerLogger = NLog.LogManager.GetLogger("HeaderLogger");
            NLog.GlobalDiagnosticsContext.Set("osculture", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
            NLog.GlobalDiagnosticsContext.Set("osversion", GetOSInfo());
            NLog.GlobalDiagnosticsContext.Set("osarchitecture", GetOSArchitecture().ToString());
            NLog.GlobalDiagnosticsContext.Set("version", GetAssemblyAttribute<AssemblyFileVersionAttribute>(a => a.Version));

            //We need to call some log function here and just have somethine wit the LoggerName HeaderLogger logged.
            headerLogger.Trace(String.Empty);
        }

        public static string GetTitleText()
        {
            return "{0} v{1} | {2}".Args(
                    Utillities.GetAssemblyAttribute<AssemblyTitleAttribute>(a => a.Title),
                    Utillities.GetAssemblyAttribute<AssemblyFileVersionAttribute>(a => a.Version),
                    Utillities.GetAssemblyAttribute<AssemblyCompanyAttribute>(a => a.Company));
        }

        public static string GetRandomTempFileName()
        {
            // Only builds a path in the temp folder: no file is created, and the random name is
            // not checked against existing files.
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
        }
    }
}
