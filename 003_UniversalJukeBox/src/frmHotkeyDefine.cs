/*
 * Edits which global hotkey, if any, triggers each of a fixed set of player actions. On load, each
 * action's key and modifiers are read from the owner's Settings into the m_Keys and m_Modifiers
 * arrays, which the editing handlers change in place. Every change goes through ShowAction, which
 * refreshes the controls and the list row. OK rebuilds Settings.HotKeys from those arrays, so
 * Cancel leaves the settings untouched.
 */
using System;
using System.Windows.Forms;
using vbAccelerator.Components.HotKey;
namespace Universal_JukeBox
{
    /// <summary>
    /// Edits the owner's Settings.HotKeys: one row per action that frmMain.hotKey_Pressed
    /// handles by name. A key is set by pressing it in the key box (with Ctrl, Alt or Shift
    /// held, or ticked); Windows can only be ticked. OK replaces Settings.HotKeys with the
    /// actions that have a key; the caller registers them again.
    /// </summary>
    public partial class frmHotkeyDefine : System.Windows.Forms.Form
    {
        // The names hotKey_Pressed compares in lower case, and the text shown for each.
        private static readonly string[] m_Names = { "hkPlayStop", "hkPauseContinue", "hkPreviousTrack", "hkNextTrack",
            "hkPreviousList", "hkNextList", "hkAddToPlaylist", "hkSeekBackward", "hkSeekForward",
            "hkVolumeDown", "hkVolumeUp", "hkMute" };
        /// <summary>
        /// Parallel to m_Names: entry i is the list caption for action i, and list row i stands for
        /// action i.
        /// </summary>
        private static readonly string[] m_Captions = { "Play", "Pause / Continue", "Previous track", "Next track",
            "Previous list", "Next list", "Add playing track to the default playlist", "Seek backward", "Seek forward",
            "Volume down", "Volume up", "Mute" };
        /// <summary>
        /// Working copy, indexed like m_Names; Keys.None means the action has no hotkey.
        /// </summary>
        private Keys[] m_Keys = new Keys[m_Names.Length];
        private HotKey.HotKeyModifiers[] m_Modifiers = new HotKey.HotKeyModifiers[m_Names.Length];
        /// <summary>
        /// True while ShowAction sets the check boxes, so chkModifier_CheckedChanged ignores the
        /// events this causes.
        /// </summary>
        private bool m_Loading = false;

        public frmHotkeyDefine()
        {
            InitializeComponent();
        }
        private void frmHotkeyDefine_Load(object sender, EventArgs e)
        {
            // The form must be shown with a frmMain as its owner, or this cast fails.
            cSettings Settings = ((frmMain)this.Owner).Settings;
            lstHotKeys.Items.Clear();
            for (int i = 0; i < m_Names.Length; i++)
            {
                m_Keys[i] = Keys.None;
                m_Modifiers[i] = HotKey.HotKeyModifiers.None;
                // Names match case-insensitively; if Settings holds the same name twice, the last
                // match wins.
                for (int j = 0; j < Settings.HotKeys.Count; j++)
                {
                    if (Settings.HotKeys[j].Name.ToLower() == m_Names[i].ToLower())
                    {
                        m_Keys[i] = Settings.HotKeys[j].KeyCode;
                        m_Modifiers[i] = Settings.HotKeys[j].Modifiers;
                    }
                }
                ListViewItem LI = lstHotKeys.Items.Add(m_Captions[i]);
                LI.SubItems.Add(HotKeyText(i));
            }
            // Selecting the first row raises SelectedIndexChanged, which fills the editing
            // controls through ShowAction.
            lstHotKeys.Items[0].Selected = true;
        }
        /// <summary>
        /// For example "Ctrl+Alt+P"; empty when the action has no key.
        /// </summary>
        private string HotKeyText(int i)
        {
            // Modifiers are not shown without a key, because OK drops such an entry.
            if (m_Keys[i] == Keys.None) return "";
            string S = "";
            // The order is fixed at Ctrl, Alt, Shift, Win: Control|Shift with Keys.P gives
            // "Ctrl+Shift+P".
            if ((m_Modifiers[i] & HotKey.HotKeyModifiers.Control) != 0) S += "Ctrl+";
            if ((m_Modifiers[i] & HotKey.HotKeyModifiers.Alt) != 0) S += "Alt+";
            if ((m_Modifiers[i] & HotKey.HotKeyModifiers.Shift) != 0) S += "Shift+";
            if ((m_Modifiers[i] & HotKey.HotKeyModifiers.Windows) != 0) S += "Win+";
            return S + m_Keys[i].ToString();
        }
        private int SelectedAction()
        {
            // The list does not allow multiple selection, so the first selected index is the only
            // one; -1 means no row is selected.
            if (lstHotKeys.SelectedIndices.Count == 0) return -1;
            return lstHotKeys.SelectedIndices[0];
        }
        /// <summary>
        /// Puts the selected action's key and modifiers into the editing controls.
        /// </summary>
        private void ShowAction()
        {
            int i = SelectedAction();
            // Without this guard, each Checked assignment below would rebuild m_Modifiers from
            // boxes not yet updated and lose the stored flags.
            m_Loading = true;
            txtKey.Enabled = chkControl.Enabled = chkAlt.Enabled = chkShift.Enabled = chkWindows.Enabled = cmdClear.Enabled = i >= 0;
            if (i >= 0)
            {
                txtKey.Text = (m_Keys[i] == Keys.None) ? "" : m_Keys[i].ToString();
                chkControl.Checked = (m_Modifiers[i] & HotKey.HotKeyModifiers.Control) != 0;
                chkAlt.Checked = (m_Modifiers[i] & HotKey.HotKeyModifiers.Alt) != 0;
                chkShift.Checked = (m_Modifiers[i] & HotKey.HotKeyModifiers.Shift) != 0;
                chkWindows.Checked = (m_Modifiers[i] & HotKey.HotKeyModifiers.Windows) != 0;
                // Keeps the list row in step with each edit, since every change ends here.
                lstHotKeys.Items[i].SubItems[1].Text = HotKeyText(i);
            }
            m_Loading = false;
        }
        private void lstHotKeys_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowAction();
        }
        private void txtKey_KeyDown(object sender, KeyEventArgs e)
        {
            // Stops the key from reaching the text box; the key is shown only through ShowAction.
            e.SuppressKeyPress = true;
            int i = SelectedAction();
            if (i < 0) return;
            // A modifier alone is not a hotkey; wait for the key pressed with it.
            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Menu
                || e.KeyCode == Keys.LWin || e.KeyCode == Keys.RWin)
                return;
            m_Keys[i] = e.KeyCode;
            // Key events cannot report the Windows key, so only the ticked Windows flag is kept
            // and the other modifiers come from what is held: Win|Alt plus Ctrl+K gives Win|Ctrl
            // with K.
            m_Modifiers[i] &= HotKey.HotKeyModifiers.Windows;
            if (e.Control) m_Modifiers[i] |= HotKey.HotKeyModifiers.Control;
            if (e.Alt) m_Modifiers[i] |= HotKey.HotKeyModifiers.Alt;
            if (e.Shift) m_Modifiers[i] |= HotKey.HotKeyModifiers.Shift;
            ShowAction();
        }
        private void chkModifier_CheckedChanged(object sender, EventArgs e)
        {
            int i = SelectedAction();
            if (m_Loading || i < 0) return;
            // The flags are rebuilt from all four boxes, so any box change sets the whole set.
            m_Modifiers[i] = HotKey.HotKeyModifiers.None;
            if (chkControl.Checked) m_Modifiers[i] |= HotKey.HotKeyModifiers.Control;
            if (chkAlt.Checked) m_Modifiers[i] |= HotKey.HotKeyModifiers.Alt;
            if (chkShift.Checked) m_Modifiers[i] |= HotKey.HotKeyModifiers.Shift;
            if (chkWindows.Checked) m_Modifiers[i] |= HotKey.HotKeyModifiers.Windows;
            ShowAction();
        }
        private void cmdClear_Click(object sender, EventArgs e)
        {
            int i = SelectedAction();
            if (i < 0) return;
            // A cleared action is left out of Settings.HotKeys on OK.
            m_Keys[i] = Keys.None;
            m_Modifiers[i] = HotKey.HotKeyModifiers.None;
            ShowAction();
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            cSettings Settings = ((frmMain)this.Owner).Settings;
            // Settings.HotKeys is replaced, not merged, and is written in m_Names order; actions
            // without a key are skipped even if modifiers are ticked.
            Settings.HotKeys.Clear();
            for (int i = 0; i < m_Names.Length; i++)
            {
                if (m_Keys[i] != Keys.None)
                {
                    Settings.HotKeys.Add(new HotKey(m_Names[i], m_Keys[i], m_Modifiers[i]));
                }
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
