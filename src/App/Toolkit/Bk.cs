using System;
using System.Collections.Generic;
using System.IO;

namespace App.Toolkit
{
    /// <summary>
    /// Lists the entries of one folder: A(path, filter, withFolders) opens it, B() starts the
    /// listing and tells whether there is an entry, b() hands out the names one by one (null at
    /// the end), C() ends the listing and c() closes the folder. A(true) adds the parent entry
    /// ".." to the listings that follow.
    /// </summary>
    public class Bk
    {
        /// <summary>
        /// Returns true for an entry that is to be listed.
        /// </summary>
        public delegate bool bmi(int index, string fileName, string folderPath);

        private string folder;
        private bmi filter;
        private bool withFolders;
        private bool withParent;
        private List<string> names;
        private int next;

        public void A(bool includeParent)
        {
            withParent = includeParent;
        }

        public bool A(string path, bmi filter, bool includeFolders)
        {
            c();
            if (StringUtil.A(path) || !Directory.Exists(path))
            {
                return false;
            }
            folder = path;
            this.filter = filter;
            withFolders = includeFolders;
            return true;
        }

        public bool B()
        {
            names = new List<string>();
            next = 0;
            if (folder == null)
            {
                return false;
            }
            try
            {
                if (withParent && withFolders && Directory.GetParent(Path.GetFullPath(folder)) != null)
                {
                    names.Add("..");
                }
                if (withFolders)
                {
                    foreach (string dir in Directory.GetDirectories(folder))
                    {
                        Add(Path.GetFileName(dir));
                    }
                }
                foreach (string file in Directory.GetFiles(folder))
                {
                    Add(Path.GetFileName(file));
                }
            }
            catch (Exception ex)
            {
                Core.Diagnostics2.A(ex);
            }
            return names.Count > 0;
        }

        private void Add(string name)
        {
            if (filter == null || filter(names.Count, name, folder))
            {
                names.Add(name);
            }
        }

        public string b()
        {
            if (names == null || next >= names.Count)
            {
                return null;
            }
            return names[next++];
        }

        public string A(string name)
        {
            return Path.Combine(folder, name);
        }

        public void C()
        {
            names = null;
            next = 0;
        }

        public void c()
        {
            C();
            folder = null;
            filter = null;
        }
    }
}
