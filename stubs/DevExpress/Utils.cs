// Stand-in for DevExpress Utils (no registry serves DevExpress): appearance, format and menu
// objects, and the look-and-feel settings, which the stand-in keeps but does not render as skins.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        Default,
        True,
        False,
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far,
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom,
    }

    /// <summary>
    /// Formats a value with FormatString, e.g. "d" for a short date.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable
                ? ((IFormattable)value).ToString(FormatString, null) : value.ToString();
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceObject
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Skin,
    }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public LookAndFeelStyle Style { get; set; }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }

        public Brush GetSolidBrush(Color color)
        {
            // Each call makes a new brush that the caller must dispose, whereas the library's
            // cache keeps and reuses its brushes and disposes of them itself.
            return new SolidBrush(color);
        }
    }

    public class GroupObjectInfoArgs
    {
        public AppearanceObject AppearanceCaption { get; set; }
    }

    public class ObjectPainter
    {
        public void DrawCaption(GroupObjectInfoArgs info, string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            // The info argument is not used here, and the text goes to the internal Graphics,
            // which stays null until set, so an earlier call throws; the library draws through the
            // info's graphics cache.
            Graphics.DrawString(text, font, brush, bounds, format);
        }

        internal Graphics Graphics { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// A menu entry; Click calls the handler with the item itself as sender.
    /// </summary>
    public class DXMenuItem
    {
        private readonly EventHandler click;

        public DXMenuItem(string caption) : this(caption, null)
        {
        }

        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            this.click = click;
        }

        public string Caption { get; set; }
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// What a click on the shown entry does.
        /// </summary>
        public virtual void PerformClick()
        {
            click?.Invoke(this, EventArgs.Empty);
        }

        internal virtual ToolStripItem CreateToolStripItem()
        {
            return new ToolStripMenuItem(Caption, null, (sender, e) => PerformClick());
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        /// <summary>
        /// The image is ignored here, and a click calls checkedChanged without flipping Checked,
        /// whereas the library's check item shows the image and toggles Checked on a click before
        /// raising its change event.
        /// </summary>
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption, checkedChanged)
        {
            Checked = check;
        }

        public bool Checked { get; set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = (ToolStripMenuItem)base.CreateToolStripItem();
            item.Checked = Checked;
            return item;
        }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem(string caption) : base(caption)
        {
        }

        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption);
            AddItems(item.DropDownItems);
            return item;
        }

        internal void AddItems(ToolStripItemCollection target)
        {
            foreach (DXMenuItem child in Items)
            {
                if (child.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                target.Add(child.CreateToolStripItem());
            }
        }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() : base(null)
        {
        }

        /// <summary>
        /// Shows the menu as a context menu strip at the given point of the control.
        /// </summary>
        internal void Show(Control control, Point location)
        {
            var strip = new ContextMenuStrip();
            AddItems(strip.Items);
            strip.Show(control, location);
        }
    }
}
