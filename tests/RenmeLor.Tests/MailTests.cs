/*
 * Tests frmSendMail end to end. It checks first that the mail menu item answers with one dialog
 * while nobody is logged in. It then checks that a mail from alice to the selected contact, with
 * one attachment, lands as a new file in the maildir under STUBS_RUN. Last, a send with the
 * recipient box emptied must fail without writing a file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenmeLor.Tests
{
    // Send an e-mail through the SMTP stand-in for smtp.gmail.com.
    public class MailTests
    {
        static string[] Mails()
        {
            // Lists the maildir's new folder; with STUBS_RUN unset, Path.Combine gets null and
            // throws.
            return Directory.GetFiles(Path.Combine(Environment.GetEnvironmentVariable("STUBS_RUN"), "maildir", "new"));
        }

        [Fact]
        public void SendMailDeliversToTheSelectedContact()
        {
            Ui.Folder(StartTests.Local);
            using (GtalkMainClass main = new GtalkMainClass())
            {
                main.Show();
                Assert.Equal(new[] { "You must be logged in to start sending mails ! " }, Ui.Answering(DialogResult.OK, () => Ui.Click(main, "sendEMailToolStripMenuItem"), 1));
            }
            using (GtalkMainClass main = Peer.LogIn())
            {
                Ui.Get<ListView>(main, "lvGtalkContactList").Items["bob"].Selected = true;
                Ui.Click(main, "sendEMailToolStripMenuItem");
                frmSendMail mail = Ui.Forms<frmSendMail>().Single();
                TextBox to = Ui.Get<TextBox>(mail, "tbToAddress");
                TextBox notifier = Ui.Get<TextBox>(mail, "tbNotifier");
                Assert.Equal("bob@gmail.com", to.Text);
                // The snapshot lets the new mail be found by set difference, not by file name.
                string[] before = Mails();

                // Written relative to the current directory, then given to the form as a full
                // path.
                File.WriteAllText("notes.txt", "attached notes");
                Ui.Get<TextBox>(mail, "tbSubject").Text = "Lunch";
                Ui.Get<RichTextBox>(mail, "rtbBody").Text = "At noon?";
                Ui.Get<TextBox>(mail, "tbAttachment1").Text = Path.GetFullPath("notes.txt");
                Ui.Get<Button>(mail, "btSendMail").PerformClick();
                // Sending goes through SMTP and is awaited on the notifier text, with a longer
                // wait than the default.
                Ui.Until(() => notifier.Text == "E-Mail Sent !", 30);
                string sent = File.ReadAllText(Mails().Except(before).Single());
                Assert.Contains("From: alice@gmail.com", sent);
                Assert.Contains("To: bob@gmail.com", sent);
                Assert.Contains("Subject: Lunch", sent);
                Assert.Contains("notes.txt", sent);

                to.Text = "";
                Ui.Get<Button>(mail, "btSendMail").PerformClick();
                Assert.Equal("Failed to Send E-Mail..", notifier.Text);
                // Still one more file than before: the failed send wrote nothing.
                Assert.Equal(before.Length + 1, Mails().Length);
                mail.Dispose();
            }
        }
    }
}
