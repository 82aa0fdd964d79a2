using System.Text;
using System.Text.RegularExpressions;

namespace FPOffer.ConnectionUtility
{
    /// <summary>
    /// Regex replace limited to one named group: in every match only the text captured by the
    /// group is replaced, the rest of the match stays.
    /// </summary>
    public static class RegexExtensions
    {
        public static string Replace(string input, Regex regex, string groupName, string replacement)
        {
            return regex.Replace(input, m =>
            {
                Group g = m.Groups[groupName];
                if (!g.Success) return m.Value;
                StringBuilder sb = new StringBuilder(m.Value);
                sb.Remove(g.Index - m.Index, g.Length);
                sb.Insert(g.Index - m.Index, replacement);
                return sb.ToString();
            });
        }
    }
}
