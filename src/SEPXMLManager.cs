using System;
using System.Xml;

namespace SEP
{
    class SEPXMLManager
    {
        public static string GetBufferAsBase64(Byte[] oBuffer)
        {
            return Convert.ToBase64String(oBuffer);
        }

        public static string XMLEscapeString(string szStringToEscape)
        {
            // "&" must be replaced first. Otherwise the entities added by the later replacements
            // would be escaped again, for example "<" would become "&amp;lt;" instead of "&lt;".
            szStringToEscape = szStringToEscape.Replace("&", "&amp;");
            szStringToEscape = szStringToEscape.Replace("<", "&lt;");
            szStringToEscape = szStringToEscape.Replace(">", "&gt;");
            szStringToEscape = szStringToEscape.Replace("\"", "&quot;");
            szStringToEscape = szStringToEscape.Replace("'", "&#39;"); // IE7 no support &apos; and IE falls to have any issue reading this.
            return szStringToEscape;
        }

        //Remember: Pass the child path without the parent
        public static XmlNode GetXMLNode(XmlNode oParent, string szChildPath)
        {
            // Dots separate the path steps, so "a.b" reads oParent["a"]["b"], the first child
            // element with each name. The method returns null as soon as one step is missing.
            string[] oNodeElem = szChildPath.Split(".".ToCharArray());
            XmlNode oCurNode = oParent;
            bool bFound = true;

            foreach (string szCurEle in oNodeElem)
            {
                //Node does not exist, set to null
                oCurNode = oCurNode[szCurEle];
                if (oCurNode == null)
                {
                    bFound = false;
                    break;
                }
            }

            //Didnt Find it
            if (bFound == false)
                return null;

            //Found Node
            return oCurNode;
        }

        public static void SetValueToNode(XmlNode oParent, object oValue)
        {
            if (oValue is string)
            {
                return;
            }
            if (oValue is int)
            {
                return;
            }
        }
    }
}
