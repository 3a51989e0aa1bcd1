/*
 * Tests frmMain's hot key handling without a keyboard. PressKey builds a WM_KEYDOWN message and
 * hands it to frmMain's IMessageFilter, and each test reads the effect on Settings.Volume. The
 * first test registers volume keys directly in frm.HotKeys and steps the volume up, back down, and
 * against its top limit. The second test opens the hot key dialog through the private menu
 * handler, has it closed without saving, and then checks that the key still works.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Universal_JukeBox;
using vbAccelerator.Components.HotKey;
using Xunit;

namespace JukeBox.Tests
{
    public class HostJobsTests
    {
        /// <summary>
        /// Win32 message number for a key press.
        /// </summary>
        const int WM_KEYDOWN = 0x100;

        // A key-down message as the hot key form sees it among the program's messages.
        static bool PressKey(frmMain frm, Keys key)
        {
            // The key code travels in wParam and lParam is zero; reading frm.Handle makes the form
            // create its window.
            Message m = Message.Create(frm.Handle, WM_KEYDOWN, (IntPtr)(int)key, IntPtr.Zero);
            // A true result means the filter consumed the message as a hot key.
            return ((IMessageFilter)frm).PreFilterMessage(ref m);
        }

        [Fact]
        public void VolumeHotKeysStepTheVolumeByTheNamesTheHotKeyDialogSaves()
        {
            using (frmMain frm = new frmMain())
            {
                // The names as frmHotkeyDefine stores them, in mixed case; frmMain compares lower case.
                frm.HotKeys.Add(new HotKey("hkVolumeUp", Keys.F9, HotKey.HotKeyModifiers.None));
                frm.HotKeys.Add(new HotKey("hkVolumeDown", Keys.F10, HotKey.HotKeyModifiers.None));
                // Starting at the midpoint leaves room for the volume to move either way.
                frm.Settings.Volume = 0.5f;

                Assert.True(PressKey(frm, Keys.F9));
                float up = frm.Settings.Volume;
                Assert.True(up > 0.5f);

                Assert.True(PressKey(frm, Keys.F10));
                // One step up and one down lands back on 0.5, compared to 4 decimal places because
                // of float rounding.
                Assert.Equal(0.5f, frm.Settings.Volume, 4);

                // At full volume the up key does nothing more.
                frm.Settings.Volume = 1f;
                // The return value is not checked here, only that the volume stays at 1.
                PressKey(frm, Keys.F9);
                Assert.Equal(1f, frm.Settings.Volume);
            }
        }

        [Fact]
        public void HotKeysStillWorkAfterTheHotKeyDialogIsCancelled()
        {
            using (frmMain frm = new frmMain())
            {
                // Settings.HotKeys is cleared so that the only key the dialog sees is the one the
                // test adds.
                frm.Settings.HotKeys.Clear();
                frm.Settings.HotKeys.Add(new HotKey("hkVolumeUp", Keys.F9, HotKey.HotKeyModifiers.None));
                // The same HotKey object is registered with the form as is held in the settings.
                frm.HotKeys.Add(frm.Settings.HotKeys[0]);
                frm.Settings.Volume = 0.5f;

                MethodInfo edit = typeof(frmMain).GetMethod("editHotkeysToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                // The dialog is closed without OK, and exactly one frmHotkeyDefine is expected to
                // have been shown.
                Assert.Equal(1, TestFiles.RunClosingForms("frmHotkeyDefine", () => edit.Invoke(frm, new object[] { null, EventArgs.Empty })));

                Assert.True(PressKey(frm, Keys.F9));
                Assert.True(frm.Settings.Volume > 0.5f);
            }
        }
    }
}
