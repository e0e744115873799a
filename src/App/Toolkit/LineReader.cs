/*
 * Lists the immediate subdirectories and files of one directory as names relative to it, then
 * counts them, hands them out one at a time, or collects them through the static helpers. The call
 * order is Open, then StartIteration, then repeated NextEntry, then EndIteration, then Reset. Open
 * checks and normalizes the root. StartIteration snapshots a listing built by scan, and NextEntry
 * walks that snapshot through the optional filter. The state field enforces this order, and most
 * methods log and bail out when called in the wrong state. PrintTree builds on ListFiltered to log
 * a directory tree, recursing into subdirectories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Xna.Framework;
using Core;
using Resources;


namespace App.Toolkit
{
    /// <summary>
    /// 用于遍历目录树中的文件和文件夹。
    /// </summary>
    public class LineReader
    {
        /// <summary>
        /// The index argument is the number of entries accepted so far, not the position in the raw
        /// listing, so it restarts at 0 on each StartIteration or App call.
        /// </summary>
        public delegate bool LineHandler(int index, string name, string rootPath); //用于指示是否获取某个文件或目录名的委托。

        /// <summary>
        /// NONE holds after construction, Reset or a failed Open; INIT holds after a successful
        /// Open or EndIteration; SCAN holds only between StartIteration and EndIteration.
        /// </summary>
        private const sbyte STATE_NONE = 0;
        private const sbyte STATE_INIT = 1;
        private const sbyte STATE_SCAN = 2;

        public LineReader()
        {
            rootPath = null;
            nameList = null;
            nameListLen = 0;
            offset = 0;
            filter = null;
            searchInSubDirs = false;
            state = STATE_NONE;
        }

        ~LineReader()
        {
        }

        /// <summary>
        /// The flag decides whether the Text648 entry that scan may put at the front of the listing
        /// is reported by App and NextEntry; it survives Reset.
        /// </summary>
        public void SetIncludeDotEntries(bool val)
        {
            searchInSubDirs = val;
        }

        //初始化扫描，root表示要遍历的根目录，filter表示过滤器，为null表示遍历全部
        //checkExists表示是否检查根目录是否存在。
        //失败返回false。
        public bool Open(string root, LineHandler filter = null, bool checkExists = true)
        {
            // State drops to NONE before validation, so a failed Open leaves the reader unusable
            // until a later Open succeeds.
            state = STATE_NONE;

            if (root == null || StringUtil.utilsIsStrNullOrEmpty(root))
            {
                Log.loge(StringTable.Text2590());
                
                return false;
            }

            if (checkExists && !StorageFile.DirectoryExists(root, false))
            {
                Log.loge(StringTable.Text2591() + root);
                
                return false;
            }

            this.rootPath = root;
            if (this.rootPath.Contains(StringTable.Text462()))
            {
                this.rootPath = this.rootPath.Replace('\\', '/');
            }
            // Trailing separators are trimmed only when the root is longer than one character, so
            // a one-character root stays as it is, while "a/b/" becomes "a/b".
            if (this.rootPath.Length > 1)
            {
                this.rootPath = this.rootPath.TrimEnd('\\').TrimEnd('/');
            }
            this.filter = filter;
            this.nameList = null;
            this.nameListLen = 0;
            this.offset = 0;
            this.state = STATE_INIT;

            return true;
        }

        /// <summary>
        /// Returns directory names first, then file names, both relative to the root. Returns null
        /// for an empty root or on any exception, and an empty list if either listing call yields
        /// null.
        /// </summary>
        private List<String> scan()
        {
            if (StringUtil.utilsIsStrNullOrEmpty(rootPath))
            {
                Log.loge(StringTable.Text2498());

                return null;
            }
            try
            {
                string newRootPath = rootPath;
                // A two-character root ending in ':' such as "C:" gets Text196 appended before
                // listing; later prefix stripping uses this extended path's length.
                if (rootPath.Length == 2 && rootPath[1] == ':')
                {
                    newRootPath += StringTable.Text196();
                }
                string[] subDirNames = Directory.GetDirectories(newRootPath); // rootPath是选定的根目录
                if (subDirNames == null)
                {
                    Log.logw(StringTable.Text2592());

                    return new List<string>();
                }
                string[] fileNames = Directory.GetFiles(newRootPath);
                if (fileNames == null)
                {
                    Log.logw(StringTable.Text2593());
                    
                    return new List<string>();
                }
                List<String> names = new List<string>();
                // The Text648 entry is added only when the listed path is not exactly Text462 or
                // Text196, and not a path of three or fewer characters that contains Text444.
                if (StringUtil.utilsIsStrNotEmpty(newRootPath) &&
                    !newRootPath.Equals(StringTable.Text462()) &&
                    !newRootPath.Equals(StringTable.Text196()))
                {
                    if (!newRootPath.Contains(StringTable.Text444()) || newRootPath.Length > 3)
                    {
                        names.Add(StringTable.Text648());
                    }
                }
                // Entries that do not start with the listed path are dropped. For the rest, the
                // path prefix is cut off, and a single leading character is removed when the
                // remainder begins with Text462 or Text196.
                int rootPathLen = newRootPath.Length;
                foreach (string subDirName in subDirNames)
                {
                    if (subDirName.StartsWith(newRootPath))
                    {
                        string tmp = subDirName.Substring(rootPathLen);
                        if (tmp.StartsWith(StringTable.Text462()) ||
                            tmp.StartsWith(StringTable.Text196()))
                        {
                            tmp = tmp.Substring(1);
                        }

                        // Directories whose relative name starts with Text2594 are skipped; files
                        // are also skipped when they end with Text2595 or equal Text2596.
                        if (StringUtil.utilsIsStrNotEmpty(tmp) &&
                            !tmp.StartsWith(StringTable.Text2594()))
                        {
                            names.Add(tmp);
                        }
                    }
                }
                foreach (string fileName in fileNames)
                {
                    if (fileName.StartsWith(newRootPath))
                    {
                        string tmp = fileName.Substring(rootPathLen);
                        if (tmp.StartsWith(StringTable.Text462()) ||
                            tmp.StartsWith(StringTable.Text196()))
                        {
                            tmp = tmp.Substring(1);
                        }

                        if (StringUtil.utilsIsStrNotEmpty(tmp) &&
                            !tmp.EndsWith(StringTable.Text2595()) &&
                            !StringUtil.utilsStringEqual(tmp, StringTable.Text2596()) &&
                            !tmp.StartsWith(StringTable.Text2594()))
                        {
                            names.Add(tmp);
                        }
                    }
                }

                return names;
            }
            catch (Exception e)
            {
                // Any exception from the directory calls is logged and turned into null, which
                // callers treat as failure.
                Log.excep(e, (string)null);
                
                return null;
            }
        }

        //获取满足条件的文件和目录个数。失败返回0。
        public int App()
        {
            if (state == STATE_NONE)
            {
                Log.loge(StringTable.Text2597());

                return 0;
            }
            else if (state == STATE_SCAN)
            {
                Log.loge(StringTable.Text2598());
                
                return 0;
            }

            List<String> names = scan();
            if (names == null)
            {
                return 0;
            }
            int desiredCount = 0;
            //循环检查并取得需要的文件名
            for (int i = 0; i < names.Count; ++i)
            {
                if (!StringUtil.utilsStringEqual(names[i], StringTable.Text648()) || searchInSubDirs)
                {
                    if (filter != null)
                    {
                        if (!filter(desiredCount, names[i], rootPath))
                        {
                            continue;
                        }
                    }
                    desiredCount++;
                }
            }

            return desiredCount;
        }

        //开始遍历。成功返回true，失败返回false。
        public bool StartIteration()
        {
            // Requires INIT. The listing is snapshotted here, so changes on disk are not seen
            // until the next StartIteration.
            if (state == STATE_NONE || rootPath == null)
            {
                Log.loge(StringTable.Text2597());

                return false;
            }
            else if (state == STATE_SCAN)
            {
                Log.loge(StringTable.Text2598());

                return false;
            }
            this.nameList = scan();
            if (this.nameList == null)
            {
                return false;
            }
            // Both counters restart so the filter's index begins again at 0 for this pass.
            this.offset = 0;
            this.nameListLen = 0;
            this.state = STATE_SCAN;
            return true;
        }

        /// <summary>
        /// These wrappers forward to the iteration methods and carry no logic of their own.
        /// </summary>
        public bool Begin() { return StartIteration(); }

        public string Next() { return NextEntry(); }

        public void Close() { EndIteration(); }

        public void Release() { Reset(); }

        public bool IsOpen() { return StartIteration(); }

        public string NextLine() { return NextEntry(); }

        public void Finish() { EndIteration(); }

        public bool BeginRead() { return StartIteration(); }

        public void EndRead() { EndIteration(); }

        public string GetValue(string name) { return GetChildPath(name); }

        //获取下一个文件或目录名，为null时表示已无文件和目录。
        public string NextEntry()
        {
            // Outside the SCAN state it logs and returns Text29 instead of null, so null always
            // means the listing is exhausted.
            if (this.state != STATE_SCAN || this.rootPath == null || this.nameList == null)
            {
                Log.loge(StringTable.Text2599());

                return StringTable.Text29();
            }
            // offset walks the raw list while nameListLen counts accepted entries. For [a, b, c]
            // with b rejected, the first call returns a (offset 1, count 1). The second skips b
            // and returns c, having passed index 1 to the filter (offset 3). The third call
            // returns null.
            while (this.offset < this.nameList.Count)
            {
                if (!StringUtil.utilsStringEqual(this.nameList[this.offset], StringTable.Text648()) || searchInSubDirs)
                {
                    if (this.filter == null ||
                            this.filter(this.nameListLen, this.nameList[this.offset], this.rootPath))
                    {
                        this.offset++; //每次遍历偏移1
                        this.nameListLen++; //符合过滤条件的实际总数目
                        return this.nameList[this.offset - 1];
                    }
                }
                this.offset++;
            }

            return null;
        }

        //获取文件或目录的绝对路径，其中name表示文件名称。
        public string GetChildPath(string name)
        {
            // Works in INIT or SCAN state and only joins strings; it never checks that the path
            // exists.
            if (this.state == STATE_NONE || rootPath == null)
            {
                Log.logv(null);

                return StringTable.Text29();
            }
            if (name == null || StringUtil.utilsIsStrNullOrEmpty(name))
            {
                Log.loge(StringTable.Text472());

                return StringTable.Text29();
            }
            // When the root itself equals Text196, the name is appended directly so the separator
            // is not doubled.
            if (StringUtil.utilsStringEqual(rootPath, StringTable.Text196()))
            {
                return rootPath + name;
            }
            return rootPath + StringTable.Text196() + name;
        }

        //结束遍历
        public void EndIteration()
        {
            // Returns to INIT and keeps the root, filter and snapshot, so StartIteration can
            // rescan without another Open.
            if (this.state != STATE_SCAN || rootPath == null)
            {
                Log.loge(StringTable.Text2600());

                return;
            }
            this.state = STATE_INIT;
        }

        //重置
        public void Reset()
        {
            // rootPath and the include flag are kept, but state NONE forces a new Open before any
            // further use.
            state = STATE_NONE;
            nameList = null;
            nameListLen = 0;
            offset = 0;
            filter = null;
        }

        //遍历当前目录（filterExts不为空时仅保留符合扩展名的文件）
        public static List<string> ListFiltered(string root, string[] filterExts, out string err)
        {
            // Captures filterExts and is only installed when that array is non-empty. A name
            // passes if it ends with Text34 followed by a non-empty extension; this applies to
            // directory names too.
            bool ScanAll(int index, string name, string rootPath)
            {                
                if (name == null)
                {
                    return false;
                }
                foreach(string f in filterExts)
                {
                    if (StringUtil.utilsIsStrNotEmpty(f) && name.EndsWith(StringTable.Text34() + f))
                    {
                        return true;
                    }
                }
                
                return false;
            }
            LineReader scanner = new LineReader();
            // Despite its name, this holds whether Open succeeded.
            bool useFilter = false;
            if (filterExts == null || filterExts.Length == 0)
            {
                useFilter = scanner.Open(root);
            }
            else
            {
                useFilter = scanner.Open(root, ScanAll);
            }
            if (!useFilter)
            {
                err = StringTable.Text2601();
                
                return null;
            }

            // Reset on failure so the scanner is left in NONE before returning.
            if (!scanner.StartIteration())
            {
                err = StringTable.Text2602();
                scanner.Reset();
                
                return null;
            }

            List<string> temp = new List<string>();
            string name;
            // The loop stops at the first null or empty name, which is how the end of the listing
            // is detected.
            while (StringUtil.utilsIsStrNotEmpty(name = scanner.NextEntry()))
            {
                temp.Add(name);
            }

            scanner.EndIteration();
            scanner.Reset();
            err = null;
            
            return temp;
        }

        //遍历当前目录下的文件夹（是immediate的意思，不包括所有子级目录）
        public static List<string> ListExisting(string root, out string err)
        {
            LineReader scanner = new LineReader();
            if (!scanner.Open(root))
            {
                err = StringTable.Text2601();
                
                return null;
            }

            if (!scanner.StartIteration())
            {
                err = StringTable.Text2602();
                scanner.Reset();
                
                return null;
            }

            List<string> temp = new List<string>();
            string name;
            while (StringUtil.utilsIsStrNotEmpty(name = scanner.NextEntry()))
            {
                // Joins against root as passed in, not the normalized rootPath, and keeps only
                // names that exist as directories.
                if (StorageFile.DirectoryExists(root + StringTable.Text196() + name, false))
                {
                    temp.Add(name);
                }
            }

            scanner.EndIteration();
            scanner.Reset();
            err = null;

            return temp;
        }

        //遍历当前目录树全部的文件
        public static void PrintTree(string root, string[] filterExts, bool printEmpty = false, string sep = null, bool isSimpPrint = false, bool isDetailPrint = false)
        {
            // The separator line is built only in detailed mode: sep followed by 60 copies of
            // Text2.
            string outSep = null;
            if (isDetailPrint)
            {
                outSep = sep;
                for (int i = 0; i < 60; ++i)
                {
                    outSep += StringTable.Text2();
                }
            }
            // The header with the root and each non-empty extension is logged only in simple mode;
            // detailed mode still draws the separator lines.
            if (isSimpPrint)
            {
                if (isDetailPrint)
                {
                    Log.logd(outSep);
                }
                Log.logd(sep + StringTable.Text2603() + root);
                if (filterExts != null)
                {
                    foreach (string f in filterExts)
                    {
                        if (StringUtil.utilsIsStrNotEmpty(f))
                        {
                            Log.logd(sep + StringTable.Text2604() + f);
                        }
                    }
                }
                if (isDetailPrint)
                {
                    Log.logd(outSep);
                }
            }
            else
            {
                if (isDetailPrint)
                {
                    Log.logd(outSep);
                }
            }

            string err;
            // An error is logged, but printing continues with whatever list came back, which is
            // null after a failure.
            List<string> names = ListFiltered(root, filterExts, out err);
            if (StringUtil.utilsIsStrNotEmpty(err))
            {
                Log.logd(sep + StringTable.Text2605() + err);
            }
            if (names != null)
            {
                foreach (string name in names)
                {
                    Log.logd(sep + name);
                    // Recursion happens only when printEmpty is set, and only into listed entries
                    // that are directories. Each level prepends Text1195 to sep. With extensions
                    // given, directories without a matching suffix are never listed and so never
                    // entered.
                    if (printEmpty)
                    {
                        string path = root + StringTable.Text196() + name;
                        if (StorageFile.DirectoryExists(path, false))
                        {
                            PrintTree(path, filterExts, printEmpty, StringTable.Text1195() + sep, isSimpPrint, isDetailPrint);
                        }
                    }
                }
            }

            if (isDetailPrint)
            {
                Log.logd(outSep);
            }
        }

        private string rootPath; //要遍历的根目录

        /// <summary>
        /// Snapshot taken by StartIteration; it stays until Reset or the next StartIteration.
        /// </summary>
        private List<String> nameList;
        /// <summary>
        /// Number of entries NextEntry has returned in this pass; passed to the filter as its
        /// index.
        /// </summary>
        private int nameListLen;
        /// <summary>
        /// Position in nameList of the next entry to examine.
        /// </summary>
        private int offset;
        private sbyte state;
        /// <summary>
        /// Null means every entry passes.
        /// </summary>
        private LineHandler filter;
        private bool searchInSubDirs;
    }
}
