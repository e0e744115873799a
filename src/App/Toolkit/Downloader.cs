using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace App.Toolkit
{
    /// <summary>
    /// HTTP requests: a text GET with a time-out, and a file download with progress.
    /// </summary>
    public static class Downloader
    {
        /// <summary>
        /// Lets the web clients use the current TLS versions.
        /// </summary>
        public static void A()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
        }

        /// <summary>
        /// Returns the reply text, or null when the request fails or times out.
        /// </summary>
        public static async Task<string> A(string url, double timeoutSecs)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(timeoutSecs);
                    return await client.GetStringAsync(url);
                }
            }
            catch (Exception ex)
            {
                Core.Log.e(ex.Message + Resources.StringTable.Text27() + url);
                return null;
            }
        }

        public static Task<string> GetString(string url, double timeoutSecs) => A(url, timeoutSecs);

        /// <summary>
        /// Downloads url into file in the background, chunkSize bytes at a time, reporting
        /// (percent, received, total) after each chunk and (success, message) once at the end.
        /// </summary>
        public static Task A(string url, string file, Action<int, long, long?> progress, Action<bool, string> done, long chunkSize, double timeoutSecs)
        {
            return Task.Run(async () =>
            {
                try
                {
                    using (HttpClient client = new HttpClient())
                    {
                        client.Timeout = TimeSpan.FromSeconds(timeoutSecs);
                        using (HttpResponseMessage response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
                        {
                            response.EnsureSuccessStatusCode();
                            long? total = response.Content.Headers.ContentLength;
                            using (Stream input = await response.Content.ReadAsStreamAsync())
                            using (FileStream output = File.Create(file))
                            {
                                byte[] buffer = new byte[chunkSize];
                                long received = 0;
                                int read;
                                while ((read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
                                {
                                    await output.WriteAsync(buffer, 0, read);
                                    received += read;
                                    int percent = total.HasValue && total.Value > 0 ? (int)(received * 100 / total.Value) : 0;
                                    progress?.Invoke(percent, received, total);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    done?.Invoke(false, ex.Message);
                    return;
                }
                done?.Invoke(true, file);
            });
        }
    }
}
