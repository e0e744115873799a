namespace App.Toolkit
{
    /// <summary>
    /// The directory scanner (LineReader) under the short names its callers use: A(path, filter,
    /// checkExists) opens, B() starts the listing, b() gives the next name (null at the end),
    /// A(name) the full path, C() ends the listing, c() resets, A(bool) lists the dot entries too.
    /// </summary>
    public class DirectoryScanner : LineReader
    {
        public delegate bool EntryFilter(int index, string name, string rootPath);

        public bool A(string root, EntryFilter filter, bool checkExists) => Open(root, filter == null ? null : new LineHandler(filter), checkExists);
        public void A(bool includeDotEntries) => SetIncludeDotEntries(includeDotEntries);
        public bool B() => StartIteration();
        public string b() => NextEntry();
        public string A(string name) => GetChildPath(name);
        public void C() => EndIteration();
        public void c() => Reset();
    }
}
