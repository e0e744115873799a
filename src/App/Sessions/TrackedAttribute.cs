using System;

namespace App.Sessions
{
    /// <summary>
    /// Marks a read-only reference parameter: `[In][Tracked] ref T` is how the decompiler wrote
    /// an `in T` parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class TrackedAttribute : Attribute
    {
    }
}
