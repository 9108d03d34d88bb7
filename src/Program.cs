/*
 * Entry point of the Windows Forms configurator. Main makes sure the per-user application and data
 * folders exist, installs a resolver that loads missing assemblies from DLLs embedded as manifest
 * resources, and then runs the main window. Static fields hold folder paths built from the user's
 * special folders, and two properties format the executing assembly's version, one of them with a
 * "Current version" prefix.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RowConfigurator
{
    internal static class Program
    {
        public static readonly string appName = "RowConfigurator";
        public static readonly string appFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + appName;
        public static readonly string docFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\" + appName;
        public static readonly string ExeFullName = Application.ExecutablePath;
        public static readonly string ExeFullFolder = Application.StartupPath;
        /// <summary>
        /// Set from ExecutablePath, so it holds the same value as ExeFullName.
        /// </summary>
        public static readonly string exeFolder = Application.ExecutablePath;
        public static readonly string appDataFolder = appFolder + @"\Data";
        public static byte[] DeviceVersion = new byte[] { 6, 0 };
        public static string PublishVersion
        {
            get
            {
                var assembly = Assembly.GetExecutingAssembly();
                var assemblyName = assembly.GetName();

                // Get the assembly version
                var version = assemblyName.Version;

                return string.Format("Current version {0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            }
        }


        public static string CurrentVersion
        {
            get
            {
                var assembly = Assembly.GetExecutingAssembly();
                var assemblyName = assembly.GetName();

                // Get the assembly version
                var version = assemblyName.Version;

                return string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
            }
        }


        [STAThread]
        private static void Main()
        {
            // Folder creation errors are ignored; CreateDirectory does nothing when the folder
            // already exists.
            try { Directory.CreateDirectory(appFolder); }
            catch (Exception) { }
            try { Directory.CreateDirectory(appDataFolder); }
            catch (Exception) { }

            // Registered before the window is created, so any assembly the forms need that fails
            // to resolve can come from an embedded resource.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var dllName = new AssemblyName(args.Name).Name + ".dll";
                var assem = Assembly.GetExecutingAssembly();
                // Matches on the end of the name only; a request for "Foo, Version=..." takes the
                // first resource whose name ends in "Foo.dll".
                var resourceName = assem.GetManifestResourceNames().FirstOrDefault(rn => rn.EndsWith(dllName));
                if (resourceName == null) return null; // Not found, maybe another handler will find it
                using (var stream = assem.GetManifestResourceStream(resourceName))
                    if (stream != null)
                    {
                        var assemblyData = new Byte[stream.Length];
                        // The resource is read into a buffer sized to its length and loaded from
                        // memory, not from a file.
                        stream.Read(assemblyData, 0, assemblyData.Length);
                        return Assembly.Load(assemblyData);
                    }
                return null;
            };
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWnd());
        }
    }
}
