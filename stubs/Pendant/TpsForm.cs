// Stand-in for the teach pendant SDK (not the real SDK): the base of every view, a Windows Forms
// Form whose MainMenu items show as a command bar along the bottom, and the menu item.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
    public class TpsForm : Form
    {
        private const int BarHeight = 44;
        private readonly ContextMenu _mainMenu = new ContextMenu();
        private readonly FlowLayoutPanel _bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = BarHeight, WrapContents = false };

        public TpsForm()
        {
            StartPosition = FormStartPosition.Manual;
            Controls.Add(_bar);
        }

        /// <summary>The items of the command bar; an item with MenuItems opens them as a popup.</summary>
        public Menu MainMenu
        {
            get { return _mainMenu; }
        }

        /// <summary>Shows the view over its parent, or as soon as the parent shows, and returns at
        /// once.</summary>
        public void ShowMe(Control parent)
        {
            Form owner = parent as Form ?? (parent == null ? null : parent.FindForm());
            if (owner != null && !owner.Visible)
            {
                EventHandler showLater = null;
                showLater = delegate
                {
                    owner.VisibleChanged -= showLater;
                    ShowMe(owner);
                };
                owner.VisibleChanged += showLater;
            }
            else if (owner != null)
            {
                Location = owner.Location;
                Show(owner);
            }
            else
            {
                Show();
            }
        }

        /// <summary>Closes the view, raising Closing and Closed, once the caller's event has been
        /// handled, as the pendant host does.</summary>
        public void CloseMe()
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(Close));
            }
            else
            {
                Close();
            }
        }

        /// <summary>The view's Size is its content; the command bar is added below it.</summary>
        protected override void OnLoad(EventArgs e)
        {
            int bar = _mainMenu.MenuItems.Count > 0 ? BarHeight : 0;
            _bar.Visible = bar > 0;
            ClientSize = new Size(Width, Height + bar);
            foreach (System.Windows.Forms.MenuItem item in _mainMenu.MenuItems)
            {
                _bar.Controls.Add(CreateBarButton((MenuItem)item));
            }
            base.OnLoad(e);
        }

        private System.Windows.Forms.Button CreateBarButton(MenuItem item)
        {
            var button = new System.Windows.Forms.Button
            {
                Text = item.Text,
                Image = item.Image,
                Size = new Size(item.Width, BarHeight - 6),
                Margin = new Padding(0, 3, 0, 3),
                Enabled = item.Enabled
            };
            item.EnabledChanged += delegate { button.Enabled = item.Enabled; };
            button.Click += delegate
            {
                item.PerformClick();
                if (item.MenuItems.Count > 0)
                {
                    var popup = new ContextMenuStrip();
                    foreach (System.Windows.Forms.MenuItem child in item.MenuItems)
                    {
                        System.Windows.Forms.MenuItem chosen = child;
                        popup.Items.Add(child.Text, null, delegate { chosen.PerformClick(); }).Enabled = child.Enabled;
                    }
                    popup.Show(button, new Point(0, -popup.PreferredSize.Height));
                }
            };
            return button;
        }
    }

    public class MenuItem : System.Windows.Forms.MenuItem
    {
        internal event EventHandler EnabledChanged;

        public bool DockToRight { get; set; }
        public Image Image { get; set; }
        public Image ImageSelected { get; set; }
        public bool Pressed { get; set; }
        public bool Toggle { get; set; }
        public int Width { get; set; } = 106;

        /// <summary>Shown on the item's button in the command bar.</summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                if (EnabledChanged != null) EnabledChanged(this, EventArgs.Empty);
            }
        }
    }
}
