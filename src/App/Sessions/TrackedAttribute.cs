using System;

namespace App.Sessions
{
    /// <summary>
    /// Marks a read-only reference parameter: `[In][Tracked] ref T` stands for
    /// an `in T` parameter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class TrackedAttribute : Attribute
    {
    }
}
