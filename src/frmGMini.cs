/*
 * The mini chat window: one contact's chat pane, and a list of the other contacts. Picking
 * another contact raises TargetChangeEvent. Closing the window only hides it, since the main
 * window keeps it and shows it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenmeLor
{
    public class frmGMini : Form
    {
        private IContainer components = null;
        private ComboBox cbContacts;

        public delegate void TargetChangeDel(string newfid);
        public event TargetChangeDel TargetChangeEvent;

        /// <summary>
        /// The contact this window chats with; this class sets it only in the constructor, and the
        /// selection handler compares each new pick against it.
        /// </summary>
        public string Target;
        public DisplayMsgControl Dmc;

        public frmGMini(string contact, string[] contactlist)
        {
            InitializeComponent();
            Target = contact;
            Text = contact;
            // The list starts with no item selected, so SelectedIndexChanged fires only once an
            // item is picked.
            cbContacts.Items.AddRange(contactlist);
            Dmc = new DisplayMsgControl(contact);
            Dmc.Dock = DockStyle.Fill;
            Controls.Add(Dmc);
            // BringToFront puts the pane first in z-order, which docking lays out last, so the
            // Top-docked combo box takes its strip first and the pane fills the rest.
            Dmc.BringToFront();
        }

        public frmGMini(string contact, string[] contactlist, Point spawnpoint)
            : this(contact, contactlist)
        {
            // Without Manual, Windows picks the start position when the form is shown and the
            // Location set here would be ignored.
            StartPosition = FormStartPosition.Manual;
            Location = spawnpoint;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbContacts = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cbContacts
            // 
            this.cbContacts.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbContacts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContacts.Location = new System.Drawing.Point(0, 0);
            this.cbContacts.Name = "cbContacts";
            this.cbContacts.Size = new System.Drawing.Size(392, 21);
            this.cbContacts.TabIndex = 0;
            this.cbContacts.SelectedIndexChanged += new System.EventHandler(this.cbContacts_SelectedIndexChanged);
            // 
            // frmGMini
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbContacts);
            this.Name = "frmGMini";
            this.Size = new System.Drawing.Size(400, 200);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGMini_FormClosing);
            this.ResumeLayout(false);
        }

        private void cbContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking the contact already shown, or clearing the selection, raises nothing.
            if (cbContacts.SelectedItem == null || (string)cbContacts.SelectedItem == Target)
            {
                return;
            }
            if (TargetChangeEvent != null)
            {
                TargetChangeEvent((string)cbContacts.SelectedItem);
            }
        }

        private void frmGMini_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close() from code also reports UserClosing and so only hides; other reasons, such as
            // Windows shutting down, let the form close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
