/*
 * Wraps a COM secured-email client and a WinForms panel for a policy action. SEPClient.CreateSema
 * starts the COM client and writes the message's recipients, sender, subject, body and attachments
 * into an XML request. It sends the request through ProcessProtocol and reads the XML response. It
 * then rewrites the same Email in place: the original content is removed and replaced by a
 * returned .sema file attachment, a wrap subject, a wrap body and inline images.
 * SEMWorkShareActionUI shows a banner, a message and a link from an action property set, stacking
 * the visible controls vertically and opening their URLs on click.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

using Workshare.Policy.Action;
using CZ_SEP_COM_InterfaceLib;
using Chilkat;

namespace SEP {
	/// <summary>
	/// Thin wrapper over the COM SEPClient, plus the per-message CreateSema workflow, which pairs
	/// Startup with Shutdown itself.
	/// </summary>
	public class SEPClient {
		/// <summary>
		/// Backing field for _oClient; stays null until first use.
		/// </summary>
		private CZ_SEP_COM_InterfaceLib.SEPClient _oClientInstance;
    /// <summary>
    /// Creates the COM object lazily on the first get. Assigning null through the setter makes the
    /// next get create a fresh instance.
    /// </summary>
    public CZ_SEP_COM_InterfaceLib.SEPClient _oClient {
      get {
        if (_oClientInstance == null) _oClientInstance = new CZ_SEP_COM_InterfaceLib.SEPClientClass();
        return _oClientInstance;
      }
      set {
        _oClientInstance = value;
      }
    }

    /// <summary>
    /// When non-empty, CreateSema sends this value as an &lt;authentication&gt;&lt;key&gt; element;
    /// GetAuthenticationKey returns it.
    /// </summary>
    string szSessionString = "";

		public SEPClient() {
		}

    ~SEPClient() {
    }

    //############################################################
    #region Expose Interface Functions

    public string  GetAuthenticationKey(){
      return szSessionString;
    }

    public Int32 Shutdown() {
      return _oClient.Shutdown();
    }

    /// <summary>
    /// A negative return means failure; CreateSema checks only the sign.
    /// </summary>
    public Int32 Startup(bool bAllowUpgrade, bool bAutoConfirm, bool bAllowSignInIfRequired) {
      return _oClient.Startup(bAllowUpgrade, bAutoConfirm, bAllowSignInIfRequired);
    }
    
        /// <summary>
        /// The out value is set to empty before the COM call, so it is assigned even if that call
        /// throws.
        /// </summary>
        public Int32 GetLocalizedString(string szXMLNodePath, out string szLocString, string szXMLResourceFile, Int32 nLCID) {
      szLocString = "";
      return _oClient.GetLocalizedString(szXMLNodePath, out szLocString, szXMLResourceFile, nLCID);
    }
      

    #endregion

    //################### FUNCTIONS USED PER SEM! ############################################
    //########################################################################################
    public int CreateSema(ref Email oMail) {

      // Every return after this point calls Shutdown first, including the one for a failed
      // Startup.
      int nRetVal = Startup(true, false, true);
      if (nRetVal < 0) {
        Shutdown();
        return nRetVal;
      }

      //Build request.
      string szRequest = "<?xml version=\"1.0\" encoding=\"UCS-2\"?>\n";
      szRequest += "<sending_secured_emails>\n";
      szRequest += " <create_sema>\n";

      // The key is inserted without XML escaping, unlike the recipient and sender fields.
      if (szSessionString != "")
      {
          szRequest += "  <authentication><key>" + szSessionString + "</key></authentication>\n";
      }

      //Add contents
      szRequest += "  <content>\n";

      //recipients
      szRequest += "   <recipients>\n";
      // <recipients> is always written. Each of <to>, <cc> and <bcc> appears only when its count
      // is above zero, so a mail with no recipients sends an empty <recipients/> pair.
      if (oMail.NumTo > 0) {
        szRequest += "    <to>\n";
        for (int nLoop=0;nLoop<oMail.NumTo;nLoop++) {
          szRequest += "    <recipient>\n";
          szRequest += "     <displayname>" + SEPXMLManager.XMLEscapeString(oMail.GetToName(nLoop)) + "</displayname>\n";
          szRequest += "     <email>" + SEPXMLManager.XMLEscapeString(oMail.GetToAddr(nLoop)) + "</email>\n";
          szRequest += "    </recipient>\n";
        }
        szRequest += "    </to>\n";
      }
      if (oMail.NumCC > 0) {
        szRequest += "    <cc>\n";
        for (int nLoop=0;nLoop<oMail.NumCC;nLoop++) {
          szRequest += "    <recipient>\n";
          szRequest += "     <displayname>" + SEPXMLManager.XMLEscapeString(oMail.GetCcName(nLoop)) + "</displayname>\n";
          szRequest += "     <email>" + SEPXMLManager.XMLEscapeString(oMail.GetCcAddr(nLoop)) + "</email>\n";
          szRequest += "    </recipient>\n";
        }
        szRequest += "    </cc>\n";
      }
      if (oMail.NumBcc > 0) {
        szRequest += "    <bcc>\n";
        for (int nLoop=0;nLoop<oMail.NumBcc;nLoop++) {
          szRequest += "    <recipient>\n";
          szRequest += "     <displayname>" + SEPXMLManager.XMLEscapeString(oMail.GetBccName(nLoop)) + "</displayname>\n";
          szRequest += "     <email>" + SEPXMLManager.XMLEscapeString(oMail.GetBccAddr(nLoop)) + "</email>\n";
          szRequest += "    </recipient>\n";
        }
        szRequest += "    </bcc>\n";
      }
      szRequest += "   </recipients>\n";

      //Sender
      szRequest += "   <sender>\n";
      // Falls back to From when FromName is null or empty. The <email> element always uses
      // FromAddress.
      string szDisplayName = oMail.FromName;
      if (szDisplayName == null || szDisplayName == "") {
        szDisplayName = oMail.From;
      }
      szRequest += "     <displayname>" + SEPXMLManager.XMLEscapeString(szDisplayName) + "</displayname>\n";
      szRequest += "     <email>" + SEPXMLManager.XMLEscapeString(oMail.FromAddress) + "</email>\n";
      szRequest += "   </sender>\n";

      //mapi_properties
      szRequest += "   <mapi_properties>\n";

      //Encoding UTF8
      int nMappedEncoding = 65001;
      // The code page from the //Encoding UTF8 comment is written as the value of this property.
      szRequest += "    <id_3fde>3" + "<value>" + nMappedEncoding.ToString() + "</value>\n";
      szRequest += "    </id_3fde>\n";

      //Subject
      szRequest += "    <id_0037>30" + "<value>" + SEPXMLManager.XMLEscapeString(oMail.Subject) + "</value>\n";
      szRequest += "    </id_0037>\n";

      //Body
      string szBody;
      // Plain text is escaped, then becomes HTML by line breaks. For example, "Hi\r\n<Bob>" becomes
      // "Hi\n&lt;Bob&gt;" and then "Hi<br>&lt;Bob&gt;". Doing \r\n first keeps a stray \r from being
      // left before each <br>.
      if (oMail.HasHtmlBody() == false) { //convert text to html body
        szBody = SEPXMLManager.XMLEscapeString(oMail.Body);
        szBody = szBody.Replace("\r\n", "\n");
        szBody = szBody.Replace("\n", "<br>");
        oMail.SetHtmlBody("<html><body>" + szBody + "</body></html>");
      }
      // After the conversion above, the HTML branch is taken whenever HasHtmlBody reports true.
      // The HTML is encoded to UTF-8 bytes and sent as base64. The plain-text branch below is
      // reached only if HasHtmlBody is still false, and then only for a non-empty body.
      if (oMail.HasHtmlBody()) {
        System.Text.UTF8Encoding oUTF8Enc = new UTF8Encoding();
        byte [] aryBody = oUTF8Enc.GetBytes(oMail.GetHtmlBody());

        szRequest += "    <id_1013>258<value type=\"bin64\">" + SEPXMLManager.GetBufferAsBase64(aryBody) + "</value>\n";
        szRequest += "    </id_1013>\n";
      }
      else if (oMail.HasPlainTextBody() && oMail.Body != "") {
        //Add body as plaintext
        szRequest += "    <id_1000>30" + "<value>" + SEPXMLManager.XMLEscapeString(oMail.Body) + "</value>\n";
        szRequest += "    </id_1000>\n";
      }
      szRequest += "   </mapi_properties>\n";

      //Attachments
      szRequest += "   <attachments>\n";
      byte [] aryBuffer = null;
      // Each attachment contributes its escaped filename and content ID plus its bytes in base64.
      // With zero attachments an empty <attachments> element is sent.
      for (int nLoop=0;nLoop<oMail.NumAttachments;nLoop++) {
        string szAttachmentFilename = oMail.GetAttachmentFilename(nLoop);
        string szContentID = oMail.GetAttachmentContentID(nLoop);
        aryBuffer = oMail.GetAttachmentData(nLoop);

        szRequest += "    <attachment>\n";
        szRequest += "     <filename>" + SEPXMLManager.XMLEscapeString(szAttachmentFilename) + "</filename>\n";
        szRequest += "     <cid>" + SEPXMLManager.XMLEscapeString(szContentID) + "</cid>\n";
        szRequest += "     <bin type=\"bin64\">" + SEPXMLManager.GetBufferAsBase64(aryBuffer) + "</bin>\n";
        szRequest += "    </attachment>\n";
      }
      aryBuffer = null;
      szRequest += "   </attachments>\n";

      szRequest += "  </content>\n";

      szRequest += "  <secret_draft>\n";
      szRequest += "   <use_mapi_session></use_mapi_session>\n";
      szRequest += "  </secret_draft>\n";

      szRequest += " </create_sema>\n";
      szRequest += "</sending_secured_emails>\n";

      string szResponse = "";
      // A negative protocol result is returned unchanged. A null response maps to
      // SM_FAILED_NULL_VALUE_DETECTED.
      nRetVal = _oClient.ProcessProtocol(szRequest, out szResponse);
      if (nRetVal < 0) {
        Shutdown();
        return nRetVal;
      }
      if (szResponse == null) {
        Shutdown();
        return (int)ClientErrorCodes.SM_FAILED_NULL_VALUE_DETECTED;
      }

      //Convert response to DOMdoc!
      XmlDocument oResponse = new XmlDocument();
      // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
      // response.
      oResponse.XmlResolver = null;
      oResponse.LoadXml(szResponse);
      if (oResponse.DocumentElement == null) {
        Shutdown();
        return (int)ClientErrorCodes.SM_FAILED_TO_PARSE_XML;
      }

      // This code is reused as the return value when the result code, wrap subject or wrap body is
      // missing from the response.
      nRetVal = (int)ClientErrorCodes.SM_FAILED_INVALID_PROTOCOL;
      //Grab result code
      XmlNode nodeResultCode = oResponse.DocumentElement.SelectSingleNode("create_sema_response/code");
      if (nodeResultCode == null) {
        Shutdown();
        return nRetVal;
      }
      // A negative result from the service is passed back to the caller as is. Zero or positive
      // values continue.
      int nSEMResult = int.Parse(nodeResultCode.InnerText, System.Globalization.NumberStyles.Integer);
      if (nSEMResult < 0) {
        Shutdown();
        return nSEMResult;
      }

      //save charset value in case we'll need it later
      string szoriginalcharset = oMail.Charset;

      //clear outlook email by deleting all attachments and related mime parts and resetting the plaintext and html message body to empty strings!
      oMail.DropRelatedItems();
      // From here on the Email is already stripped of its content. Later failure returns do not
      // restore it, so the caller gets back a partly rewritten mail together with the error code.
      oMail.DropAttachments();
      oMail.Charset = System.Text.Encoding.Unicode.WebName; //set Email charset to Unicode in case there are no custom received Email Subject and Body strings configured

      //now add the sema attachment
      XmlNode nodeSema = oResponse.DocumentElement.SelectSingleNode("create_sema_response/sema");
      // A missing sema node fails with the same code as a missing bin node.
      if (nodeSema == null) {
        Shutdown();
        return (int)ClientErrorCodes.SM_FAILED_NULL_VALUE_DETECTED;
      }
      byte[] aryData = null;

      String szID = "";
      XmlNode nodeSemaId = nodeSema.SelectSingleNode("id");
      if (nodeSemaId != null) {
        szID = nodeSemaId.InnerText;
      }
      String szFilename = "";
      XmlNode nodeFilename = nodeSema.SelectSingleNode("filename");
      if (nodeFilename != null) {
        szFilename = nodeFilename.InnerText;
      }
      // Filename choice: use <filename> if present; otherwise id plus ".sema"; otherwise
      // "unknown.sema". For example, with no filename and id "A7", the name is "A7.sema".
      if (szFilename == "") {
        if (szID == "") {
          szID = "unknown";
        }
        szFilename = szID + ".sema";
      }

      XmlNode nodeFileBinary = nodeSema.SelectSingleNode("bin");
      if (nodeFileBinary != null) {
        // A missing <bin> leaves aryData null, which is rejected just below with
        // SM_FAILED_NULL_VALUE_DETECTED.
        aryData = Convert.FromBase64String(nodeFileBinary.InnerText);
      }
      if (aryData == null) {
        Shutdown();
        return (int)ClientErrorCodes.SM_FAILED_NULL_VALUE_DETECTED;
      }

      if (oMail.AddDataAttachment(szFilename, aryData) == false) {
        Shutdown();
        return (int)ClientErrorCodes.SM_FAILED_UNKNOWN;
      }
      aryData = null;


      //Find SEM Wrap & Add

      //-- Subject
      nodeResultCode = oResponse.DocumentElement.SelectSingleNode("create_sema_response/wrapmail/subject");
      // The wrap subject is required; without it the method returns SM_FAILED_INVALID_PROTOCOL.
      if (nodeResultCode == null) {
        Shutdown();
        return nRetVal;
      }
      oMail.Subject = nodeResultCode.InnerText;

      //-- Body
      nodeResultCode = oResponse.DocumentElement.SelectSingleNode("create_sema_response/wrapmail/html"); //is it a HTML body by chance?
      // <html> is preferred over <body>. Whichever is found is stored with SetHtmlBody, so even a
      // <body> text is treated as HTML.
      if (nodeResultCode == null) {
        nodeResultCode = oResponse.DocumentElement.SelectSingleNode("create_sema_response/wrapmail/body");
        if (nodeResultCode == null) {
          Shutdown();
          return nRetVal;
        }
      }
      oMail.SetHtmlBody(nodeResultCode.InnerText);
    
      //-- Images
      XmlNode nodeImagesRoot = oResponse.DocumentElement.SelectSingleNode("create_sema_response/wrapmail/images");
      XmlNodeList listImages = (nodeImagesRoot != null) ? nodeImagesRoot.ChildNodes : null;
      if (listImages != null) {
        // Each child of <images> becomes a data attachment. Defaults are the name "unknown.dat"
        // and an empty cid. A child without <bin> passes null data to AddDataAttachment.
        foreach (XmlNode nodeImage in listImages) {
          aryData = null;
          string szImageFilename = "unknown.dat";

          XmlNode nodeImageFilename = nodeImage.SelectSingleNode("name");
          if (nodeImageFilename != null) {
            szImageFilename = nodeImageFilename.InnerText;
          }
          string szImageCid = "";
          XmlNode nodeImageCid = nodeImage.SelectSingleNode("cid");
          if (nodeImageCid != null) {
            szImageCid = nodeImageCid.InnerText;
          }
          XmlNode nodeImageBinary = nodeImage.SelectSingleNode("bin");
          if (nodeImageBinary != null) {
            aryData = Convert.FromBase64String(nodeImageBinary.InnerText);
          }

          //for UTF8 fix
          int nFind = szImageCid.IndexOf('@');
          // When the cid has an '@' after its first character, the part before it replaces the
          // name. For example, cid "logo.png@part1" gives the filename "logo.png". A leading '@'
          // (index 0) keeps the original name.
          if (nFind > 0) {
            szImageFilename = szImageCid.Substring(0, nFind);
          }

          // If adding an image fails, the image is skipped without an error and the method still
          // returns 0.
          if (oMail.AddDataAttachment(szImageFilename, aryData)) {
            //We now need to add a ContentID for this attachment
            if (szImageCid != "") {
              // Uses the last index on the assumption that AddDataAttachment appended the new
              // attachment at the end.
              oMail.AddAttachmentHeader(oMail.NumAttachments-1, "Content-ID", szImageCid);
            }
          }
        }
      }
      aryData = null;

      nRetVal = 0;
      Shutdown();
      return nRetVal;
    }
    //########################################################################################
  }

  /// <summary>
  /// Settings panel for the action: a banner, a description and a link, laid out from the action's
  /// property set. Validate always accepts.
  /// </summary>
  public class SEMWorkShareActionUI : ClientActionControl {
    
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// This default set is not shown on screen until ActionProperties is assigned, because only the
    /// setter calls UpdateControls.
    /// </summary>
    IActionPropertySet m_properties = new SEMWorkShareActionSet();
    private PictureBox _oBanner;
    private Label _oDescription;
    private LinkLabel _oLink;
    private PictureBox _oLinkIcon;

    public SEMWorkShareActionUI() {
      InitializeComponent();
    }

    public override bool Validate(out string reason) {
      reason = "";
      return true;
    }

    public override IActionPropertySet ActionProperties {
      get { 
        return m_properties; 
      }
      
      set { 
        m_properties = value;
        UpdateControls();
      }
    }
    
    /// <summary>
    /// Stacks banner, description and link from top 2 with a 4-pixel gap after each visible one,
    /// then sizes the control to fit. With the designer heights 50, 60 and 21 and everything
    /// visible: 2+50+4=56, 56+60+4=120, 120+21+4=145. The icon sits beside the link and adds no
    /// height.
    /// </summary>
    private void UpdateControls() {
      const Int32 nBorder = 4;
      const Int32 nTop = 2;
      Int32 nVerticalOffset = nTop;

      Int32 nHeight = _oBanner.Height;
      _oBanner.Top = nTop;
      _oBanner.Height = nHeight;

      // The banner is shown only if the "Banner" value, which must be a bool, is true and that
      // entry is also Visible. With no "Banner" key it keeps its current visibility.
      if (m_properties.ContainsKey("Banner")) {
        _oBanner.Visible = (bool)m_properties["Banner"].Value;
        if (_oBanner.Visible) {
          _oBanner.Visible = m_properties["Banner"].Visible;
        }
      }
      if (_oBanner.Visible) {
        nVerticalOffset += _oBanner.Height;
        nVerticalOffset += nBorder;
      }

      nHeight = _oDescription.Height;
      _oDescription.Top = nVerticalOffset;
      _oDescription.Height = nHeight;
      if (m_properties.ContainsKey("Action Message")) {
        _oDescription.Text = m_properties["Action Message"].Value.ToString();
        _oDescription.Visible = m_properties["Action Message"].Visible;
      }
      if (_oDescription.Visible) {
        nVerticalOffset += _oDescription.Height;
        nVerticalOffset += nBorder;
      }
      
      nHeight = _oLink.Height;
      _oLink.Top = nVerticalOffset;
      _oLink.Height = nHeight;

      nHeight = _oLinkIcon.Height;
      _oLinkIcon.Top = nVerticalOffset;
      _oLinkIcon.Height = nHeight;

      if (m_properties.ContainsKey("Link Text")) {
        _oLink.Text = m_properties["Link Text"].Value.ToString();
        _oLink.Visible = m_properties["Link Text"].Visible;
      }
      // The URLs are kept in Tag. A later property set without these keys leaves the earlier URL
      // in place.
      if (m_properties.ContainsKey("Link URL")) {
        _oLink.Tag = m_properties["Link URL"].Value.ToString();
      }

      if (m_properties.ContainsKey("Banner URL")) {
        _oBanner.Tag = m_properties["Banner URL"].Value.ToString();
      }
      // A banner with a URL shows the hand cursor, which marks it as clickable.
      if (_oBanner.Tag == null) {
        _oBanner.Cursor = Cursors.Arrow;
      } else {
        _oBanner.Cursor = Cursors.Hand;
      }

      // A hidden link also hides its icon and adds nothing to the height.
      if (_oLink.Visible) {
        _oLink.Cursor = Cursors.Hand;
        nVerticalOffset += _oLink.Height;
        nVerticalOffset += nBorder;
      } else {
        _oLink.Cursor = Cursors.Arrow;
        _oLink.Visible = false;
        _oLinkIcon.Visible = false;
      }

      Height = nVerticalOffset;
    }

    void _oLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
      // With no "Link URL" in the set there is nothing to open.
      if (_oLink.Tag == null) {
        return;
      }
      String szUrl = _oLink.Tag.ToString();
      String szLower = szUrl.ToLower();
      if (!szLower.StartsWith("http://") && !szLower.StartsWith("https://")) {
        szUrl = "http://" + szUrl;
      }
      System.Diagnostics.Process.Start(szUrl);      
    }

    void _oBanner_Click(object sender, EventArgs e) {
      // With no "Banner URL" in the set the banner is not a link (arrow cursor), so nothing opens.
      if (_oBanner.Tag == null) {
        return;
      }
      String szUrl = _oBanner.Tag.ToString();
      String szLower = szUrl.ToLower();
      if (!szLower.StartsWith("http://") && !szLower.StartsWith("https://")) {
        szUrl = "http://" + szUrl;
      }
      System.Diagnostics.Process.Start(szUrl);      
    }

    #region Component Designer generated code
    /// <summary>
    /// Disposes the designer's component container when disposing explicitly, then lets the base
    /// control release its own resources.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary> Required method for Designer support. </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SEMWorkShareActionUI));
      this._oDescription = new System.Windows.Forms.Label();
      this._oLink = new System.Windows.Forms.LinkLabel();
      this._oLinkIcon = new System.Windows.Forms.PictureBox();
      this._oBanner = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this._oLinkIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._oBanner)).BeginInit();
      this.SuspendLayout();
      // 
      // _oDescription
      // 
      this._oDescription.BackColor = System.Drawing.SystemColors.Control;
      this._oDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this._oDescription.Location = new System.Drawing.Point(7, 55);
      this._oDescription.Name = "_oDescription";
      this._oDescription.Size = new System.Drawing.Size(331, 60);
      this._oDescription.TabIndex = 2;
      // 
      // _oLink
      // 
      this._oLink.Cursor = System.Windows.Forms.Cursors.Hand;
      this._oLink.Location = new System.Drawing.Point(27, 117);
      this._oLink.Name = "_oLink";
      this._oLink.Size = new System.Drawing.Size(311, 21);
      this._oLink.TabIndex = 3;
      this._oLink.TabStop = true;
      this._oLink.Text = "For more information about Secured eMail, click here";
      this._oLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this._oLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._oLink_LinkClicked);
      // 
      // _oLinkIcon
      // 
      this._oLinkIcon.Image = ((System.Drawing.Image)(resources.GetObject("_oLinkIcon.Image")));
      this._oLinkIcon.Location = new System.Drawing.Point(9, 120);
      this._oLinkIcon.Name = "_oLinkIcon";
      this._oLinkIcon.Size = new System.Drawing.Size(16, 16);
      this._oLinkIcon.TabIndex = 4;
      this._oLinkIcon.TabStop = false;
      // 
      // _oBanner
      // 
      this._oBanner.Cursor = System.Windows.Forms.Cursors.Hand;
      this._oBanner.Image = ((System.Drawing.Image)(resources.GetObject("_oBanner.Image")));
      this._oBanner.InitialImage = null;
      this._oBanner.Location = new System.Drawing.Point(5, 2);
      this._oBanner.Name = "_oBanner";
      this._oBanner.Size = new System.Drawing.Size(333, 50);
      this._oBanner.TabIndex = 0;
      this._oBanner.TabStop = false;
      this._oBanner.Click += new System.EventHandler(this._oBanner_Click);
      // 
      // SEMWorkShareActionUI
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this._oLinkIcon);
      this.Controls.Add(this._oLink);
      this.Controls.Add(this._oBanner);
      this.Controls.Add(this._oDescription);
      this.Name = "SEMWorkShareActionUI";
      this.Size = new System.Drawing.Size(346, 141);
      ((System.ComponentModel.ISupportInitialize)(this._oLinkIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._oBanner)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
