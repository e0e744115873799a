using System;
using System.Threading.Tasks;

namespace App.Toolkit
{
    /// <summary>
    /// Runs an async job on the thread pool and waits for its result, so callers on the game
    /// thread get a plain value.
    /// </summary>
    public static class TaskRunner
    {
        public static T A<T>(Func<Task<T>> job)
        {
            return Task.Run(job).GetAwaiter().GetResult();
        }

        public static T Run<T>(Func<Task<T>> job) => A(job);
    }
}
