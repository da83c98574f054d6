/*
 * Runs the main window against the local XMPP server, with Peer accounts acting as the other
 * contacts. Most tests start from Peer.LogIn, which leaves the window logged in as alice with bob
 * as a mutual contact. Tests then act either through the window's controls or by having a Peer
 * send presence and subscriptions, and they poll with Ui.Until for results that arrive
 * asynchronously. List, Node and LoginState read the contact list, the contact tree and the login
 * strip by field name.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using agsXMPP;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.roster;
using Xunit;

namespace RenmeLor.Tests
{
    // Jobs against the local XMPP server: log in and out, presence, contacts.
    public class XmppTests
    {
        static ListView List(GtalkMainClass main)
        {
            return Ui.Get<ListView>(main, "lvGtalkContactList");
        }

        /// <summary>
        /// Group nodes are named "node" plus the group, and contacts inside them are keyed by user
        /// part. A contact missing from that group gives null, so Assert.NotNull checks where the
        /// contact is placed.
        /// </summary>
        static TreeNode Node(GtalkMainClass main, string group, string contact)
        {
            return Ui.Get<TreeView>(main, "tvGtalkContactList").Nodes["node" + group].Nodes[contact];
        }

        /// <summary>
        /// Logged out means the button's Tag is back to "login" and the user id box is enabled
        /// again.
        /// </summary>
        static bool LoginState(GtalkMainClass main)
        {
            return (string)Ui.Get<ToolStripButton>(main, "btLogIn").Tag == "login" && Ui.Get<ToolStripTextBox>(main, "txtUserId").Enabled;
        }

        [Fact]
        public void LogInFillsTheListsAndRemembersTheId()
        {
            using (GtalkMainClass main = Peer.LogIn())
            {
                // No bob connection is open at this point, since Friends closed its peers, so bob
                // sits under Offline.
                Assert.NotNull(Node(main, "Offline", "bob"));
                Assert.Contains("bob@gmail.com", Ui.Get<ToolStripComboBox>(main, "tscbContactList").Items.Cast<object>());
                Assert.False(Ui.Get<ToolStripTextBox>(main, "txtUserId").Visible);
                Assert.Equal("Log Out", Ui.Get<ToolStripButton>(main, "btLogIn").Text);
                // ids.txt started as "bob" from LogIn, and the login appended "alice" after it.
                Assert.Equal(new[] { "bob", "alice" }, File.ReadAllLines("ids.txt"));
            }
            // Each case gives settings, the password to try and the expected message text: a
            // correct login with an empty password box, a wrong password, and port 1, where the
            // connection fails.
            foreach (string[] login in new[] { new[] { StartTests.Local, "alicepass", "" }, new[] { StartTests.Local, "wrong", "Invalid Username or Password !" },
                new[] { StartTests.Local + "[GtalkPort]\n1\n", "alicepass", "Please Check Your Internet Connection If its working or not" } })
            {
                Ui.Folder(login[0]);
                using (GtalkMainClass main = new GtalkMainClass())
                {
                    main.Show();
                    Ui.Get<ToolStripTextBox>(main, "txtUserId").Text = "alice";
                    // When the expected message is empty, the password box is left empty.
                    Ui.Get<ToolStripPasswordBox>(main, "txtPassword").Text = login[1] == "alicepass" && login[2] == "" ? "" : login[1];
                    // With zero boxes, Answering returns without waiting, and the list of message
                    // texts must be empty.
                    int boxes = login[2] == "" ? 0 : 1;
                    Assert.Equal(boxes == 0 ? new string[0] : new[] { login[2] }, Ui.Answering(DialogResult.OK, () => Ui.Click(main, "btLogIn"), boxes));
                    // Every case must end back in the login state.
                    Ui.Until(() => LoginState(main));
                }
            }
        }

        [Fact]
        public void LogOutReturnsToTheLoginState()
        {
            using (GtalkMainClass main = Peer.LogIn())
            {
                // The same button logs out once logged in.
                Ui.Click(main, "btLogIn");
                Assert.True(LoginState(main));
                Assert.Empty(List(main).Items);
                // Group nodes may remain in the tree, but none of them may keep a contact.
                Assert.Empty(Ui.Get<TreeView>(main, "tvGtalkContactList").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()));
                Assert.Equal(XmppConnectionState.Disconnected, Ui.Get<XmppClientConnection>(main, "con").XmppConnectionState);
            }
        }

        [Fact]
        public void ContactsPresenceIsShownAndSubscriptionsAnswered()
        {
            using (GtalkMainClass main = Peer.LogIn())
            using (Peer bob = new Peer("bob"))
            using (Peer carol = new Peer("carol"))
            {
                // bob's away show and status text must appear in his list item's second column as
                // "Away - At lunch" and move him to the Away group in both views.
                bob.Con.Show = ShowType.away;
                bob.Con.Status = "At lunch";
                bob.Con.SendMyPresence();
                Ui.Until(() => List(main).Items["bob"].SubItems[1].Text == "Away - At lunch");
                Assert.Equal("Away", List(main).Items["bob"].Group.Name);
                Assert.NotNull(Node(main, "Away", "bob"));
                // Clearing show and status returns bob to the Online group.
                bob.Con.Show = ShowType.NONE;
                bob.Con.Status = null;
                bob.Con.SendMyPresence();
                Ui.Until(() => List(main).Items["bob"].Group.Name == "Online");

                // carol is not on alice's roster yet. Her request brings up a box, and answering
                // Yes must send carol a subscribed presence.
                Assert.Contains("carol@gmail.com wants you to add him/her", Ui.Answering(DialogResult.Yes, () => carol.Con.PresenceManager.Subcribe(new Jid("alice@gmail.com")), 1).Single());
                Ui.Until(() => carol.Got(p => p.Type == PresenceType.subscribed));
            }
        }

        [Fact]
        public void OwnPresenceReachesTheContact()
        {
            using (GtalkMainClass main = Peer.LogIn(StartTests.Local, "In a meeting\n"))
            using (Peer bob = new Peer("bob"))
            {
                Ui.Get<ToolStripComboBox>(main, "cbGtalkStatus").SelectedItem = "In a meeting";
                // The Busy button sends the selected status text with show dnd, which bob must
                // receive from alice.
                Ui.Click(main, "rbBusy");
                Ui.Until(() => bob.Got(p => p.From.User == "alice" && p.Show == ShowType.dnd && p.Status == "In a meeting"));
            }
        }

        [Fact]
        public void AddContactAsksForSubscriptionOnlyForValidAddresses()
        {
            using (GtalkMainClass main = Peer.LogIn())
            using (Peer dave = new Peer("dave"))
            {
                foreach (string address in new[] { "not an address", "da|ve@gmail.com", "1-da+ve@gmail.com", "dave@gmail.com" })
                {
                    string box = null;
                    DialogResult result = DialogResult.None;
                    Ui.With(delegate(Form f)
                    {
                        if (f is frmAddContact)
                        {
                            Ui.Get<TextBox>(f, "tbAddContact").Text = address;
                            Ui.Get<Button>(f, "btAddContact").PerformClick();
                            result = f.DialogResult;
                            // A refused address leaves the dialog open, so the handler cancels it
                            // to let the loop go on.
                            if (result == DialogResult.None) f.DialogResult = DialogResult.Cancel;
                        }
                        else
                        {
                            box = Ui.Text(f);
                            f.DialogResult = DialogResult.OK;
                        }
                    }, () => Ui.Click(main, "tsbAddContact"));
                    bool valid = !address.Contains(" ") && !address.Contains("|");
                    Assert.Equal(valid ? null : "Enter Valid Email Address", box);
                    // A refused address leaves the dialog open for another try.
                    Assert.Equal(valid ? DialogResult.OK : DialogResult.None, result);
                }
                // Adding dave must send him a subscribe request from alice.
                Ui.Until(() => dave.Got(p => p.Type == PresenceType.subscribe && p.From.Bare == "alice@gmail.com"));
                // A fresh alice connection reads the server roster: accepted addresses are on it,
                // and refused ones never reached it.
                using (Peer alice = new Peer("alice"))
                {
                    Assert.Contains("dave@gmail.com", alice.Contacts());
                    Assert.Contains("1-da+ve@gmail.com", alice.Contacts());
                    Assert.DoesNotContain(alice.Contacts(), k => k.StartsWith("not") || k.Contains("|"));
                }
            }
        }

        [Fact]
        public void RemoveContactTakesItOffTheRosterAndTheLists()
        {
            using (Peer alice = new Peer("alice"))
            {
                // The contact is added to the server roster directly, before the window logs in.
                alice.Con.RosterManager.AddRosterItem(new Jid("gone@gmail.com"));
                Ui.Until(() => alice.Contacts().Contains("gone@gmail.com"));
            }
            using (GtalkMainClass main = Peer.LogIn())
            {
                Ui.Until(() => List(main).Items.ContainsKey("gone"));
                List(main).Items["gone"].Selected = true;
                // Removing asks for confirmation, which is answered Yes.
                Ui.Answering(DialogResult.Yes, () => Ui.Click(main, "tsmRemoveContact"), 1);
                Assert.False(List(main).Items.ContainsKey("gone"));
                Assert.DoesNotContain("gone@gmail.com", Ui.Get<ToolStripComboBox>(main, "tscbContactList").Items.Cast<object>());
            }
            // A new alice session confirms that the removal also reached the server roster.
            using (Peer alice = new Peer("alice"))
            {
                Assert.DoesNotContain("gone@gmail.com", alice.Contacts());
            }
        }
    }
}
