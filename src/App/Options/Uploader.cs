using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace App.Toolkit
{
	/// <summary>
	/// HTTP POST of a form body.
	/// </summary>
	public static class Uploader
	{
		/// <summary>
		/// Posts the body to the address and returns the reply text, or null when the request fails.
		/// </summary>
		public static async Task<string> Post(string url, string body)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				using (StringContent content = new StringContent(body ?? string.Empty, Encoding.UTF8, "application/x-www-form-urlencoded"))
				using (HttpResponseMessage response = await client.PostAsync(url, content))
				{
					response.EnsureSuccessStatusCode();
					return await response.Content.ReadAsStringAsync();
				}
			}
			catch (Exception ex)
			{
				Core.Log.e(ex.Message + Resources.StringTable.Text27() + url);
				return null;
			}
		}
	}
}
