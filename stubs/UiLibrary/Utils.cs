// Stand-in for the commercial UI library (DevExpress.Utils, .Utils.Menu and .LookAndFeel), built on
// Windows Forms. Appearance and look-and-feel settings are plain holders; the menu item is real.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum Trimming { Default, EllipsisCharacter }

    /// <summary>Appearance settings; accepted and kept, not applied.</summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A context menu entry; Click is raised with the item itself as sender.</summary>
    public class DXMenuItem
    {
        public DXMenuItem(string caption, EventHandler click, Image image)
        {
            Caption = caption;
            Image = image;
            if (click != null) Click += click;
        }

        public string Caption { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;

        /// <summary>Raises Click as choosing the item in its menu does.</summary>
        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; }
    }
}
