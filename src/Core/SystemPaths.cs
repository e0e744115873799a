using System;
using App.Toolkit;
using Resources;

namespace Core
{
    /// <summary>
    /// Paths of system folders
    /// </summary>
    public static class SystemPaths
    {
        /// <summary>
        /// Gets the desktop folder
        /// </summary>
        /// <param name="logErrors">Log an error when the folder is missing</param>
        /// <returns>null if there is no folder</returns>
        public static string GetDesktopPath(bool logErrors = true)
        {
            // The platform check comes first, so an unsupported device gets null without a folder
            // lookup.
            if (!App.Toolkit.DeviceProfile.IsSupported())
            {
                Log.PlatformNotSupported(null);
                return null;
            }
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // An empty result means the system has no such folder; logErrors only controls the
            // log, and null is returned either way.
            if (StringUtil.IsNullOrEmpty(path))
            {
                if (logErrors)
                    Log.Error(StringTable.ErrorDesktopPathNotFound());
                return null;
            }
            return PathUtil.NormalizeDirectory(path);
        }

        /// <summary>
        /// Combines the desktop folder with a name
        /// </summary>
        /// <param name="name">Name inside the folder</param>
        /// <param name="create">Create the folder when it is missing</param>
        public static string GetDesktopPath(string name, bool create = false) => Combine(GetDesktopPath(true), name, create);

        /// <summary>
        /// Gets the documents folder
        /// </summary>
        /// <param name="logErrors">Log an error when the folder is missing</param>
        /// <returns>null if there is no folder</returns>
        public static string GetDocumentsPath(bool logErrors = true)
        {
            // This folder is withheld on an unsupported platform.
            if (!App.Toolkit.DeviceProfile.IsSupported())
            {
                Log.PlatformNotSupported(null);
                return null;
            }
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (StringUtil.IsNullOrEmpty(path))
            {
                if (logErrors)
                    Log.Error(StringTable.ErrorDocumentsPathNotFound());
                return null;
            }
            return PathUtil.NormalizeDirectory(path);
        }

        /// <summary>
        /// Combines the documents folder with a name
        /// </summary>
        /// <param name="name">Name inside the folder</param>
        /// <param name="create">Create the folder when it is missing</param>
        public static string GetDocumentsPath(string name, bool create = false) => Combine(GetDocumentsPath(true), name, create);

        /// <summary>
        /// Combines the documents folder with two names
        /// </summary>
        /// <param name="first">First name inside the folder</param>
        /// <param name="second">Second name inside the first one</param>
        /// <param name="create">Create the folders when they are missing</param>
        public static string CombineWithDocuments(string first, string second, bool create = false) => Combine(GetDocumentsPath(true), first, second, create);

        /// <summary>
        /// Gets the folder given by an environment variable
        /// </summary>
        /// <param name="logErrors">Log an error when the folder is missing</param>
        /// <returns>null if there is no folder</returns>
        public static string GetEnvironmentPath(bool logErrors = true)
        {
            if (!App.Toolkit.DeviceProfile.IsSupported())
            {
                Log.PlatformNotSupported(null);
                return null;
            }
            // ExpandEnvironmentVariables leaves an undefined variable as written, so the directory
            // check below is what rejects it.
            string path = Environment.ExpandEnvironmentVariables(StringTable.EnvironmentFolderVariable());
            if (StringUtil.IsNullOrEmpty(path))
            {
                if (logErrors)
                    Log.Error(StringTable.ErrorEnvironmentPathEmpty());
                return null;
            }
            // Unlike the special folders, an expanded variable may name a folder that does not
            // exist, so it is checked on disk.
            if (!StorageFile.DirectoryExists(path, false))
            {
                if (logErrors)
                    Log.Error(StringTable.ErrorEnvironmentPathNotFound());
                return null;
            }
            return PathUtil.NormalizeDirectory(path);
        }

        /// <summary>
        /// Combines the environment folder with a name
        /// </summary>
        /// <param name="name">Name inside the folder</param>
        /// <param name="create">Create the folder when it is missing</param>
        public static string GetEnvironmentPath(string name, bool create = false) => Combine(GetEnvironmentPath(true), name, create);

        /// <summary>
        /// Gets the program files folder
        /// </summary>
        /// <param name="logErrors">Log an error when the folder is missing</param>
        /// <returns>null if there is no folder</returns>
        public static string GetProgramFilesPath(bool logErrors = true)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if (StringUtil.IsNullOrEmpty(path))
            {
                if (logErrors)
                    Log.Error(StringTable.ErrorProgramFilesPathNotFound());
                return null;
            }
            return PathUtil.NormalizeDirectory(path);
        }

        /// <summary>
        /// Gets the application data folder
        /// </summary>
        /// <param name="logErrors">Log an error when the folder is missing</param>
        /// <returns>null if there is no folder</returns>
        public static string GetAppDataPath(bool logErrors = true)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (StringUtil.IsNullOrEmpty(path))
            {
                if (logErrors)
                    Log.Error(StringTable.ErrorAppDataPathNotFound());
                return null;
            }
            return PathUtil.NormalizeDirectory(path);
        }

        /// <summary>
        /// Combines the application data folder with a name
        /// </summary>
        /// <param name="name">Name inside the folder</param>
        /// <param name="create">Create the folder when it is missing</param>
        public static string CombineWithAppData(string name, bool create = false) => Combine(GetAppDataPath(true), name, create);

        /// <summary>
        /// Combines the application data folder with two names
        /// </summary>
        /// <param name="first">First name inside the folder</param>
        /// <param name="second">Second name inside the first one</param>
        /// <param name="create">Create the folders when they are missing</param>
        public static string CombineWithAppData(string first, string second, bool create = false) => Combine(GetAppDataPath(true), first, second, create);

        /// <summary>
        /// Gets the pictures folder
        /// </summary>
        /// <param name="logErrors">Log an error when the folder is missing</param>
        /// <returns>null if there is no folder</returns>
        public static string GetPicturesPath(bool logErrors = true)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            if (StringUtil.IsNullOrEmpty(path))
            {
                if (logErrors)
                    Log.Error(StringTable.ErrorPicturesPathNotFound());
                return null;
            }
            return PathUtil.NormalizeDirectory(path);
        }

        /// <summary>
        /// Gets the game's own folder inside the application data folder
        /// </summary>
        /// <param name="create">Create the folders when they are missing</param>
        /// <returns>null if there is no folder</returns>
        public static string GetGameFolderPath(bool create = false)
        {
            // Creating the game folder means creating the outer folder and then the inner one
            // under app data.
            string path = CombineWithAppData(StringTable.CompanyFolderName(), StringTable.GameFolderName(), create);
            if (StringUtil.IsNullOrEmpty(path))
            {
                Log.Error(StringTable.ErrorGameFolderPathNotFound());
                return null;
            }
            return path;
        }

        /// <summary>
        /// Combines the game's folder with a name
        /// </summary>
        /// <param name="name">Name inside the folder</param>
        /// <param name="create">Create the folder when it is missing</param>
        public static string CombineWithGameFolder(string name, bool create = false) => Combine(GetGameFolderPath(false), name, create);

        /// <summary>
        /// Combines a folder with a name
        /// </summary>
        /// <param name="root">The folder</param>
        /// <param name="name">Name inside the folder</param>
        /// <param name="create">Create the folder when it is missing</param>
        /// <returns>null on error</returns>
        private static string Combine(string root, string name, bool create = false)
        {
            // A null root from a failed lookup lands here and is logged as an invalid argument, so
            // the original lookup error is logged again here.
            if (StringUtil.IsNullOrEmpty(root) || StringUtil.IsNullOrEmpty(name))
            {
                Log.InvalidArgument(null);
                return null;
            }
            string path = root + StringTable.Text196() + name;
            // The folder is created only on request and only when missing; an existing folder is
            // returned unchanged.
            if (create && !StorageFile.DirectoryExists(path, false) && !StorageFile.CreateDirectory(path, true))
            {
                Log.Error(StringTable.ErrorCreateDirectory() + path);
                return null;
            }
            return path;
        }

        /// <summary>
        /// Combines a folder with two names
        /// </summary>
        /// <param name="root">The folder</param>
        /// <param name="first">First name inside the folder</param>
        /// <param name="second">Second name inside the first one</param>
        /// <param name="create">Create the folders when they are missing</param>
        /// <returns>null on error</returns>
        private static string Combine(string root, string first, string second, bool create = false)
        {
            if (StringUtil.IsNullOrEmpty(root) || StringUtil.IsNullOrEmpty(first) || StringUtil.IsNullOrEmpty(second))
            {
                Log.InvalidArgument(null);
                return null;
            }
            // The first name is created before the second, because the inner folder needs its
            // parent; if the first fails, null is returned without touching the second.
            string path = Combine(root, first, create);
            if (StringUtil.IsNullOrEmpty(path))
                return null;
            return Combine(path, second, create);
        }
    }
}
