// Stand-in for the host mail-policy engine's policy-action API (namespaces Workshare.Policy.Action
// and Workshare.Policy). The host program that loads the plug-in can't be had here, so this file
// holds only the contract types and members that src/ and the host example use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Workshare.Policy
{
    public enum ChannelType { Channel_email }
}

namespace Workshare.Policy.Action
{
    public enum RunAt { }

    public enum PropertyDisplayType { Hidden }

    public interface ILanguageExtension { }

    public interface ISupportedFileCollection : IEnumerable<string> { }

    public class SupportedFileCollection : List<string>, ISupportedFileCollection
    {
        public static ISupportedFileCollection CreateSupportedFileCollection(string fileType)
        {
            return new SupportedFileCollection { fileType };
        }
    }

    public class ActionProperty
    {
        // Only the visibility and the value are kept: nothing here reads the rest.
        public ActionProperty(string name, Type type, PropertyDisplayType displayType, bool visible, bool readOnly, bool canOverride, object value)
        {
            Visible = visible;
            Value = value;
        }

        public ActionProperty(string name, object value)
        {
            Visible = true;
            Value = value;
        }

        public bool Visible { get; private set; }
        public object Value { get; set; }
    }

    public interface IActionPropertySet
    {
        ActionProperty this[string key] { get; }
        bool ContainsKey(string key);
    }

    public class ActionPropertySet : IActionPropertySet
    {
        private readonly Dictionary<string, ActionProperty> _properties = new Dictionary<string, ActionProperty>();

        public void Add(string key, ActionProperty property)
        {
            _properties.Add(key, property);
        }

        public bool ContainsKey(string key)
        {
            return _properties.ContainsKey(key);
        }

        // A missing key gives null, as the host's set does.
        public ActionProperty this[string key]
        {
            get
            {
                ActionProperty property;
                return _properties.TryGetValue(key, out property) ? property : null;
            }
        }
    }

    public abstract class ClientActionControl : UserControl
    {
        public abstract bool Validate(out string reason);
        public abstract IActionPropertySet ActionProperties { get; set; }
    }

    public interface IUserAction
    {
        Bitmap ActionIcon { get; }
        ClientActionControl ClientActionControl { get; }
        event EventHandler<EventArgs> OnUserOptionChanged;
        bool Blocking { get; }
        bool CanCoexist { get; }
        bool Explicit { get; }
        ILanguageExtension LanguageSupport { get; }
        string Name { get; }
        RunAt[] Runat { get; }
        ChannelType[] SupportedChannels { get; }
        ISupportedFileCollection SupportedFileCollection { get; }
        bool Template { get; }
        Stream Execute(Stream input, IActionPropertySet properties, ref Dictionary<string, string> streamProperties);
        IActionPropertySet MergeProperties(IActionPropertySet[] sets);
    }
}
