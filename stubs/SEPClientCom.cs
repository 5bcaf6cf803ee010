// Stand-in for the local secured-mail client's COM interface (CZ_SEP_COM_InterfaceLib). That
// program, its sign-in and its server can't be had here, and there is no COM: this class answers
// in the client's protocol, packaging the request's content (base64, no encryption) instead of
// sending it to a server. Codes are those of src/ClientErrorCodes.cs: 0 success, negative failure.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace CZ_SEP_COM_InterfaceLib
{
    public interface SEPClient
    {
        int Startup(bool bAllowUpgrade, bool bAutoConfirm, bool bAllowSignInIfRequired);
        int Shutdown();
        int GetLocalizedString(string szXMLNodePath, out string szLocString, string szXMLResourceFile, int nLCID);
        int ProcessProtocol(string szRequest, out string szResponse);
    }

    public class SEPClientClass : SEPClient
    {
        public int Startup(bool bAllowUpgrade, bool bAutoConfirm, bool bAllowSignInIfRequired)
        {
            return 0; // no sign-in, upgrade or server here
        }

        public int Shutdown()
        {
            return 0;
        }

        // Holds one language, so the LCID is not used.
        public int GetLocalizedString(string szXMLNodePath, out string szLocString, string szXMLResourceFile, int nLCID)
        {
            szLocString = "";
            if (!File.Exists(szXMLResourceFile))
                return -99930; // SM_FAILED_RESOURCE_NOT_FOUND
            XmlDocument oDoc = new XmlDocument();
            oDoc.Load(szXMLResourceFile);
            XmlNode oNode = oDoc.DocumentElement;
            foreach (string szName in szXMLNodePath.Split('.'))
            {
                oNode = oNode[szName];
                if (oNode == null)
                    return -99911; // SM_FAILED_NOT_FOUND
            }
            szLocString = oNode.InnerText;
            return 0;
        }

        public int ProcessProtocol(string szRequest, out string szResponse)
        {
            szResponse = null;
            XmlDocument oRequest = new XmlDocument();
            oRequest.XmlResolver = null;
            try
            {
                // The declaration names UCS-2, but the text arrives as a string: parse it as it is.
                using (XmlReader oReader = XmlReader.Create(new StringReader(szRequest)))
                    oRequest.Load(oReader);
            }
            catch (XmlException)
            {
                return -99992; // SM_FAILED_XML_DOCUMENT_PARSING
            }
            XmlNode oContent = oRequest.SelectSingleNode("/*/create_sema/content");
            if (oContent == null)
                return -99945; // SM_FAILED_INVALID_PROTOCOL

            XmlDocument oResponse = new XmlDocument();
            XmlElement oAnswer = Add(oResponse.AppendChild(oResponse.CreateElement("root")), "create_sema_response", null);
            if (oContent.SelectSingleNode("recipients//recipient") == null)
            {
                Add(oAnswer, "code", "-99901"); // SM_FAILED_NO_RECIPIENTS
                szResponse = oResponse.OuterXml;
                return 0;
            }
            Add(oAnswer, "code", "0");

            byte[] aryPackage = Encoding.UTF8.GetBytes(oContent.OuterXml);
            XmlElement oSema = Add(oAnswer, "sema", null);
            using (SHA1 oHash = SHA1.Create())
                Add(oSema, "id", BitConverter.ToString(oHash.ComputeHash(aryPackage), 0, 8).Replace("-", ""));
            Add(oSema, "bin", Convert.ToBase64String(aryPackage));

            XmlNode oSubject = oContent.SelectSingleNode("mapi_properties/id_0037/value");
            XmlNode oSender = oContent.SelectSingleNode("sender");
            string szSubject = oSubject == null ? "" : oSubject.InnerText;
            string szSender = oSender.SelectSingleNode("displayname").InnerText;
            string szAddress = oSender.SelectSingleNode("email").InnerText;
            XmlElement oWrap = Add(oAnswer, "wrapmail", null);
            Add(oWrap, "subject", "Secured eMail from " + szSender + ": " + szSubject);
            Add(oWrap, "html", "<html><body><p>" + Html(szSender) + " (" + Html(szAddress) + ") has sent you a secured message, \""
                + Html(szSubject) + "\".</p><p>The secured message is in the attachment. Open it with your Secured eMail client.</p></body></html>");
            szResponse = oResponse.OuterXml;
            return 0;
        }

        private static XmlElement Add(XmlNode oParent, string szName, string szText)
        {
            XmlElement oElement = oParent.OwnerDocument.CreateElement(szName);
            if (szText != null)
                oElement.InnerText = szText;
            oParent.AppendChild(oElement);
            return oElement;
        }

        private static string Html(string szText)
        {
            return System.Net.WebUtility.HtmlEncode(szText);
        }
    }
}
