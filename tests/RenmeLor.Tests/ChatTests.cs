/*
 * Tests the chat tab, the mini chat window and the tab context menu end to end, with alice logged
 * in through Peer.LogIn and, in the first test, a Peer named bob answering. Controls are found by
 * their designer names through Ui.Get and driven by setting properties, by PerformClick, or by
 * handlers such as OnMouseDown named to Ui.Raise, so renaming a control in the forms breaks these
 * tests. Results that come over the network are awaited with Ui.Until, not asserted at once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using agsXMPP;
using Xunit;

namespace RenmeLor.Tests
{
    // Chat tabs and mini windows, with bob answering through the local XMPP server.
    public class ChatTests
    {
        static string Conversation(Control pane)
        {
            return Ui.Get<RichTextBox>(pane, "rtbConversation").Text;
        }

        /// <summary>
        /// Goes through the button's click as a user would, so the empty-text check and the
        /// clearing of tbMessage in DisplayMsgControl apply.
        /// </summary>
        static void Send(DisplayMsgControl pane, string text)
        {
            Ui.Get<TextBox>(pane, "tbMessage").Text = text;
            Ui.Get<Button>(pane, "btSend").PerformClick();
        }

        // Right-clicks the tab of a contact, then picks a context menu item.
        static void TabMenu(GtalkMainClass main, string contact, string item)
        {
            TabControl tabs = Ui.Get<TabControl>(main, "GtalkTabControl");
            int index = tabs.TabPages.IndexOfKey(contact);
            Rectangle rect = tabs.GetTabRect(index);
            // The point lies 2 pixels inside the tab's top-left corner, so it falls on that tab
            // and not on its neighbour.
            Ui.Raise(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, rect.X + 2, rect.Y + 2, 0));
            Ui.Click(main, item);
        }

        [Fact]
        public void ChatGoesBothWaysInATab()
        {
            using (GtalkMainClass main = Peer.LogIn())
            using (Peer bob = new Peer("bob"))
            {
                ListView list = Ui.Get<ListView>(main, "lvGtalkContactList");
                Ui.Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                list.Items["bob"].Selected = true;
                Ui.Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                TabPage tab = Ui.Get<TabControl>(main, "GtalkTabControl").TabPages["bob@gmail.com"];
                Ui.Get<TabControl>(main, "GtalkTabControl").SelectedTab = tab;
                DisplayMsgControl pane = tab.Controls.OfType<DisplayMsgControl>().Single();

                Send(pane, "hello bob");
                Ui.Until(() => bob.Messages.Any(m => m.Body == "hello bob" && m.From.Bare == "alice@gmail.com"));
                Assert.Contains("alice : hello bob", Conversation(pane));
                bob.Con.Send(new agsXMPP.protocol.client.Message(new Jid("alice@gmail.com"), agsXMPP.protocol.client.MessageType.chat, "hi alice"));
                Ui.Until(() => Conversation(pane).Contains("bob@gmail.com : hi alice"));

                main.LogOut();
                Send(pane, "lost");
                // After logging out, the failed send is reported inside the same pane, with the
                // text appended.
                Assert.Contains("Unable to Send Message : lost", Conversation(pane));
            }
        }

        [Fact]
        public void MiniWindowsOpenFromTheTabAndFromEachOther()
        {
            // Logs in with a ZalridexManagesMiniWindow section set to True appended after
            // StartTests.Local.
            using (GtalkMainClass main = Peer.LogIn(StartTests.Local + "[ZalridexManagesMiniWindow]\nTrue\n"))
            {
                Ui.Get<ToolStripComboBox>(main, "tscbContactList").SelectedItem = "bob@gmail.com";
                TabMenu(main, "bob@gmail.com", "chatInAnotherWindowToolStripMenuItem");
                List<frmGMini> minis = Ui.Get<List<frmGMini>>(main, "MiniForms");
                frmGMini mini = minis.Single(f => f.Target == "bob@gmail.com");
                Assert.True(mini.Visible);
                Rectangle area = SystemInformation.WorkingArea;
                // 400 by 200 is frmGMini's designer size, so the window sits in the bottom-right
                // corner: a working area of 1920 by 1040 gives (1520, 840).
                Assert.Equal(new Point(area.Width - 400, area.Height - 200), mini.Location);
                Assert.Contains(mini.Dmc, mini.Controls.Cast<Control>());

                // Picking carol in the mini window's list raises TargetChangeEvent, after which a
                // visible mini window for carol must be in MiniForms.
                Ui.Get<ComboBox>(mini, "cbContacts").SelectedItem = "carol@gmail.com";
                Assert.True(minis.Single(f => f.Target == "carol@gmail.com").Visible);
                // Disposed here, since a user close only hides these windows and Dispose does not
                // go through FormClosing.
                minis.ForEach(f => f.Dispose());
            }
        }

        [Fact]
        public void CloseRemovesTheTabUnderTheMouse()
        {
            using (GtalkMainClass main = Peer.LogIn())
            {
                TabControl tabs = Ui.Get<TabControl>(main, "GtalkTabControl");
                Ui.Get<ToolStripComboBox>(main, "tscbContactList").SelectedItem = "bob@gmail.com";
                Ui.Get<ToolStripComboBox>(main, "tscbContactList").SelectedItem = "carol@gmail.com";
                // Three pages: the Contacts page and one chat tab for each of the two contacts
                // picked.
                Assert.Equal(3, tabs.TabPages.Count);
                TabMenu(main, "bob@gmail.com", "tsClose");
                Assert.Equal(new[] { "Contacts", "carol" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            }
        }
    }
}
