// Stand-in for the teach pendant SDK (not the real SDK): its message box, text pad and file
// dialogs. Each is non-modal: it shows over its parent, returns at once and raises Closed (the
// message box calls its handler) when one of its command bar buttons closes it.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Controllers.FileSystemDomain;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Builds each dialog as a TpsForm whose main menu holds its command buttons; a click closes
    /// the form and then reports the choice, through the handler for the message box or through
    /// DialogResult for the pads and file dialogs.
    /// </summary>
    public delegate void MessageBoxEventHandler(object sender, MessageBoxEventArgs e);

    public class MessageBoxEventArgs : EventArgs
    {
        public MessageBoxEventArgs(DialogResult dialogResult)
        {
            DialogResult = dialogResult;
        }

        public DialogResult DialogResult { get; private set; }
    }

    public static class GTPUMessageBox
    {
        public static void Show(Control parent, MessageBoxEventHandler handler, string text)
        {
            Show(parent, handler, text, null);
        }

        public static void Show(Control parent, MessageBoxEventHandler handler, string text, string caption)
        {
            Show(parent, handler, text, caption, MessageBoxIcon.None, MessageBoxButtons.OK);
        }

        public static void Show(Control parent, MessageBoxEventHandler handler, string text, string caption,
            MessageBoxIcon icon, MessageBoxButtons buttons)
        {
            Show(parent, handler, text, caption, icon, buttons, null);
        }

        public static void Show(Control parent, MessageBoxEventHandler handler, string text, string caption,
            MessageBoxIcon icon, MessageBoxButtons buttons, object data)
        {
            var box = new TpsForm { Text = caption ?? string.Empty, Size = new Size(420, 160) };
            box.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(10) });
            // The icon and data arguments are ignored, and only YesNo gets two buttons; any other
            // MessageBoxButtons value, such as OKCancel, shows OK alone.
            DialogResult[] results = buttons == MessageBoxButtons.YesNo
                ? new[] { DialogResult.Yes, DialogResult.No }
                : new[] { DialogResult.OK };
            foreach (DialogResult result in results)
            {
                var item = new MenuItem { Text = result.ToString() };
                DialogResult chosen = result;
                item.Click += delegate
                {
                    box.CloseMe();
                    if (handler != null) handler(box, new MessageBoxEventArgs(chosen));
                };
                box.MainMenu.MenuItems.Add(item);
            }
            box.ShowMe(parent);
        }
    }

    /// <summary>Base of the pads and dialogs below: OK and Cancel close it with that result.</summary>
    public class TpsDialog : TpsForm
    {
        public TpsDialog()
        {
            AddCloseItem("OK", DialogResult.OK);
            AddCloseItem("Cancel", DialogResult.Cancel);
        }

        private void AddCloseItem(string text, DialogResult result)
        {
            var item = new MenuItem { Text = text };
            item.Click += delegate
            {
                DialogResult = result;
                CloseMe();
            };
            MainMenu.MenuItems.Add(item);
        }
    }

    /// <summary>Text entry: SelectedText is the text in its box.</summary>
    public class AlphaPad : TpsDialog
    {
        private readonly System.Windows.Forms.TextBox _text = new System.Windows.Forms.TextBox { Dock = DockStyle.Top };

        public AlphaPad()
        {
            Size = new Size(420, 80);
            Controls.Add(_text);
            Shown += delegate
            {
                _text.SelectAll();
                _text.Focus();
            };
        }

        public string SelectedText
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }
    }

    /// <summary>Browses the controller's disk: lists its files that the filter allows, takes a
    /// name, and returns it as a "ctrl:" path in FileName.</summary>
    public class GTPUFileDialog : TpsDialog
    {
        private readonly ListBox _files = new ListBox { Dock = DockStyle.Fill };
        private readonly System.Windows.Forms.TextBox _name = new System.Windows.Forms.TextBox { Dock = DockStyle.Top };

        public GTPUFileDialog()
        {
            Controls.Add(_files);
            Controls.Add(_name);
            _files.SelectedIndexChanged += delegate { _name.Text = (string)_files.SelectedItem; };
        }

        public bool AddExtension { get; set; }
        public BorderStyle ControlBorderStyle { get; set; }
        public string DefaultExt { get; set; }
        public string Filter { get; set; }
        public int FilterIndex { get; set; } = 1;
        public bool FormAppearance { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; set; }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            string[] filters = (Filter ?? "All files|*.*").Split('|');
            // Filter alternates labels and patterns, so FilterIndex n takes entry 2n-1: with
            // "Xml|*.xml|All|*.*", index 2 gives "*.*", and an index past the end gives the last
            // entry.
            string pattern = filters[Math.Min(2 * FilterIndex, filters.Length) - 1];
            _files.Items.Clear();
            foreach (string path in Directory.GetFiles(FileSystem.Disk, pattern, SearchOption.AllDirectories))
            {
                _files.Items.Add(FileSystem.ControllerPath(path));
            }
            _name.Text = FileName == null ? InitialDirectory : (InitialDirectory == null ? FileName : InitialDirectory + "/" + FileName);
            base.OnLoad(e);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                FileName = _name.Text.StartsWith("ctrl:") ? _name.Text : "ctrl:" + _name.Text;
            }
            base.OnClosing(e);
        }
    }

    public class GTPUSaveFileDialog : GTPUFileDialog
    {
        public bool OverwritePrompt { get; set; }
    }

    public class GTPUOpenFileDialog : GTPUFileDialog
    {
    }
}
