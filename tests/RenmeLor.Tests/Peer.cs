/*
 * Connects a second account to the local XMPP server through the agsXMPP client and records every
 * presence, message and roster item it receives, so that tests can act as the other side of a
 * conversation. The constructor blocks until the roster has arrived and only then sends its own
 * presence. Each collection is guarded by a lock on itself, which the event handlers and the query
 * methods Got, Contacts and Has all take. Friends makes alice and bob mutual contacts once per
 * process, and LogIn builds on that to open the program's main window already logged in as alice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using agsXMPP;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.roster;

namespace RenmeLor.Tests
{
    // A second account on the local XMPP server, driven through the same library the program uses.
    sealed class Peer : IDisposable
    {
        /// <summary>
        /// Public so that tests can send presence, subscriptions and roster changes straight
        /// through this account.
        /// </summary>
        public readonly XmppClientConnection Con = new XmppClientConnection();
        public readonly List<Presence> Presences = new List<Presence>();
        public readonly List<agsXMPP.protocol.client.Message> Messages = new List<agsXMPP.protocol.client.Message>();
        public readonly Dictionary<string, SubscriptionType> Roster = new Dictionary<string, SubscriptionType>();
        bool ready;

        public Peer(string user, bool approve = false)
        {
            Con.ConnectServer = "localhost";
            Con.Server = "gmail.com";
            Con.Username = user;
            // The password is the user name plus "pass", so "alice" gets "alicepass", the same
            // text LogIn types into the window.
            Con.Password = user + "pass";
            Con.Resource = "peer";
            Con.AutoRoster = true;
            // Keyed by bare JID; a later item for the same JID overwrites the earlier one, so Has
            // sees the latest subscription state.
            Con.OnRosterItem += delegate(object sender, RosterItem item) { lock (Roster) Roster[item.Jid.Bare] = item.Subscription; };
            // Ui.Until below waits on this flag and fails the test if the roster does not end
            // within its default 15 seconds.
            Con.OnRosterEnd += delegate { ready = true; };
            Con.OnMessage += delegate(object sender, agsXMPP.protocol.client.Message msg) { lock (Messages) Messages.Add(msg); };
            Con.OnPresence += delegate(object sender, Presence pres)
            {
                lock (Presences) Presences.Add(pres);
                // With approve set, subscribe requests are accepted at once, which Friends relies
                // on to reach "both" on each side.
                if (approve && pres.Type == PresenceType.subscribe) Con.PresenceManager.ApproveSubscriptionRequest(pres.From);
            };
            Con.Open();
            Ui.Until(() => ready);
            Con.SendMyPresence();
        }

        /// <summary>
        /// Matches only the presences received so far, so callers poll it with Ui.Until.
        /// </summary>
        public bool Got(Func<Presence, bool> match)
        {
            lock (Presences) return Presences.Any(match);
        }

        public void Dispose()
        {
            Con.Close();
        }

        /// <summary>
        /// Static, so the whole friendship setup runs at most once per test process. If Friends
        /// fails before the end, the flag stays false and the next call tries again.
        /// </summary>
        static bool friends;

        // alice and bob see each other's presence; alice also lists carol.
        public static void Friends()
        {
            if (friends) return;
            using (Peer alice = new Peer("alice", true))
            using (Peer bob = new Peer("bob", true))
            {
                // carol goes only onto alice's roster, with no subscription request.
                alice.Con.RosterManager.AddRosterItem(new Jid("carol@gmail.com"));
                // Both orders: each account adds the other and asks to subscribe, and the
                // auto-approving peer answers. Both connections close when the using blocks end.
                foreach (Peer[] pair in new[] { new[] { alice, bob }, new[] { bob, alice } })
                {
                    Jid other = new Jid(pair[1].Con.Username + "@gmail.com");
                    pair[0].Con.RosterManager.AddRosterItem(other);
                    pair[0].Con.PresenceManager.Subcribe(other);
                }
                Ui.Until(() => alice.Has("bob@gmail.com", SubscriptionType.both) && bob.Has("alice@gmail.com", SubscriptionType.both));
            }
            friends = true;
        }

        public string[] Contacts()
        {
            lock (Roster) return Roster.Keys.ToArray();
        }

        public bool Has(string jid, SubscriptionType sub)
        {
            lock (Roster) return Roster.ContainsKey(jid) && Roster[jid] == sub;
        }

        // The program's main window, logged in through its own login strip.
        public static GtalkMainClass LogIn(string settings = StartTests.Local, string statuses = null)
        {
            // Friends runs first so that bob is already on alice's roster. The folder gets "bob"
            // as a remembered id.
            Friends();
            Ui.Folder(settings, statuses, "bob\n");
            GtalkMainClass main = new GtalkMainClass();
            // Logs out when the window's handle is destroyed, for example when a test's using
            // block disposes the window.
            main.HandleDestroyed += delegate { main.LogOut(); };
            main.Show();
            Ui.Get<ToolStripTextBox>(main, "txtUserId").Text = "alice";
            Ui.Get<ToolStripPasswordBox>(main, "txtPassword").Text = "alicepass";
            Ui.Click(main, "btLogIn");
            ListView list = Ui.Get<ListView>(main, "lvGtalkContactList");
            // bob's item is keyed by his user part. Its appearance shows that the login finished
            // and the roster has arrived.
            Ui.Until(() => list.Items.ContainsKey("bob"));
            return main;
        }
    }
}
