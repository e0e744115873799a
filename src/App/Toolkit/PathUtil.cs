using System.IO;

namespace App.Toolkit
{
    /// <summary>
    /// Parts of file paths. Both '/' and '\' count as folder separators.
    /// </summary>
    public static class PathUtil
    {
        private static int LastSeparator(string path)
        {
            return path.LastIndexOfAny(new[] { '/', '\\' });
        }

        /// <summary>The path without separators at its end; a path of only separators stays as it is.</summary>
        public static string TrimSeparator(string path)
        {
            if (path == null)
            {
                return null;
            }
            string trimmed = path.TrimEnd('/', '\\');
            return trimmed.Length > 0 ? trimmed : path;
        }

        /// <summary>The part after the last separator (the file name with its extension).</summary>
        public static string GetFileName(string path)
        {
            if (path == null)
            {
                return null;
            }
            return path.Substring(LastSeparator(path) + 1);
        }

        /// <summary>The file name, without its extension when withoutExtension is set.</summary>
        public static string GetFileName(string path, bool withoutExtension)
        {
            return withoutExtension ? RemoveExtension(GetFileName(path), false) : GetFileName(path);
        }

        /// <summary>The folder part, without the last separator; "" when the path has no folder.</summary>
        public static string GetDirectory(string path)
        {
            if (path == null)
            {
                return null;
            }
            int index = LastSeparator(path);
            return index < 0 ? "" : path.Substring(0, index);
        }

        /// <summary>The extension of the file name ("" when it has none), with its dot when withDot is set.</summary>
        public static string GetExtension(string path, bool withDot)
        {
            string name = GetFileName(path);
            if (name == null)
            {
                return null;
            }
            int dot = name.LastIndexOf('.');
            if (dot < 0)
            {
                return "";
            }
            return withDot ? name.Substring(dot) : name.Substring(dot + 1);
        }

        /// <summary>The path without the file's extension; only the file name when nameOnly is set.</summary>
        public static string RemoveExtension(string path, bool nameOnly)
        {
            if (path == null)
            {
                return null;
            }
            string name = GetFileName(path);
            int dot = name.LastIndexOf('.');
            if (dot >= 0)
            {
                name = name.Substring(0, dot);
            }
            return nameOnly ? name : path.Substring(0, path.Length - GetFileName(path).Length) + name;
        }

        /// <summary>A folder path as a full path without a separator at its end.</summary>
        public static string NormalizeDirectory(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            return TrimSeparator(Path.GetFullPath(path));
        }

        /// <summary>
        /// Joins a folder and a name with a separator; creates that folder when create is set.
        /// Returns null (logged when logErrors is set) for a missing part or a failed create.
        /// </summary>
        public static string A(string root, string name, bool create, bool logErrors)
        {
            if (StringUtil.A(root) || StringUtil.A(name))
            {
                if (logErrors)
                {
                    Core.Log.InvalidArgument(null);
                }
                return null;
            }
            string path = TrimSeparator(root) + Path.DirectorySeparatorChar + name;
            if (create)
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (System.Exception ex)
                {
                    if (logErrors)
                    {
                        Core.Log.A(ex, path);
                    }
                    return null;
                }
            }
            return path;
        }

        public static string a(string path) => NormalizeDirectory(path);
        public static string a(string path, bool nameOnly) => RemoveExtension(path, nameOnly);
        public static string A(string path, bool withDot) => GetExtension(path, withDot);
        public static string B(string path) => TrimSeparator(path);
        public static string c(string path) => GetFileName(path);
        public static string GetLastSegment(string path) => GetFileName(path);
        public static string D(string path) => RemoveExtension(path, true);
        public static string FromPathToName(string path) => RemoveExtension(path, true);
    }
}
