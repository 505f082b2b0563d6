// Stand-in for DevComponents.DotNetBar (ContextMenuBar, BaseItem, ButtonItem, ToastNotification,
// ElementStyle and the enums the designer code names): menus are shown as a WinForms
// ContextMenuStrip with ToolStripMenuItems, the toast as a Label removed by a Timer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Corner shapes (kept only).</summary>
    public enum eCornerType
    {
        Square
    }

    /// <summary>Bar looks (kept only).</summary>
    public enum eDotNetBarStyle
    {
        Office2003,
        Office2007,
        StyleManagerControlled
    }

    /// <summary>Docking sides (kept only).</summary>
    public enum eDockSide
    {
        Document
    }

    /// <summary>Shortcut keys of an item; each value is the WinForms Keys value.</summary>
    public enum eShortcut
    {
        CtrlE = Keys.Control | Keys.E,
        Del = Keys.Delete
    }

    /// <summary>Look of a tree or node (kept only).</summary>
    public class ElementStyle
    {
        /// <summary>Style name.</summary>
        public string Name { get; set; }
        /// <summary>Style class.</summary>
        public string Class { get; set; }
        /// <summary>Corner shape.</summary>
        public eCornerType CornerType { get; set; }
        /// <summary>Text colour.</summary>
        public Color TextColor { get; set; }
    }

    /// <summary>A menu item; its SubItems open as a sub-menu.</summary>
    public class BaseItem
    {
        /// <summary>Shown text.</summary>
        public string Text { get; set; }
        /// <summary>Item name.</summary>
        public string Name { get; set; }
        /// <summary>Shown image.</summary>
        public Image Image { get; set; }
        /// <summary>False leaves the item out of the menu.</summary>
        public bool Visible { get; set; } = true;
        /// <summary>True puts a separator before the item.</summary>
        public bool BeginGroup { get; set; }
        /// <summary>Stored only.</summary>
        public bool AutoExpandOnClick { get; set; }
        /// <summary>Items of the sub-menu.</summary>
        public List<BaseItem> SubItems { get; } = new List<BaseItem>();
        /// <summary>Keys that click the item while its menu's control has the focus.</summary>
        public List<eShortcut> Shortcuts { get; } = new List<eShortcut>();

        /// <summary>Raised when the item is clicked.</summary>
        public event EventHandler Click;

        /// <summary>Raises Click (for the menu, shortcuts and tests).</summary>
        public void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The visible items as menu items, with separators for BeginGroup.</summary>
        internal static ToolStripItem[] ToMenu(List<BaseItem> items)
        {
            List<ToolStripItem> menu = new List<ToolStripItem>();
            foreach (BaseItem item in items.FindAll(i => i.Visible))
            {
                if (item.BeginGroup && menu.Count > 0)
                    menu.Add(new ToolStripSeparator());
                ToolStripMenuItem mi = new ToolStripMenuItem(item.Text, item.Image, (s, e) => item.RaiseClick());
                mi.ShortcutKeyDisplayString = string.Join(", ", item.Shortcuts);
                mi.DropDownItems.AddRange(ToMenu(item.SubItems));
                menu.Add(mi);
            }
            return menu.ToArray();
        }

        /// <summary>The visible item (or sub-item) with the shortcut keys.</summary>
        internal static BaseItem Find(List<BaseItem> items, Keys keys)
        {
            foreach (BaseItem item in items.FindAll(i => i.Visible))
            {
                BaseItem found = item.Shortcuts.Contains((eShortcut)keys) ? item : Find(item.SubItems, keys);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    /// <summary>A button item.</summary>
    public class ButtonItem : BaseItem
    {
    }

    /// <summary>Holds context menus and opens them on controls; not seen at run time.</summary>
    public class ContextMenuBar : Control, ISupportInitialize
    {
        /// <summary>Creates the hidden bar.</summary>
        public ContextMenuBar()
        {
            Visible = false;
        }

        /// <summary>The menus.</summary>
        public List<BaseItem> Items { get; } = new List<BaseItem>();
        /// <summary>Stored only.</summary>
        public bool AntiAlias { get; set; }
        /// <summary>Stored only.</summary>
        public bool IsMaximized { get; set; }
        /// <summary>Stored only.</summary>
        public bool Stretch { get; set; }
        /// <summary>Stored only.</summary>
        public eDotNetBarStyle Style { get; set; }
        /// <summary>Stored only.</summary>
        public eDockSide DockSide { get; set; }

        /// <summary>A right click on control opens the sub-items of item as a context menu.</summary>
        public void SetContextMenuEx(Control control, BaseItem item)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            control.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Right)
                    return;
                strip.Items.Clear();
                strip.Items.AddRange(BaseItem.ToMenu(item.SubItems));
                strip.Show(control, e.Location);
            };
            control.KeyDown += (s, e) =>
            {
                BaseItem found = BaseItem.Find(item.SubItems, e.KeyData);
                if (found == null)
                    return;
                found.RaiseClick();
                e.Handled = true;
            };
        }

        /// <summary>Does nothing.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Does nothing.</summary>
        public void EndInit()
        {
        }
    }

    /// <summary>Shows a short text over a control for a few seconds.</summary>
    public static class ToastNotification
    {
        /// <summary>The text shown last.</summary>
        public static string LastText { get; private set; }

        /// <summary>Shows text over control for three seconds.</summary>
        public static void Show(Control control, string text)
        {
            LastText = text;
            Label label = new Label { Text = text, AutoSize = true, BackColor = Color.LightYellow, BorderStyle = BorderStyle.FixedSingle, Padding = new Padding(8), UseCompatibleTextRendering = true };
            control.Controls.Add(label);
            label.Location = new Point((control.ClientSize.Width - label.Width) / 2, (control.ClientSize.Height - label.Height) / 2);
            label.BringToFront();
            Timer timer = new Timer { Interval = 3000, Enabled = true };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                label.Dispose();
            };
        }
    }
}
