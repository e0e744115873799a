using System;
using System.Text;

namespace App.Toolkit
{
    /// <summary>
    /// The request encoding: the data bytes are mixed with the repeated key bytes and written as
    /// URL-safe base64, so the result can stand in a query string.
    /// </summary>
    public static class RequestEncoder
    {
        public static string A(string key, byte[] data, bool padding)
        {
            if (StringUtil.A(key) || data == null)
            {
                Core.Log.B(null);
                return null;
            }
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            byte[] mixed = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                mixed[i] = (byte)(data[i] ^ keyBytes[i % keyBytes.Length]);
            }
            string text = Convert.ToBase64String(mixed).Replace('+', '-').Replace('/', '_');
            return padding ? text : text.TrimEnd('=');
        }
    }
}
