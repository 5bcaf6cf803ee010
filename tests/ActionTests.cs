/*
 * xUnit tests of SEMWorkShareAction and its settings panel. Run hands a stream to a fresh action
 * with a fresh stream-property dictionary, and Set changes only EXECUTE in the action's default
 * set, so each test starts from defaults. Emails go in as UTF-16 bytes of Sample, and secured
 * output is decoded from UTF-16 before MimeKit parses it. The panel tests reach its private click
 * handlers by reflection, and the link test needs a Unix shell and chmod.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using MimeKit;
using SEP;
using Workshare.Policy;
using Workshare.Policy.Action;
using Xunit;

public class ActionTests
{
    /// <summary>
    /// The two To recipients and one Cc give the count of three checked after securing, and the
    /// single csv attachment should not outlive securing, which leaves one attachment.
    /// </summary>
    const string Sample = "From: Alice Sender <alice@example.org>\r\nTo: Bob <bob@example.org>, Carol <carol@example.org>\r\n"
        + "Cc: Dave <dave@example.org>\r\nSubject: Figures\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b\"\r\n\r\n"
        + "--b\r\nContent-Type: text/plain\r\n\r\nHi Bob\r\n--b\r\nContent-Type: text/csv\r\nContent-Disposition: attachment; filename=\"f.csv\"\r\n\r\nq,1\r\n--b--\r\n";

    static Stream Run(Stream input, IActionPropertySet set, out Dictionary<string, string> streamProperties)
    {
        streamProperties = new Dictionary<string, string>();
        return new SEMWorkShareAction().Execute(input, set, ref streamProperties);
    }

    /// <summary>
    /// Changes the value of the EXECUTE property the default set already holds; the indexer hands
    /// back that property object, so nothing is added.
    /// </summary>
    static SEMWorkShareActionSet Set(bool execute)
    {
        SEMWorkShareActionSet set = new SEMWorkShareActionSet();
        set["EXECUTE"].Value = execute;
        return set;
    }

    [Fact]
    public void Registration()
    {
        SEMWorkShareAction action = new SEMWorkShareAction();
        Assert.Equal("Torlavio Secured eMail 4.0", action.Name);
        Assert.Equal(new System.Drawing.Size(32, 32), action.ActionIcon.Size);
        Assert.Equal(new[] { ChannelType.Channel_email }, action.SupportedChannels);
        Assert.Equal(new[] { ".email" }, action.SupportedFileCollection);
    }

    [Fact]
    public void SettingsPanelLaysOutFromTheSet()
    {
        ClientActionControl panel = new SEMWorkShareAction().ClientActionControl;
        SEMWorkShareActionSet set = new SEMWorkShareActionSet();
        set["Banner"].Value = true;
        set["Action Message"].Value = "About it";
        // The designer's sizes: under Mono the panel's font scales them.
        panel.Controls["_oBanner"].Height = 50;
        panel.Controls["_oDescription"].Height = 60;
        panel.Controls["_oLink"].Height = 21;
        panel.ActionProperties = set;
        // With the banner on and the heights pinned above, the panel comes to 145 pixels and shows
        // the Action Message text as its description.
        Assert.Equal(145, panel.Height);
        Assert.Equal("About it", panel.Controls["_oDescription"].Text);

        // A default set takes the banner out of the layout by these expectations: the description
        // moves up to 2 and the panel shrinks from 145 to 91.
        panel.ActionProperties = new SEMWorkShareActionSet();
        Assert.Equal(2, panel.Controls["_oDescription"].Top);
        Assert.Equal(91, panel.Height);
        string reason;
        // Validate accepts the default settings.
        Assert.True(panel.Validate(out reason));
    }

    [Fact]
    public void PanelLinksOpenTheirUrlWithAScheme()
    {
        // Process.Start looks for a URL as a file below the working folder first: a script at
        // "http:/www.example.org/info" there records that it was opened.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), log = Path.Combine(dir, "opened");
        foreach (string url in new[] { "http:/www.example.org/info", "HTTPS:/example.org/banner" })
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, url)));
            // Each script appends its own name to the log, so the log lists the URLs that were
            // opened.
            File.WriteAllText(Path.Combine(dir, url), "#!/bin/sh\necho " + url + " >> " + log + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, url)).WaitForExit();
        }
        ClientActionControl panel = new SEMWorkShareAction().ClientActionControl;
        SEMWorkShareActionSet set = new SEMWorkShareActionSet();
        set["Link URL"].Value = "www.example.org/info";
        set["Banner URL"].Value = "HTTPS://example.org/banner";
        panel.ActionProperties = set;
        ClientActionControl bare = new SEMWorkShareAction().ClientActionControl;
        // A set with no properties at all: this panel's handlers must neither throw nor open
        // anything, since only two log lines are expected.
        bare.ActionProperties = new ActionPropertySet();
        string cwd = Environment.CurrentDirectory;
        // The lookup is relative to the working folder, so it points at the scripts during the
        // clicks; it is restored in finally because it is process-wide.
        Environment.CurrentDirectory = dir;
        try
        {
            foreach (string handler in new[] { "_oLink_LinkClicked", "_oBanner_Click" })
                foreach (ClientActionControl control in new[] { bare, panel })
                    typeof(SEMWorkShareActionUI).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { null, null });
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
        }
        // The scripts run as separate processes, so this polls up to 100 times at 50 ms, five
        // seconds in all, for both lines.
        for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++)
            Thread.Sleep(50);
        // Ordinal sorting fixes an order the processes need not keep: "H" (72) sorts before "h"
        // (104), so the banner's line comes first. The link given without a scheme opens with
        // http, and the banner keeps its own upper-case scheme.
        Assert.Equal(new[] { "HTTPS:/example.org/banner", "http:/www.example.org/info" }, File.ReadAllLines(log).OrderBy(l => l, StringComparer.Ordinal));
    }

    [Fact]
    public void MergeOrsTheFlagsAndTakesTheFirstNonEmptyText()
    {
        // Only the second set has EXECUTE on and only the third has Banner on, so true in any one
        // set must make the merged flag true.
        SEMWorkShareActionSet first = Set(false), second = Set(true), third = Set(false);
        // The empty first Link Text is passed over, and "A" wins over the later "B".
        first["Link Text"].Value = "";
        second["Link Text"].Value = "A";
        third["Link Text"].Value = "B";
        third["Banner"].Value = true;
        IActionPropertySet merged = new SEMWorkShareAction().MergeProperties(new IActionPropertySet[] { first, second, third });
        Assert.Equal(true, merged["EXECUTE"].Value);
        Assert.Equal(true, merged["Banner"].Value);
        Assert.Equal("A", merged["Link Text"].Value);
        // Action Message keeps its default in all three sets, and the merge keeps it too.
        Assert.Equal(first["Action Message"].Value, merged["Action Message"].Value);
    }

    [Fact]
    public void ExecuteSecuresTheEmail()
    {
        Dictionary<string, string> streamProperties;
        Stream output = Run(new MemoryStream(Encoding.Unicode.GetBytes(Sample)), Set(true), out streamProperties);
        output.Seek(0, SeekOrigin.Begin);
        // The output is UTF-16 text; it is re-encoded as UTF-8 bytes for MimeKit's stream load.
        MimeMessage message = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(new StreamReader(output, Encoding.Unicode).ReadToEnd())));

        Assert.False(streamProperties.ContainsKey("ABORT"));
        string attachment = message.Attachments.Single().ContentDisposition.FileName;
        Assert.EndsWith(".sema", attachment);
        // "unknown.sema" is the name used when the client's reply carries no package id (see
        // CreateSemaTests), so this checks that an id came back.
        Assert.NotEqual("unknown.sema", attachment);
        Assert.NotEqual("Figures", message.Subject);
        Assert.Contains("attachment", message.HtmlBody);
        // All three original recipients survive securing, and the sender stays the same.
        Assert.Equal(3, message.To.Count + message.Cc.Count);
        Assert.Equal("alice@example.org", message.From.Mailboxes.Single().Address);
    }

    [Fact]
    public void ExecutePassesTheEmailThroughWithoutExecute()
    {
        Dictionary<string, string> streamProperties;
        // With EXECUTE off, and with a set that has no EXECUTE property at all, Execute returns
        // the input stream object itself.
        foreach (IActionPropertySet set in new IActionPropertySet[] { Set(false), new ActionPropertySet() })
        {
            MemoryStream stream = new MemoryStream(Encoding.Unicode.GetBytes(Sample));
            Assert.Same(stream, Run(stream, set, out streamProperties));
        }
    }

    [Fact]
    public void ExecuteAbortsWhenTheEmailCannotBeSecured()
    {
        // Drops the To and Cc header lines, leaving an email with no recipients; the second input
        // is the full Sample in UTF-8 rather than UTF-16.
        string noRecipients = string.Join("\r\n", Sample.Split(new[] { "\r\n" }, StringSplitOptions.None).Where(l => !l.StartsWith("To:") && !l.StartsWith("Cc:")));
        foreach (byte[] input in new[] { Encoding.Unicode.GetBytes(noRecipients), Encoding.UTF8.GetBytes(Sample) })
        {
            Dictionary<string, string> streamProperties;
            Assert.Null(Run(new MemoryStream(input), Set(true), out streamProperties));
            // Both failures give no stream and an ABORT entry of "True".
            Assert.Equal("True", streamProperties["ABORT"]);
        }
    }

    [Fact]
    public void GetLocalizedStringReadsANodeOfTheResourceFile()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "<strings><dialog><title>Hallo</title></dialog></strings>");
        string text;
        // "dialog.title" names the title element inside dialog, below the root element; 1031 is
        // the LCID passed on.
        Assert.Equal(0, new SEPClient().GetLocalizedString("dialog.title", out text, file, 1031));
        Assert.Equal("Hallo", text);
    }
}
