/*
 * XPath lookups that return an empty string instead of null when nothing matches, plus a shorthand
 * for string.Format.
 */
using System.Xml;

namespace Ls13ModCommander
{
    static class GlobalExtensions
    {

        #region xmlhelper

        public static string GetInnerTextSafe(this XmlDocument doc, string xpath)
        {
            XmlNode node = doc.SelectSingleNode(xpath);
            if (node == null)
                return string.Empty;

            return node.InnerText;
        }

        public static string GetInnerTextSafe(this XmlNode doc, string xpath)
        {
            XmlNode node = doc.SelectSingleNode(xpath);
            if (node == null)
                return string.Empty;

            return node.InnerText;
        }
        #endregion

        /// <summary>
        /// "{0}-{1}".Args(3, 4) gives "3-4"; a missing argument index throws FormatException, as
        /// string.Format does.
        /// </summary>
        public static string Args(this string s, params object[] args)
        {
            return string.Format(s, args);
        }
    }
}
