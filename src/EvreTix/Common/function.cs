/*
 * Ends a web request with a plain text message, and builds random strings.
 */
using System;
using System.Web;

namespace EvreTix.Common
{
    public class function
    {
        public static void WriteErrMsg(string msg)
        {
            WriteMsg(msg);
        }
        public static void WriteSuccessMsg(string msg)
        {
            WriteMsg(msg);
        }
        private static void WriteMsg(string msg)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Write(msg);
            // Response.End stops the request, so the caller's code after WriteErrMsg or
            // WriteSuccessMsg does not run.
            response.End();
        }
        public static string GetRandomString(int length)
        {
            const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
            Random rnd = new Random();
            char[] result = new char[length];
            for (int i = 0; i < length; i++)
            {
                // Each character is drawn from the 36 lowercase letters and digits; a length of 0
                // gives an empty string.
                result[i] = chars[rnd.Next(chars.Length)];
            }
            return new string(result);
        }
    }
}
