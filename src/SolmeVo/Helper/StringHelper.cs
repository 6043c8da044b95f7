/*
 * Extension that cuts a string to at most max characters; null or whitespace comes back unchanged.
 */
namespace SolmeVo.Helper
{
    public static class StringHelper
    {
        public static string SubstringMax(this string str, int max)
        {
            if (string.IsNullOrWhiteSpace(str)) { return str; }

            return str.Length > max ? str.Substring(0, max) : str;
        }
    }
}
