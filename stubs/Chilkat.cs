// Replacement for the Chilkat mail library (Chilkat.Mime, Chilkat.Email), with only the members
// that src/ calls; the MIME parsing and writing are handed on to MimeKit. It holds no licence and
// takes no unlock code, so UnlockComponent always answers false.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace Chilkat
{
    public class Mime
    {
        internal MimeMessage Message;

        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        public bool LoadMime(string mimeText)
        {
            try
            {
                Message = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(mimeText)));
                return true;
            }
            catch (FormatException)
            {
                Message = null;
                return false;
            }
        }
    }

    public class Email
    {
        private MimeMessage _message;
        private string _plainBody;
        private string _htmlBody;
        private List<MimePart> _attachments;
        private List<MimePart> _relatedItems;

        public bool UnlockComponent(string unlockCode)
        {
            return false;
        }

        public bool SetFromMimeObject(Mime mime)
        {
            if (mime.Message == null)
                return false;
            _message = mime.Message;
            _plainBody = _message.TextBody;
            _htmlBody = _message.HtmlBody;
            _attachments = _message.Attachments.OfType<MimePart>().ToList();
            _relatedItems = _message.BodyParts.OfType<MimePart>().Where(p => !p.IsAttachment && !(p is TextPart)).ToList();
            Charset = "utf-8";
            return true;
        }

        /// <summary>
        /// These members throw until SetFromMimeObject has succeeded, as no message is held. A new
        /// Chilkat Email starts empty, with no recipients.
        /// </summary>
        public int NumTo { get { return _message.To.Mailboxes.Count(); } }
        /// <summary>
        /// An index out of range throws here, where Chilkat gives null. The other indexed getters
        /// behave the same way.
        /// </summary>
        public string GetToName(int index) { return _message.To.Mailboxes.ElementAt(index).Name ?? ""; }
        public string GetToAddr(int index) { return _message.To.Mailboxes.ElementAt(index).Address; }
        public int NumCC { get { return _message.Cc.Mailboxes.Count(); } }
        public string GetCcName(int index) { return _message.Cc.Mailboxes.ElementAt(index).Name ?? ""; }
        public string GetCcAddr(int index) { return _message.Cc.Mailboxes.ElementAt(index).Address; }
        public int NumBcc { get { return _message.Bcc.Mailboxes.Count(); } }
        public string GetBccName(int index) { return _message.Bcc.Mailboxes.ElementAt(index).Name ?? ""; }
        public string GetBccAddr(int index) { return _message.Bcc.Mailboxes.ElementAt(index).Address; }

        public string From { get { return _message.From.ToString(); } }
        public string FromName { get { return _message.From.Mailboxes.Select(m => m.Name).FirstOrDefault() ?? ""; } }
        public string FromAddress { get { return _message.From.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? ""; } }

        public string Subject
        {
            get { return _message.Subject ?? ""; }
            set { _message.Subject = value; }
        }

        public string Charset { get; set; }

        public string Body { get { return _plainBody ?? ""; } }
        public bool HasPlainTextBody() { return _plainBody != null; }
        public bool HasHtmlBody() { return _htmlBody != null; }
        public string GetHtmlBody() { return _htmlBody ?? ""; }
        public void SetHtmlBody(string html) { _htmlBody = html; }

        public int NumAttachments { get { return _attachments.Count; } }
        public string GetAttachmentFilename(int index) { return _attachments[index].FileName ?? ""; }
        public string GetAttachmentContentID(int index) { return _attachments[index].ContentId ?? ""; }

        public byte[] GetAttachmentData(int index)
        {
            MemoryStream oData = new MemoryStream();
            _attachments[index].Content.DecodeTo(oData);
            return oData.ToArray();
        }

        public bool AddDataAttachment(string filename, byte[] data)
        {
            if (data == null)
                return false;
            _attachments.Add(new MimePart(MimeTypes.GetMimeType(filename))
            {
                Content = new MimeContent(new MemoryStream(data)),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = filename
            });
            return true;
        }

        public void AddAttachmentHeader(int index, string name, string value)
        {
            _attachments[index].Headers[name] = value;
        }

        public void DropAttachments() { _attachments.Clear(); }
        public void DropRelatedItems() { _relatedItems.Clear(); }

        // Rebuilds the body from the parts held now, its text bodies written in Charset.
        public string GetMime()
        {
            List<MimeEntity> oTexts = new List<MimeEntity>();
            if (_plainBody != null)
                oTexts.Add(Text("plain", _plainBody));
            if (_htmlBody != null)
                oTexts.Add(Text("html", _htmlBody));
            MimeEntity oBody = Wrap("alternative", oTexts);
            if (_relatedItems.Count > 0)
                oBody = Wrap("related", new[] { oBody }.Concat(_relatedItems));
            if (_attachments.Count > 0)
                oBody = Wrap("mixed", new[] { oBody }.Concat(_attachments));
            _message.Body = oBody ?? Text("plain", "");
            _message.Prepare(EncodingConstraint.SevenBit);
            MemoryStream oOut = new MemoryStream();
            _message.WriteTo(oOut);
            return Encoding.UTF8.GetString(oOut.ToArray());
        }

        private TextPart Text(string subtype, string text)
        {
            TextPart oPart = new TextPart(subtype);
            oPart.SetText(Charset, text);
            return oPart;
        }

        private static MimeEntity Wrap(string subtype, IEnumerable<MimeEntity> parts)
        {
            List<MimeEntity> oParts = parts.Where(p => p != null).ToList();
            if (oParts.Count < 2)
                return oParts.FirstOrDefault();
            Multipart oMultipart = new Multipart(subtype);
            foreach (MimeEntity oPart in oParts)
                oMultipart.Add(oPart);
            return oMultipart;
        }
    }
}
