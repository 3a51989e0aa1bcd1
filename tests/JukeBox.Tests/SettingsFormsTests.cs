/*
 * These tests drive the settings dialogs headlessly by reading their private controls through
 * reflection and pressing their buttons. Any message box a click raises is closed by a timer, and
 * the count of boxes closed is checked. Each test then checks the dialog's DialogResult or
 * visibility and the settings held by a main form. Two tests also save those settings to a
 * temporary file and load them into a fresh cSettings to check what survives the round trip.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Universal_JukeBox;
using vbAccelerator.Components.HotKey;
using Xunit;

namespace JukeBox.Tests
{
    public class SettingsFormsTests
    {
        /// <summary>
        /// Reads a non-public instance field by its designer name; a wrong name makes GetField give
        /// null, so the call throws NullReferenceException instead of returning a default.
        /// </summary>
        static T Control<T>(Form f, string name)
        {
            return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// Gives how many message boxes were shown and closed during the click, so an expected
        /// count of 1 means exactly one warning was raised.
        /// </summary>
        static int ClickClosingMessageBoxes(Button b)
        {
            return TestFiles.RunClosingMessageBoxes(b.PerformClick);
        }

        [Fact]
        public void AskPasswordClosesWithOkOnlyForTheRightPassword()
        {
            frmAskPassword frm = new frmAskPassword();
            // The dialog is given a hash, not the plain text, so it must hash what is typed before
            // comparing.
            frm.PasswordToAsk = cSettings.HashPassword("abc");
            frm.Show();
            TextBox txt = Control<TextBox>(frm, "txtPassword");
            Button ok = Control<Button>(frm, "cmdOK");

            txt.Text = "abd";
            // A wrong password shows one box, leaves the dialog open and clears the entry.
            Assert.Equal(1, ClickClosingMessageBoxes(ok));
            Assert.True(frm.Visible);
            Assert.Equal("", txt.Text);

            txt.Text = "abc";
            // No box is expected for the right password, so the click runs without the closing
            // timer.
            ok.PerformClick();
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            frm.Dispose();
        }

        [Fact]
        public void ChangePasswordNeedsTheOldOneAndAMatchingConfirmation()
        {
            frmMain main = new frmMain();
            main.Settings.Password = cSettings.HashPassword("old");
            frmPassword frm = new frmPassword();
            // The new password ends up in the owner's Settings, as the later checks show, so the
            // dialog needs main as its owner.
            frm.Owner = main;
            frm.Show();
            Control<TextBox>(frm, "txtNewPassword").Text = "Secret42";
            Control<TextBox>(frm, "txtConfirmPassword").Text = "Secret42";
            Button ok = Control<Button>(frm, "cmdOK");

            Control<TextBox>(frm, "txtOldPassword").Text = "wrong";
            // A wrong old password must raise one box and leave the stored hash untouched.
            Assert.Equal(1, ClickClosingMessageBoxes(ok));
            Assert.True(cSettings.PasswordMatches("old", main.Settings.Password));

            Control<TextBox>(frm, "txtOldPassword").Text = "old";
            Control<TextBox>(frm, "txtConfirmPassword").Text = "Secret24";
            // A confirmation that differs by two swapped digits is refused the same way.
            Assert.Equal(1, ClickClosingMessageBoxes(ok));
            Assert.True(cSettings.PasswordMatches("old", main.Settings.Password));

            Control<TextBox>(frm, "txtConfirmPassword").Text = "Secret42";
            ok.PerformClick();
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            Assert.True(cSettings.PasswordMatches("Secret42", main.Settings.Password));
            Assert.False(cSettings.PasswordMatches("old", main.Settings.Password));
            frm.Dispose();

            // The settings file holds no plain password, and one saved plain by an earlier build
            // still lets its owner in.
            string path = Path.Combine(Path.GetTempPath(), "jbpw" + Guid.NewGuid().ToString("N") + ".dat");
            main.Settings.SaveSettings(path);
            Assert.DoesNotContain("Secret42", File.ReadAllText(path));
            cSettings loaded = new cSettings();
            loaded.LoadSettings(path);
            Assert.True(cSettings.PasswordMatches("Secret42", loaded.Password));
            main.Settings.Password = "plain";
            main.Settings.SaveSettings(path);
            loaded.LoadSettings(path);
            Assert.True(cSettings.PasswordMatches("plain", loaded.Password));
            File.Delete(path);
            main.Dispose();
        }

        [Fact]
        public void HotKeyPressedInTheDialogIsSavedAndLoadedBack()
        {
            frmMain main = new frmMain();
            frmHotkeyDefine frm = new frmHotkeyDefine();
            frm.Owner = main;
            frm.Show();
            ListView lst = Control<ListView>(frm, "lstHotKeys");
            // Item 0 starts selected; it is cleared so only the tenth entry takes the key.
            lst.Items[0].Selected = false;
            lst.Items[9].Selected = true;   // Volume down
            // The key handler is called directly with a null sender and Ctrl+D, as if pressed in
            // the key box.
            frm.GetType().GetMethod("txtKey_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(frm, new object[] { null, new KeyEventArgs(Keys.D | Keys.Control) });
            Control<Button>(frm, "cmdOK").PerformClick();
            frm.Dispose();

            string dir = Path.Combine(Path.GetTempPath(), "jbhk" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "settings.dat");
            // A setting kept by name is stored under the name it is given.
            main.Settings.CustomProperties["Skin", true, "default"] = new cCustomProperty("Skin", "dark");
            main.Settings.SaveSettings(path);
            cSettings loaded = new cSettings();
            loaded.LoadSettings(path);
            // The folder is removed before any assertion, so a failing check leaves no files
            // behind.
            Directory.Delete(dir, true);
            main.Dispose();

            Assert.Equal("dark", loaded.CustomProperties["Skin", false, ""].Value);
            Assert.Single(loaded.HotKeys);
            HotKey hk = loaded.HotKeys[0];
            Assert.Equal("hkVolumeDown", hk.Name);
            // The combined Keys.D | Keys.Control comes back split into a key code and a Control
            // modifier.
            Assert.Equal(Keys.D, hk.KeyCode);
            Assert.Equal(HotKey.HotKeyModifiers.Control, hk.Modifiers);
        }
    }
}
