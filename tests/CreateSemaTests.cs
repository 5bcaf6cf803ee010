/*
 * Tests SEP.SEPClient.CreateSema against a fake COM client put into its _oClient field. The fake
 * returns StartupCode from Startup, records the request and returns the canned Response from
 * ProcessProtocol, and counts Shutdown calls. Create asserts exactly one shutdown per CreateSema,
 * on success and failure alike. The tests check the request XML built from the email, the codes
 * handed back for bad or failing replies, and how a good reply replaces the email's subject, body
 * and attachments.
 */
using System;
using System.Text;
using System.Xml;
using Chilkat;
using SEP;
using Xunit;

public class CreateSemaTests
{
    class Client : CZ_SEP_COM_InterfaceLib.SEPClient
    {
        public int StartupCode, Shutdowns;
        public string Request, Response;
        public int Startup(bool bAllowUpgrade, bool bAutoConfirm, bool bAllowSignInIfRequired) { return StartupCode; }
        public int Shutdown() { Shutdowns++; return 0; }
        public int GetLocalizedString(string szXMLNodePath, out string szLocString, string szXMLResourceFile, int nLCID) { szLocString = ""; return 0; }
        public int ProcessProtocol(string szRequest, out string szResponse) { Request = szRequest; szResponse = Response; return 0; }
    }

    /// <summary>
    /// The HTML is escaped inside the XML, so the wrap body decodes to markup such as "&lt;b&gt;see
    /// attachment&lt;/b&gt;".
    /// </summary>
    const string Wrap = "<wrapmail><subject>Secured</subject><html>&lt;b&gt;see attachment&lt;/b&gt;</html></wrapmail>";

    /// <summary>
    /// The body's second line carries &lt;, &gt; and &amp; to test escaping, and the attachment
    /// a.txt holds "abc".
    /// </summary>
    static Email Mail(string headers)
    {
        Mime mime = new Mime();
        Assert.True(mime.LoadMime(headers + "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b\"\r\n\r\n--b\r\n"
            + "Content-Type: text/plain\r\n\r\nHi\r\n<Bob> & co\r\n--b\r\nContent-Type: text/plain\r\nContent-Disposition: attachment; filename=\"a.txt\"\r\n\r\nabc\r\n--b--\r\n"));
        Email mail = new Email();
        Assert.True(mail.SetFromMimeObject(mime));
        return mail;
    }

    static int Create(Client client, ref Email mail)
    {
        SEPClient sep = new SEPClient();
        // The fake is put in after construction and before CreateSema, replacing the field's
        // value.
        sep._oClient = client;
        int code = sep.CreateSema(ref mail);
        Assert.Equal(1, client.Shutdowns);
        return code;
    }

    static Email Secure(string response, out int code)
    {
        Email mail = Mail("From: a@example.org\r\nTo: b@example.org\r\nSubject: s\r\n");
        code = Create(new Client { Response = response }, ref mail);
        return mail;
    }

    [Fact]
    public void RequestCarriesTheEmail()
    {
        // "AA==" is a package of one zero byte.
        Client client = new Client { Response = "<root><create_sema_response><code>0</code><sema><bin>AA==</bin></sema>" + Wrap + "</create_sema_response></root>" };
        // The empty sender display name, the recipient name with &, < and >, and the subject with
        // both quote marks test the escaping in the request.
        Email mail = Mail("From: \"\" <al@example.org>\r\nTo: \"B & <Co>\" <b@example.org>\r\nSubject: Q'1 \"x\"\r\n");
        Assert.Equal(0, Create(client, ref mail));

        Assert.Contains("<displayname>B &amp; &lt;Co&gt;</displayname>", client.Request);
        // Quote marks in element text are escaped too: ' as &#39; and " as &quot;.
        Assert.Contains("<value>Q&#39;1 &quot;x&quot;</value>", client.Request);
        XmlDocument request = new XmlDocument();
        // Parses from the first line break on, leaving out the request's first line.
        request.LoadXml(client.Request.Substring(client.Request.IndexOf('\n')));
        XmlNode content = request.SelectSingleNode("/sending_secured_emails/create_sema/content");
        // With an empty display name, the sender's displayname takes mail.From, the whole From
        // header as Email formats it.
        Assert.Equal(mail.From, content.SelectSingleNode("sender/displayname").InnerText);
        Assert.Equal("al@example.org", content.SelectSingleNode("sender/email").InnerText);
        // No cc or bcc element is written when there are no such recipients.
        Assert.Null(content.SelectSingleNode("recipients/cc"));
        Assert.Null(content.SelectSingleNode("recipients/bcc"));
        // The plain body becomes HTML, sent base64-encoded: line breaks turn into <br> and special
        // characters are escaped, so "Hi" and "<Bob> & co" give "Hi<br>&lt;Bob&gt; &amp; co".
        Assert.Equal("<html><body>Hi<br>&lt;Bob&gt; &amp; co</body></html>", Encoding.UTF8.GetString(Convert.FromBase64String(content.SelectSingleNode("mapi_properties/id_1013/value").InnerText)));
        Assert.Equal("a.txt", content.SelectSingleNode("attachments/attachment/filename").InnerText);
        // "YWJj" is base64 for "abc".
        Assert.Equal("YWJj", content.SelectSingleNode("attachments/attachment/bin").InnerText);
    }

    [Fact]
    public void FailuresAreHandedBackAfterShutdown()
    {
        Email mail = Mail("From: a@example.org\r\nTo: b@example.org\r\n");
        // A failing Startup code comes back unchanged, and Create still checks that Shutdown ran
        // once.
        Assert.Equal(-99987, Create(new Client { StartupCode = -99987 }, ref mail));

        int code;
        // A null response gives -99948.
        Secure(null, out code);
        Assert.Equal(-99948, code);
        // A failure code in the reply is handed back as it is; a reply without a package bin gives
        // -99948, and one missing the code or the wrap subject gives -99945.
        foreach (var failure in new[] {
            Tuple.Create("<code>-99901</code>", -99901),
            Tuple.Create("<code>0</code><sema><id>1</id></sema>" + Wrap, -99948),
            Tuple.Create("<code>0</code>" + Wrap, -99948),
            Tuple.Create("<sema><bin>AA==</bin></sema>" + Wrap, -99945),
            Tuple.Create("<code>0</code><sema><bin>AA==</bin></sema><wrapmail><html>x</html></wrapmail>", -99945) })
        {
            Secure("<root><create_sema_response>" + failure.Item1 + "</create_sema_response></root>", out code);
            Assert.Equal(failure.Item2, code);
        }
    }

    [Fact]
    public void PackageAndWrapReplaceTheEmail()
    {
        int code;
        // The first image has a cid and data; the second has neither and is not attached.
        Email mail = Secure("<root><create_sema_response><code>0</code><sema><id>42</id><bin>AQID</bin></sema><wrapmail><subject>Secured</subject><html>&lt;b&gt;see&lt;/b&gt;</html>"
            + "<images><image><name>x.png</name><cid>logo@wrap</cid><bin>BAU=</bin></image><image><name>none.png</name></image></images></wrapmail></create_sema_response></root>", out code);
        Assert.Equal(0, code);
        Assert.Equal("Secured", mail.Subject);
        Assert.Equal("<b>see</b>", mail.GetHtmlBody());
        // Only the package and the logo image remain: the email's own a.txt is dropped.
        Assert.Equal(2, mail.NumAttachments);
        // The package is named from its id, 42, plus ".sema"; "AQID" decodes to the bytes 1, 2, 3.
        Assert.Equal("42.sema", mail.GetAttachmentFilename(0));
        Assert.Equal(new byte[] { 1, 2, 3 }, mail.GetAttachmentData(0));
        // The image attachment is named "logo", the part of its cid before "@", rather than x.png.
        Assert.Equal("logo", mail.GetAttachmentFilename(1));
        Assert.Equal("logo@wrap", mail.GetAttachmentContentID(1));

        mail = Secure("<root><create_sema_response><code>0</code><sema><bin>AA==</bin></sema>" + Wrap + "</create_sema_response></root>", out code);
        // A package without an id is named "unknown.sema".
        Assert.Equal("unknown.sema", mail.GetAttachmentFilename(0));
    }
}
