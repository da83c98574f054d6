/*
 * Asks for a contact's address: on Add, the trimmed text must match an email pattern, ignoring
 * case; a match is stored in EmailID and closes the dialog with OK, and a mismatch shows a message
 * and keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace RenmeLor
{
    public partial class frmAddContact : Form
    {
        /// <summary>
        /// Stays null unless Add succeeds.
        /// </summary>
        public string EmailID;

        public frmAddContact()
        {
            InitializeComponent();
        }

        private void btAddContact_Click(object sender, EventArgs e)
        {
             // Empty text makes the click do nothing; whitespace-only text gets past this check
             // but then fails the pattern.
             if (!String.IsNullOrEmpty(tbAddContact.Text))
             {
                 string expression = "^[a-z0-9][a-z0-9_+-]*([.][a-z0-9_+-]+)*@[a-z0-9][a-z0-9-]*(\\.[a-z0-9][a-z0-9-]*)+$";

                 Match match = Regex.Match(tbAddContact.Text.Trim(), expression, RegexOptions.IgnoreCase);
                 if (match.Success)
                 {
                     this.EmailID = tbAddContact.Text.Trim();
                     this.DialogResult = DialogResult.OK;
                 }
                 else
                 {
                     MessageBox.Show("Enter Valid Email Address");
                 }
             }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
       
    }
}
