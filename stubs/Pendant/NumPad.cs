// Stand-in for the teach pendant SDK (not the real SDK): the numeric pad, a control shown on the
// view. Its keys type into the Target TextBox; OK and Cancel hide it and raise Closed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls
{
    public class TpsCtrlNumPadWrapper : UserControl
    {
        private readonly Label _limits = new Label { Location = new Point(4, 4), Size = new Size(192, 60) };

        public TpsCtrlNumPadWrapper()
        {
            Size = new Size(200, 280);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(_limits);
            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ".", "-", "<-", "OK", "Cancel" };
            for (int i = 0; i < keys.Length; i++)
            {
                var key = new System.Windows.Forms.Button { Text = keys[i], Bounds = new Rectangle(4 + i % 3 * 64, 68 + i / 3 * 42, 62, 40) };
                key.Click += Key_Click;
                Controls.Add(key);
            }
        }

        public event EventHandler Closed;

        public double Min { get; set; }
        public double Max { get; set; }
        public bool DisplayLimits { get; set; }
        public string LimitTitleText { get; set; }
        public DialogResult DialogResult { get; private set; }
        public System.Windows.Forms.TextBox Target { get; set; }

        public Font LimitFont
        {
            get { return _limits.Font; }
            set { _limits.Font = value; }
        }

        public TargetWrapper TargetWrapper
        {
            get { return new TargetWrapper(Target); }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            _limits.Text = DisplayLimits ? LimitTitleText + "\nMin: " + Min + "\nMax: " + Max : string.Empty;
            base.OnVisibleChanged(e);
        }

        private void Key_Click(object sender, EventArgs e)
        {
            string key = ((Control)sender).Text;
            if (key == "OK" || key == "Cancel")
            {
                DialogResult = key == "OK" ? DialogResult.OK : DialogResult.Cancel;
                Visible = false;
                if (Closed != null) Closed(this, EventArgs.Empty);
            }
            else if (key == "<-")
            {
                if (Target.SelectionLength == 0 && Target.SelectionStart > 0)
                {
                    Target.Select(Target.SelectionStart - 1, 1);
                }
                Target.SelectedText = string.Empty;
            }
            else
            {
                Target.SelectedText = key;
            }
        }
    }

    /// <summary>The pad's hold on its Target TextBox.</summary>
    public class TargetWrapper
    {
        public TargetWrapper(System.Windows.Forms.TextBox textBox)
        {
            TextBox = textBox;
        }

        public System.Windows.Forms.TextBox TextBox { get; private set; }

        public void SelectAll()
        {
            TextBox.SelectAll();
        }

        public bool Focus()
        {
            return TextBox.Focus();
        }
    }
}
