// Does the host mail-policy engine's part, and no more: loads the action, merges two policies'
// property sets, and either runs Execute on an email (Host.exe IN.eml OUT.eml) or shows the
// settings panel (Host.exe).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MimeKit;
using SEP;
using Workshare.Policy.Action;

/// <summary>
/// Builds the action and prints its registration, then merges a default set with one that switches
/// on EXECUTE and Banner, so the merged set both runs and shows the banner. With fewer than two
/// arguments, the merged set drives the settings panel. Otherwise the input file's text goes to
/// Execute as UTF-16 bytes, and the returned stream is read back as UTF-16, saved, and parsed again
/// with MimeKit. A null stream means Execute refused the email, and the stream properties it fills
/// then carry an ABORT entry, which is printed.
/// </summary>
static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        SEMWorkShareAction oAction = new SEMWorkShareAction();
        oAction.OnUserOptionChanged += (sender, e) => Console.WriteLine("User option changed");
        Console.WriteLine("Action: " + oAction.Name);
        Console.WriteLine("Icon: " + oAction.ActionIcon.Size);
        Console.WriteLine("Channels: " + string.Join(", ", oAction.SupportedChannels));
        Console.WriteLine("File types: " + string.Join(", ", oAction.SupportedFileCollection));

        SEMWorkShareActionSet oFired = new SEMWorkShareActionSet();
        oFired["EXECUTE"].Value = true;
        oFired["Banner"].Value = true;
        // MergeProperties ORs the boolean flags across the sets, as ActionTests expects, so
        // EXECUTE and Banner come out true whatever the first set's defaults are.
        IActionPropertySet oMerged = oAction.MergeProperties(new IActionPropertySet[] { new SEMWorkShareActionSet(), oFired });

        if (args.Length < 2)
        {
            ClientActionControl oPanel = oAction.ClientActionControl;
            // The panel lays itself out when ActionProperties is set, so this has to come before
            // its Width and Height are read for the form's client size.
            oPanel.ActionProperties = oMerged;
            Form oForm = new Form { Text = oAction.Name, ClientSize = new System.Drawing.Size(oPanel.Width, oPanel.Height) };
            oForm.Controls.Add(oPanel);
            Application.Run(oForm);
            return 0;
        }

        Dictionary<string, string> oStreamProperties = new Dictionary<string, string>();
        // Execute reads its input as UTF-16; ActionTests shows that the same email given as UTF-8
        // bytes is aborted.
        Stream oResult = oAction.Execute(new MemoryStream(Encoding.Unicode.GetBytes(File.ReadAllText(args[0]))), oMerged, ref oStreamProperties);
        if (oResult == null)
        {
            Console.WriteLine("ABORT: " + oStreamProperties["ABORT"]);
            return 1;
        }
        // Reads the result from its start, whatever position Execute left it at.
        oResult.Seek(0, SeekOrigin.Begin);
        string szMime = new StreamReader(oResult, Encoding.Unicode).ReadToEnd();
        File.WriteAllText(args[1], szMime);
        MimeMessage oMessage = MimeMessage.Load(args[1]);
        Console.WriteLine("Subject: " + oMessage.Subject);
        Console.WriteLine("Attachments: " + string.Join(", ", oMessage.Attachments.Select(a => a.ContentDisposition.FileName)));
        return 0;
    }
}
