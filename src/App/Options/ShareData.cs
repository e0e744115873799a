namespace App.Options
{
    /// <summary>The share screen's data: what LoadoutManager.ShareItem hands to the screen it opens.</summary>
    public static class ShareData
    {
        public struct ShareRequest
        {
            /// <summary>The kind name of the shared item.</summary>
            public string baH;

            /// <summary>The category name of the shared item's kind.</summary>
            public string bah;

            public bool baI;
        }
    }
}
