/*
 * Plugs a secured-email action into the Workshare policy framework, where the host reads the
 * descriptive properties, combines several property sets through MergeProperties and passes a
 * message stream to Execute. When the merged EXECUTE flag is true, Execute decodes the stream as
 * UTF-16 MIME text into a Chilkat email, hands it to SEPClient.CreateSema, and returns the email
 * re-encoded as UTF-16 MIME in a new memory stream. A failed parse or a negative CreateSema result
 * sets ABORT in the stream properties and returns null. When the flag is false or missing, the
 * input stream is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Workshare.Policy.Action;
using Workshare.Policy;
using System.Drawing;
using SEP.Properties;

namespace SEP
{
    public class SEMWorkShareAction : IUserAction
    {
        public Bitmap ActionIcon
        {
            // Each read builds a new 32x32 bitmap scaled from the logo resource, so callers get a
            // separate object every time.
            get { return new Bitmap(Resources.logo_icon, 32, 32); }
        }

        public ClientActionControl ClientActionControl 
        { 
            get
            {
                // A new UI control is created on every access rather than cached.
                return new SEMWorkShareActionUI();
            }
        }

        private EventHandler<EventArgs> _OnUserOptionChanged;
        public event EventHandler<EventArgs> OnUserOptionChanged
        {
            add
            {
                _OnUserOptionChanged += value;
            }
            remove
            {
                _OnUserOptionChanged -= value;
            }
        }

        private string szLicKeyForChilkat_email = "CHILKAT_EMAIL_UNLOCK_CODE";
        private string szLicKeyForChilkat_mime = "CHILKAT_MIME_UNLOCK_CODE";

        public SEMWorkShareAction()
        {
        }

        public bool Blocking
        {
            get { return false; }
        }

        public bool CanCoexist
        {
            get { return true; }
        }

        public bool Explicit
        {
            get { return false; }
        }

        public ILanguageExtension LanguageSupport
        {
            get { return null; }
        }

        public string Name
        {
            get { return "Torlavio Secured eMail 4.0"; }
        }

        public RunAt[] Runat
        {
            // The array has one element, holding the default value of RunAt.
            get { return new RunAt[1]; }
        }

        public ChannelType[] SupportedChannels
        {
            get 
            {
                return new ChannelType[] { ChannelType.Channel_email };
            }
        }

        public ISupportedFileCollection SupportedFileCollection
        {
            get
            {
                // Limits the action to files of type ".email", matching the single email channel
                // above.
                return Workshare.Policy.Action.SupportedFileCollection.CreateSupportedFileCollection(".email");
            }
        }

        public bool Template
        {
            get { return false; }
        }

        public void SetAbort(Dictionary<string, string> properties)
        {
            // bool.ToString gives "True", so the flag is stored as that text.
            properties["ABORT"] = true.ToString();
        }

        public Stream Execute(Stream input, IActionPropertySet properties, ref Dictionary<string, string> streamProperties)
        {
            if (_OnUserOptionChanged != null) _OnUserOptionChanged.GetType();

            //Get options
            if (properties["EXECUTE"] == null)
            {
                // With no EXECUTE entry there is nothing to decide, so the stream passes through
                // untouched.
                return input;
            }

            if (streamProperties == null)
            {
                // Created here so SetAbort always has a dictionary to write into, and because the
                // parameter is ref, the caller receives the new dictionary.
                streamProperties = new Dictionary<string, string>();
            }
            
            // The cast needs the value to be a boxed bool; a null value would throw here.
            bool bEnableSema = (bool)properties["EXECUTE"].Value;
            if (bEnableSema == true)
            {
                // Get an email
                Chilkat.Email oEmail = GetEMailFromMimeStream(input);

                if (oEmail != null)
                {
                    SEPClient oClient = new SEPClient();
                    int iRes;

                    // CreateSema takes the email by ref and may replace it, and only a negative
                    // return is treated as failure.
                    iRes = oClient.CreateSema(ref oEmail);

                    if (iRes < 0)
                    {
                        // Something failed, so just abort
                        SetAbort(streamProperties);
                        return null;
                    }

                    // Write out the returned email - should have a SEMA attachment now
	                MemoryStream oStream = new MemoryStream();
                    // Encoding.Unicode mirrors the decoding in GetEMailFromMimeStream, and the
                    // writer puts a UTF-16 byte-order mark ahead of the text.
                    StreamWriter oWriter = new StreamWriter(oStream, Encoding.Unicode);
                    string szDataAsMime = oEmail.GetMime();

                    oWriter.Write(szDataAsMime);
                    oWriter.Flush();
                    return oStream;
                }
                else
                {
                    // A null email covers a short read, a MIME text that does not load and a
                    // failed conversion to an email.
                    SetAbort(streamProperties);
                    return null;
                }
            }

            return input;
        }

        /// <summary>
        /// Load a mime stream into an Email object
        /// </summary>
        private Chilkat.Email GetEMailFromMimeStream(Stream input)
        {
            Chilkat.Email oEmail = null;
            // Rewinds so the whole message is read even if an earlier step left the position at
            // the end, which requires a seekable stream.
            input.Seek(0, SeekOrigin.Begin);

            byte[] buffer = new byte[input.Length];
            // One Read call is trusted to fill the buffer; if it returns fewer bytes, the method
            // returns null.
            int ret = input.Read(buffer, 0, (int)input.Length);

            if (ret == input.Length)
            {
                Chilkat.Mime oMime = new Chilkat.Mime();
                // The component is unlocked before LoadMime is called on it.
                oMime.UnlockComponent(szLicKeyForChilkat_mime);

                // Get it as a string - better not be multi plcontent!!
                string szMimeText = Encoding.Unicode.GetString(buffer);
                if (oMime.LoadMime(szMimeText) == true)
                {
                    oEmail = new Chilkat.Email();
                    oEmail.UnlockComponent(szLicKeyForChilkat_email);

                    if (oEmail.SetFromMimeObject(oMime) == false)
                    {
                        oEmail = null;
                    }
                }
            }
            return oEmail;
        }    

        public IActionPropertySet MergeProperties(IActionPropertySet[] sets)
        {
            // These starting values are what the merged set gets when sets is empty, not the
            // defaults from the SEMWorkShareActionSet constructor, because every entry below is
            // overwritten.
            bool bEnableBanner = false;
            bool bEnableSema = false;
            string szActionMessage = "";
            string szLinkText = "";
            string szBannerURL = "";
            string szLinkURL = "";

            foreach (IActionPropertySet oPropSet in sets)
            {
                // The flags are OR-ed, so one set with EXECUTE true turns the action on for the
                // merged result.
                if ((bool)oPropSet["EXECUTE"].Value == true)
                {
                    bEnableSema = true;
                }
                if ((bool)oPropSet["Banner"].Value == true)
                {
                    bEnableBanner = true;
                }
                // Each text property keeps the first non-empty value in array order, for example
                // "" then "x" then "y" gives "x".
                if (szBannerURL == "")
                {
                    szBannerURL = oPropSet["Banner URL"].Value.ToString();
                }
                if (szActionMessage == "")
                {
                    szActionMessage = oPropSet["Action Message"].Value.ToString();
                }
                if (szLinkText == "")
                {
                    szLinkText = oPropSet["Link Text"].Value.ToString();
                }
                if (szLinkURL == "")
                {
                    szLinkURL = oPropSet["Link URL"].Value.ToString();
                }
            }

            SEMWorkShareActionSet oMergedSet = new SEMWorkShareActionSet();
            oMergedSet["Banner"].Value = bEnableBanner;
            oMergedSet["Banner URL"].Value = szBannerURL;
            oMergedSet["Action Message"].Value = szActionMessage;
            oMergedSet["Link Text"].Value = szLinkText;
            oMergedSet["Link URL"].Value = szLinkURL;
            oMergedSet["EXECUTE"].Value = bEnableSema;
            return oMergedSet;
        }
    }

    public class SEMWorkShareActionSet : ActionPropertySet
    {
        public SEMWorkShareActionSet()
        {
            // These keys are the ones Execute and MergeProperties index by name, so renaming one
            // here breaks those lookups.
            Add("EXECUTE", new ActionProperty("EXECUTE", true.GetType(),
                PropertyDisplayType.Hidden, false, false, true, false));
            Add("SUPPORT_ABORT", new ActionProperty("SUPPORT_ABORT", true.GetType(),
                PropertyDisplayType.Hidden, false, false, true, true));
    	
            Add("Banner", new ActionProperty("Banner", true.GetType(), PropertyDisplayType.Hidden, true, false, true, false));
            Add("Banner URL", new ActionProperty("Banner URL", "http://www.securedmail.example"));
            Add("Action Message", new ActionProperty("Action Message", "Using Secured eMail while communicating and working with sensitive information provides your customers and clients with the privacy they expect."));
            Add("Link Text", new ActionProperty("Link Text", "Click here for more information about Secured eMail"));
            Add("Link URL", new ActionProperty("Link URL", "http://www.securedmail.example"));
        }
    }
}
