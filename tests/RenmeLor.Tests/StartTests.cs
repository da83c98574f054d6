/*
 * Checks the main window and its dialogs without connecting to a server. Each test first rewrites
 * the working folder's files through Ui.Folder and then constructs GtalkMainClass, which reads
 * those files. Tests click controls with PerformClick and read the window's private fields by
 * reflection through Ui.Get. Modal dialogs are handled through Ui.With and Ui.Answering, which
 * poll for them on a timer. Local is the base settings text that other tests and Peer extend by
 * appending sections.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenmeLor.Tests
{
    // Jobs that need no server: start, view options, webmail, options, about, tray, interface mode, status texts.
    public class StartTests
    {
        /// <summary>
        /// Settings are written as "[Section]\nvalue\n" pairs. These point the server at localhost
        /// and turn TLS off, and tests add further sections after them.
        /// </summary>
        public const string Local = "[GtalkServer]\nlocalhost\n[UseTLS]\nFalse\n";

        /// <summary>
        /// Returns an object array so that Assert.Equal compares the items one by one, in order.
        /// </summary>
        static object[] Statuses(GtalkMainClass main)
        {
            return Ui.Get<ToolStripComboBox>(main, "cbGtalkStatus").Items.Cast<object>().ToArray();
        }

        [Fact]
        public void StartLoadsSettingsStatusesIdsAndIcons()
        {
            // The default icon folder, then the path that Options writes (LoadIcons falls back to resources\statusicons).
            foreach (string settings in new[] { Local, Local + "[GStatusIconsPath]\n\\Resources\\StatusIcons\\\n" })
            {
                // Two status lines become two combo items in file order, and the two id lines
                // become the user id box's autocomplete entries.
                Ui.Folder(settings, "Coding\nAt lunch\n", "alice\nbob\n");
                using (GtalkMainClass main = new GtalkMainClass())
                {
                    main.Show();
                    Assert.Equal(new object[] { "Coding", "At lunch" }, Statuses(main));
                    Assert.Equal("localhost", Ui.Get<string>(main, "GtalkServer"));
                    AutoCompleteStringCollection ids = Ui.Get<ToolStripTextBox>(main, "txtUserId").AutoCompleteCustomSource;
                    Assert.True(ids.Contains("alice") && ids.Contains("bob"));
                    // A positive width shows that the tool strip text box was laid out.
                    Assert.True(Ui.Get<ToolStripTextBox>(main, "txtUserId").Width > 0);
                    foreach (string list in new[] { "SmallIconImageList", "LargeIconImageList" })
                    {
                        ImageList images = Ui.Get<ImageList>(main, list);
                        // The list name plus the key serves as the failure message, so a failure
                        // shows which image list is missing which icon.
                        foreach (string key in new[] { "Online", "Offline", "Away", "Busy" }) Assert.True(images.Images.ContainsKey(key), list + key);
                    }
                    foreach (string button in new[] { "rbAvailable", "rbBusy", "rbAway" }) Assert.NotNull(Ui.Get<ToolStripButton>(main, button).Image);
                }
            }
            // A null status file is deleted, so the combo falls back to its three built-in
            // entries. No Show is needed, because these are present after construction alone.
            Ui.Folder(Local);
            using (GtalkMainClass main = new GtalkMainClass())
            {
                Assert.Equal(new object[] { "Available", "Away", "Busy" }, Statuses(main));
            }
            // An icon set with an empty value and a line without "=": the other icons still load.
            Directory.CreateDirectory("BrokenIcons");
            File.Copy("Resources/StatusIcons/SmallOnline.png", "BrokenIcons/SmallOnline.png", true);
            // Three lines: LargeOnline with an empty value, SmallBusy with no "=", and a valid
            // SmallOnline path relative to the folder, which holds only that one copied image.
            File.WriteAllText("BrokenIcons/StatusIconSet.txt", "LargeOnline =\nSmallBusy\nSmallOnline = \\SmallOnline.png\n");
            Ui.Folder(Local + "[GStatusIconsPath]\n" + Path.GetFullPath("BrokenIcons") + "\n");
            using (GtalkMainClass main = new GtalkMainClass())
            {
                Assert.True(Ui.Get<ImageList>(main, "SmallIconImageList").Images.ContainsKey("Online"));
                // The empty LargeOnline value leaves no large Online icon, while loading went on
                // past both bad lines to the small one.
                Assert.False(Ui.Get<ImageList>(main, "LargeIconImageList").Images.ContainsKey("Online"));
            }
        }

        [Fact]
        public void ViewOptionsSwitchTheContactList()
        {
            Ui.Folder(Local);
            using (GtalkMainClass main = new GtalkMainClass())
            {
                main.Show();
                ListView list = Ui.Get<ListView>(main, "lvGtalkContactList");
                TreeView tree = Ui.Get<TreeView>(main, "tvGtalkContactList");
                string[] items = { "tsmTile", "tsmSmallIcons", "tsmLargeIcons", "tsmList", "tsmDetails" };
                View[] views = { View.Tile, View.SmallIcon, View.LargeIcon, View.List, View.Details };
                for (int i = 0; i < items.Length; i++)
                {
                    // Switching to the tree first in every round means each list view choice is
                    // tested as a switch from the tree.
                    Ui.Click(main, "tsmTreeView");
                    Assert.True(tree.Visible && !list.Visible);
                    Ui.Click(main, items[i]);
                    Assert.True(list.Visible && !tree.Visible);
                    Assert.Equal(views[i], list.View);
                }
                // One click turns group display off.
                Ui.Click(main, "showGroupsToolStripMenuItem");
                Assert.False(list.ShowGroups);
            }
        }

        [Fact]
        public void OpenMailShowsTheWebmailTabsAndNavigates()
        {
            Ui.Folder(Local);
            using (GtalkMainClass main = new GtalkMainClass())
            {
                main.Show();
                Ui.Click(main, "tsbOpenGmail");
                MailForm mail = Ui.Forms<MailForm>().Single();
                TabControl tabs = Ui.Get<TabControl>(mail, "tabMailControl");
                // The tab titles must appear in this order.
                Assert.Equal(new[] { "Gmail", "Yahoo! Mail", "MSN/Hotmail", "AOL Mail", "Inbox.com" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                // Selects the third tab. The navigation buttons that follow only have to run
                // without throwing.
                tabs.SelectedIndex = 2;
                foreach (string button in new[] { "tsbGmailBack", "tsbGmailFront", "tsbGmailRefresh", "tsbGmailStop" }) Ui.Click(mail, button);
                // Closing the form keeps it out of Application.OpenForms, where a second MailForm
                // would make a later Single() fail.
                mail.Close();
            }
        }

        [Fact]
        public void OptionsShowSaveAndRefuseSettings()
        {
            Ui.Folder(Local + "[MainWindowType]\nStandard\n");
            using (GtalkMainClass main = new GtalkMainClass())
            {
                main.Show();
                // The options dialog is modal, so its checks run in the handler that Ui.With hands
                // the dialog to, while the click that opens it is the action.
                Ui.With(delegate(Form f)
                {
                    Assert.Equal("localhost", Ui.Get<TextBox>(f, "tbGtalkServer").Text);
                    Assert.Equal("Standard", Ui.Get<ComboBox>(f, "cbMainWindowType").SelectedItem);
                    // Local sets UseTLS to False, so the TLS check box starts unchecked.
                    Assert.False(Ui.Get<CheckBox>(f, "rbTLSTrue").Checked);
                    Ui.Get<TextBox>(f, "tbGtalkPort").Text = "5300";
                    Ui.Get<Button>(f, "btSave").PerformClick();
                }, delegate { Ui.Click(main, "btOptions"); });
                // Saving updates the open window's GtalkPort field as well as the settings file.
                Assert.Equal(5300, Ui.Get<int>(main, "GtalkPort"));
                // Stripping "\r" makes the check independent of the newline style the program
                // writes.
                Assert.Contains("[GtalkPort]\n5300\n", File.ReadAllText("ZalridexSettings.ini").Replace("\r", ""));
            }
            // A snapshot of the file, used to prove that each refused save leaves it byte for byte
            // unchanged.
            string saved = File.ReadAllText("ZalridexSettings.ini");
            // Three inputs the test expects to be refused: gmail.com as the domain, a port with a
            // letter in it, and an empty server.
            foreach (string[] wrong in new[] { new[] { "tbGoogleDomain", "gmail.com" }, new[] { "tbGtalkPort", "52a2" }, new[] { "tbGtalkServer", "" } })
            {
                using (frmOptions options = new frmOptions())
                {
                    options.Show();
                    Ui.Get<TextBox>(options, wrong[0]).Text = wrong[1];
                    // Answering waits for exactly one box, and Single requires that only one
                    // appeared, with text starting "Unable To Save".
                    Assert.StartsWith("Unable To Save", Ui.Answering(DialogResult.OK, () => Ui.Get<Button>(options, "btSave").PerformClick(), 1).Single());
                    // DialogResult stays None, so a refused save leaves the dialog open.
                    Assert.Equal(DialogResult.None, options.DialogResult);
                }
                Assert.Equal(saved, File.ReadAllText("ZalridexSettings.ini"));
            }
        }

        [Fact]
        public void AboutShowsItsTextAndClosesWithOk()
        {
            Ui.Folder(Local);
            using (GtalkMainClass main = new GtalkMainClass())
            {
                main.Show();
                DialogResult result = DialogResult.None;
                string text = null;
                // text and result are set inside the dialog handler and read only after With
                // returns.
                Ui.With(delegate(Form f)
                {
                    text = Ui.Get<RichTextBox>(f, "richTextBox1").Text;
                    Ui.Get<Button>(f, "btClose").PerformClick();
                    result = f.DialogResult;
                }, delegate { Ui.Click(main, "AboutButton"); });
                Assert.Contains("Created by", text);
                Assert.Equal(DialogResult.OK, result);
            }
        }

        [Fact]
        public void CloseGoesToTheTrayWhenMinimizeOnCloseIsSet()
        {
            Ui.Folder(Local + "[MinimizeOnClose]\nTrue\n");
            // Not in a using block: the first Close must leave the window alive, and the second
            // Close disposes it.
            GtalkMainClass main = new GtalkMainClass();
            main.Show();
            main.Close();
            Assert.False(main.IsDisposed);
            Assert.False(main.ShowInTaskbar);
            // The first Close was turned into hiding the window in the tray, shown by the InTray
            // field and by the window leaving the taskbar.
            Assert.True(Ui.Get<bool>(main, "InTray"));
            // With the flag cleared through reflection, Close proceeds normally.
            Ui.Set(main, "MinimizeOnClose", false);
            main.Close();
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void InterfaceModeChoosesListAndSize()
        {
            // Standard mode shows the tree view, and the "210,590" size section becomes a window
            // Size of 210 by 590.
            Ui.Folder(Local + "[MainWindowType]\nStandard\n[MainWindowSizeStandard]\n210,590\n");
            using (GtalkMainClass main = new GtalkMainClass())
            {
                main.Show();
                Assert.True(Ui.Get<TreeView>(main, "tvGtalkContactList").Visible);
                Assert.False(Ui.Get<ListView>(main, "lvGtalkContactList").Visible);
                Assert.Equal(new Size(210, 590), main.Size);
            }
            // Tabbed mode shows the list view instead. No size section is given here.
            Ui.Folder(Local + "[MainWindowType]\nTabbed\n");
            using (GtalkMainClass main = new GtalkMainClass())
            {
                main.Show();
                Assert.True(Ui.Get<ListView>(main, "lvGtalkContactList").Visible);
                Assert.False(Ui.Get<TreeView>(main, "tvGtalkContactList").Visible);
            }
        }

        [Fact]
        public void StatusTextsAreAddedAndDeleted()
        {
            Ui.Folder(Local, "Coding\n");
            using (GtalkMainClass main = new GtalkMainClass())
            {
                main.Show();
                ToolStripComboBox combo = Ui.Get<ToolStripComboBox>(main, "cbGtalkStatus");
                // An empty text is submitted first and must add nothing. Then "Gone fishing" is
                // added after "Coding".
                foreach (string text in new[] { "", "Gone fishing" })
                {
                    Ui.Click(main, "tsbEditStatus");
                    combo.Text = text;
                    // Enter is raised through the inner ComboBox's OnKeyDown, the same path a real
                    // key press takes.
                    Ui.Raise(combo.ComboBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                }
                Assert.Equal("Gone fishing", combo.SelectedItem);
                // The new status is written to the file right away, after the one already there.
                Assert.Equal(new[] { "Coding", "Gone fishing" }, File.ReadAllLines("GtalkStatusList.txt"));
            }
            // A fresh window rereads the file, which proves that the addition was saved.
            using (GtalkMainClass main = new GtalkMainClass())
            {
                main.Show();
                Assert.Equal(new object[] { "Coding", "Gone fishing" }, Statuses(main));
                Ui.Get<ToolStripComboBox>(main, "cbGtalkStatus").SelectedItem = "Gone fishing";
                // Deleting removes the selected status from both the combo and the file.
                Ui.Click(main, "deleteThisStatusToolStripMenuItem");
                Assert.Equal(new object[] { "Coding" }, Statuses(main));
                Assert.Equal(new[] { "Coding" }, File.ReadAllLines("GtalkStatusList.txt"));
            }
        }
    }
}
