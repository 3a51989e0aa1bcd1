// Stand-in for the vbAccelerator hot key components (vbAccelerator.Components.HotKey and
// vbAccelerator.Libraries.Win32), which register system-wide hot keys through Windows. Here a
// registered key combination is only seen while a window of the program has the focus: a message
// filter watches the key-down messages of all the program's windows and raises HotKeyPressed.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace vbAccelerator.Components.HotKey
{
    public class HotKey
    {
        [Flags]
        public enum HotKeyModifiers
        {
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            Windows = 8
        }

        public HotKey(string name, Keys keyCode, HotKeyModifiers modifiers)
        {
            Name = name;
            KeyCode = keyCode;
            Modifiers = modifiers;
        }

        public string Name { get; }
        public Keys KeyCode { get; }
        public HotKeyModifiers Modifiers { get; }
    }

    public class HotKeyPressedEventArgs : EventArgs
    {
        public HotKeyPressedEventArgs(HotKey hotKey)
        {
            HotKey = hotKey;
        }

        public HotKey HotKey { get; }
    }

    public delegate void HotKeyPressedEventHandler(object sender, HotKeyPressedEventArgs e);

    /// <summary>
    /// The registered hot keys; a combination can be registered only once, as with Windows.
    /// </summary>
    public class HotKeyCollection
    {
        internal List<HotKey> m_List = new List<HotKey>();

        public void Add(HotKey hotKey)
        {
            foreach (HotKey HK in m_List)
            {
                if (HK.KeyCode == hotKey.KeyCode && HK.Modifiers == hotKey.Modifiers)
                    throw new InvalidOperationException("The key combination is already registered.");
            }
            m_List.Add(hotKey);
        }

        public void Clear()
        {
            m_List.Clear();
        }
    }

    public class HotKeyForm : Form, IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;

        public event HotKeyPressedEventHandler HotKeyPressed;

        public HotKeyForm()
        {
            HotKeys = new HotKeyCollection();
            Application.AddMessageFilter(this);
        }

        public HotKeyCollection HotKeys { get; }

        /// <summary>
        /// A key-down that matches a registered combination raises HotKeyPressed and goes no
        /// further, like a key taken by a Windows hot key.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                return false;

            Keys Key = (Keys)((int)m.WParam & 0xFFFF);
            HotKey.HotKeyModifiers Modifiers = HotKey.HotKeyModifiers.None;
            if ((Control.ModifierKeys & Keys.Alt) != 0) Modifiers |= HotKey.HotKeyModifiers.Alt;
            if ((Control.ModifierKeys & Keys.Control) != 0) Modifiers |= HotKey.HotKeyModifiers.Control;
            if ((Control.ModifierKeys & Keys.Shift) != 0) Modifiers |= HotKey.HotKeyModifiers.Shift;

            foreach (HotKey HK in HotKeys.m_List)
            {
                if (HK.KeyCode == Key && HK.Modifiers == Modifiers)
                {
                    if (HotKeyPressed != null)
                        HotKeyPressed(this, new HotKeyPressedEventArgs(HK));
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }
    }
}

namespace vbAccelerator.Libraries.Win32
{
    public static class Win32Native
    {
        /// <summary>
        /// The handle of the program's active window, or IntPtr.Zero when none of its windows
        /// is active (other programs' windows are not visible from here).
        /// </summary>
        public static IntPtr GetForegroundWindow()
        {
            Form Active = Form.ActiveForm;
            return Active == null ? IntPtr.Zero : Active.Handle;
        }
    }
}
