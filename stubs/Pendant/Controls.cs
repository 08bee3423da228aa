// Stand-in for the teach pendant SDK (not the real SDK): its controls, each derived from the
// Windows Forms control of the same kind, its fonts and its enums.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
    /// <summary>
    /// Imitates the pendant SDK controls by subclassing the Windows Forms ones and mapping their
    /// extra properties onto base properties; several extra properties, such as CaretVisible,
    /// LineStyle, Orientation and HeaderSorter, are only stored and change nothing shown.
    /// </summary>
    public enum ContentAlignmentDRAVEVIO
    {
        TopLeft = ContentAlignment.TopLeft,
        MiddleLeft = ContentAlignment.MiddleLeft,
        MiddleCenter = ContentAlignment.MiddleCenter
    }

    public enum HorAlign { Left, Center }

    public enum VerAlign { Top, Middle }

    public enum LineStyle { None, Grey }

    public enum SortOrder { None, Ascending, Descending }

    public enum BarValuePlacement { Left, Right }

    public static class TpsFont
    {
        public static Font Font10b { get; } = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
        public static Font Font11b { get; } = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold);
        public static Font Font12b { get; } = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
        public static Font Font13 { get; } = new Font(FontFamily.GenericSansSerif, 13);
        public static Font Font14b { get; } = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
    }

    public class Button : System.Windows.Forms.Button
    {
        public BorderStyle BorderStyle { get; set; }

        public new ContentAlignmentDRAVEVIO TextAlign
        {
            get { return (ContentAlignmentDRAVEVIO)base.TextAlign; }
            set { base.TextAlign = (ContentAlignment)value; }
        }
    }

    public class TextBox : System.Windows.Forms.TextBox
    {
        public bool CaretVisible { get; set; }
        public bool SelectionVisible { get; set; }
    }

    public class DataEditor : TextBox
    {
    }

    /// <summary>A number box: setting Value shows it and repaints, raising Paint; a typed number
    /// becomes the Value on Enter or when the box is left.</summary>
    public class NumEditor : TextBox
    {
        private decimal _value;

        /// <summary>Raised on each repaint that setting Value makes.</summary>
        public new event PaintEventHandler Paint;

        public decimal Minimum { get; set; }
        public decimal Maximum { get; set; }

        /// <summary>
        /// Minimum and Maximum are not checked here, so any decimal, whether set in code or typed,
        /// becomes the Value.
        /// </summary>
        public decimal Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Text = value.ToString();
                Refresh();
                if (Paint != null)
                {
                    using (Graphics g = CreateGraphics())
                    {
                        Paint(this, new PaintEventArgs(g, ClientRectangle));
                    }
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                TakeTypedValue();
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            TakeTypedValue();
            base.OnLeave(e);
        }

        private void TakeTypedValue()
        {
            decimal typed;
            if (decimal.TryParse(Text, out typed) && typed != _value)
            {
                Value = typed;
            }
        }
    }

    /// <summary>A label whose Title and Text are one shown text.</summary>
    public class TpsLabel : Label
    {
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public ContentAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }
    }

    public class GroupBox : System.Windows.Forms.GroupBox
    {
        public HorAlign HorizontalAlign { get; set; }
        public VerAlign VerticalAlign { get; set; }
        public LineStyle LineStyle { get; set; }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }
    }

    public class PictureBox : System.Windows.Forms.PictureBox
    {
    }

    public class RadioButton : System.Windows.Forms.RadioButton
    {
    }

    /// <summary>A drop-down list. Setting SelectedIndex or choosing an item raises
    /// SelectedIndexChanged; removing the selected item or clearing the items drops the
    /// selection without it.</summary>
    public class ComboBox : System.Windows.Forms.ComboBox
    {
        private bool _settingIndex;

        public ComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                _settingIndex = true;
                base.SelectedIndex = value;
                _settingIndex = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (_settingIndex || SelectedIndex >= 0)
            {
                base.OnSelectedIndexChanged(e);
            }
        }
    }

    public class ColumnHeader : System.Windows.Forms.ColumnHeader
    {
        public object HeaderSorter { get; set; }
    }

    public class ListViewItem : System.Windows.Forms.ListViewItem
    {
    }

    public class ListViewSubItem : System.Windows.Forms.ListViewItem.ListViewSubItem
    {
    }

    /// <summary>A list of rows in which one row is selected by its index. Rebuilding the rows
    /// drops the selection, and Refresh shows the selected row; each tap on a row raises ItemActivate.
    /// </summary>
    public class ListView : System.Windows.Forms.ListView
    {
        private System.Windows.Forms.ListViewItem _selectedItem;

        public ListView()
        {
            FullRowSelect = true;
            MultiSelect = false;
        }

        /// <summary>
        /// The small image list's height sets the row height, so setting this installs a
        /// one-pixel-wide image list of that height; ImageList accepts heights from 1 to 256 only.
        /// </summary>
        public int ItemHeigth
        {
            get { return SmallImageList == null ? 0 : SmallImageList.ImageSize.Height; }
            set { SmallImageList = new ImageList { ImageSize = new Size(1, value) }; }
        }

        public bool ShowSelection
        {
            get { return !HideSelection; }
            set { HideSelection = !value; }
        }

        public new SortOrder Sorting
        {
            get { return (SortOrder)base.Sorting; }
            set { base.Sorting = (System.Windows.Forms.SortOrder)value; }
        }

        public int SelectedIndex
        {
            get { return _selectedItem != null && _selectedItem.ListView == this ? _selectedItem.Index : -1; }
            set
            {
                _selectedItem = value >= 0 && value < Items.Count ? Items[value] : null;
                ShowSelectedIndex();
            }
        }

        public System.Windows.Forms.ListViewItem SelectedItem
        {
            get { return SelectedIndex < 0 ? null : Items[SelectedIndex]; }
        }

        public override void Refresh()
        {
            ShowSelectedIndex();
            base.Refresh();
        }

        private void ShowSelectedIndex()
        {
            if (SelectedIndex >= 0 && !Items[SelectedIndex].Selected)
            {
                Items[SelectedIndex].Selected = true;
                Items[SelectedIndex].Focused = true;
                EnsureVisible(SelectedIndex);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndices.Count > 0)
            {
                _selectedItem = SelectedItems[0];
            }
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (GetItemAt(e.X, e.Y) != null)
            {
                base.OnItemActivate(EventArgs.Empty);
            }
        }

        /// <summary>Only a tap activates a row (see OnMouseClick).</summary>
        protected override void OnItemActivate(EventArgs e)
        {
        }
    }

    /// <summary>A bar showing a value from 0 to 100.</summary>
    public class BarGraph : ProgressBar
    {
        public Orientation Orientation { get; set; }
        public BarValuePlacement ValuePlacement { get; set; }

        public Color BarColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        /// <summary>
        /// The decimal is truncated to an int, so 42.9 shows as 42; the ProgressBar beneath still
        /// throws for values outside its Minimum and Maximum, which default to 0 and 100.
        /// </summary>
        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = (int)value; }
        }
    }
}
