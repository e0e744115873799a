namespace App.Sessions
{
    /// <summary>
    /// Sets the system clipboard text.
    /// </summary>
    public static class C
    {
        public static void A(string text)
        {
            TextCopy.ClipboardService.SetText(text);
        }
    }

    /// <summary>
    /// Gets the system clipboard text.
    /// </summary>
    public static class B
    {
        public static string a()
        {
            return TextCopy.ClipboardService.GetText();
        }
    }
}
