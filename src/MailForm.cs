/*
 * Shows several webmail sites, each in its own WebBrowser on a tab page, under one shared toolbar.
 * Every toolbar handler acts on whichever tab is selected at click time, so the Gmail-named
 * buttons drive all tabs alike.
 */
using System;
using System.Windows.Forms;

namespace RenmeLor
{
    public partial class MailForm : Form
    {
        public MailForm()
        {
            // Builds the tabs, their browsers and start addresses, and wires the toolbar clicks to
            // the handlers below.
            InitializeComponent();

        }

        private void tsbGmailBack_Click(object sender, EventArgs e)
        {
            // Relies on the browser being the tab page's first child; putting another control
            // before it would make this cast throw. Each handler below uses the same lookup.
            WebBrowser wb = (WebBrowser)tabMailControl.SelectedTab.Controls[0];
            wb.GoBack();
        }

        private void tsbGmailFront_Click(object sender, EventArgs e)
        {
            WebBrowser wb = (WebBrowser)tabMailControl.SelectedTab.Controls[0];
            wb.GoForward();
        }

        private void tsbGmailsaveToolStripButton_Click(object sender, EventArgs e)
        {
            WebBrowser wb = (WebBrowser)tabMailControl.SelectedTab.Controls[0];
            // The save and print dialogs come from the browser control itself, so no file or
            // printer handling lives here.
            wb.ShowSaveAsDialog();
        }

        private void tsbGmailprintToolStripButton_Click(object sender, EventArgs e)
        {
            WebBrowser wb = (WebBrowser)tabMailControl.SelectedTab.Controls[0];
            wb.ShowPrintDialog();
        }

        private void tsbGmailStop_Click(object sender, EventArgs e)
        {
            WebBrowser wb = (WebBrowser)tabMailControl.SelectedTab.Controls[0];
            wb.Stop();
        }

        private void tsbGmailRefresh_Click(object sender, EventArgs e)
        {
            WebBrowser wb = (WebBrowser)tabMailControl.SelectedTab.Controls[0];
            wb.Refresh();
        }
    }
}
