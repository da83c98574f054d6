/*
 * The chat pane of a chat tab and of a mini window: a read-only conversation box, a message
 * box and a Send button. Send (or Enter) raises SendMessageEvent with the contact and the text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenmeLor
{
    public class DisplayMsgControl : UserControl
    {
        private IContainer components = null;
        private RichTextBox rtbConversation;
        private TextBox tbMessage;
        private Button btSend;
        private Panel panelSend;

        public delegate void SendMessageDel(string fid, string message);
        public event SendMessageDel SendMessageEvent;

        /// <summary>
        /// Handed back unchanged as the first argument of SendMessageEvent; the control reads it
        /// nowhere else.
        /// </summary>
        public string ForeignID;

        public DisplayMsgControl(string contact)
        {
            InitializeComponent();
            ForeignID = contact;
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
            this.rtbConversation = new System.Windows.Forms.RichTextBox();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.btSend = new System.Windows.Forms.Button();
            this.panelSend = new System.Windows.Forms.Panel();
            this.panelSend.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbConversation
            // 
            this.rtbConversation.BackColor = System.Drawing.Color.White;
            this.rtbConversation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbConversation.Location = new System.Drawing.Point(0, 0);
            this.rtbConversation.Name = "rtbConversation";
            this.rtbConversation.ReadOnly = true;
            this.rtbConversation.Size = new System.Drawing.Size(400, 146);
            this.rtbConversation.TabIndex = 2;
            this.rtbConversation.Text = "";
            // 
            // tbMessage
            // 
            this.tbMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbMessage.Location = new System.Drawing.Point(0, 0);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new System.Drawing.Size(325, 54);
            this.tbMessage.TabIndex = 0;
            this.tbMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbMessage_KeyDown);
            // 
            // btSend
            // 
            this.btSend.Dock = System.Windows.Forms.DockStyle.Right;
            this.btSend.Location = new System.Drawing.Point(325, 0);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(75, 54);
            this.btSend.TabIndex = 1;
            this.btSend.Text = "Send";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // panelSend
            // 
            this.panelSend.Controls.Add(this.tbMessage);
            this.panelSend.Controls.Add(this.btSend);
            this.panelSend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSend.Location = new System.Drawing.Point(0, 146);
            this.panelSend.Name = "panelSend";
            this.panelSend.Size = new System.Drawing.Size(400, 54);
            this.panelSend.TabIndex = 1;
            // 
            // DisplayMsgControl
            // 
            this.Controls.Add(this.rtbConversation);
            this.Controls.Add(this.panelSend);
            this.Name = "DisplayMsgControl";
            this.Size = new System.Drawing.Size(400, 200);
            this.panelSend.ResumeLayout(false);
            this.panelSend.PerformLayout();
            this.ResumeLayout(false);
        }

        public void PrintIncomingMessage(string from, string message)
        {
            PrintMessage(from + " : " + message);
        }

        /// <summary>
        /// Formats exactly as PrintIncomingMessage, so the conversation shows no difference between
        /// directions: from "alice" and "hi" gives the line "alice : hi".
        /// </summary>
        public void PrintOutgoingMessage(string from, string message)
        {
            PrintMessage(from + " : " + message);
        }

        public void PrintMessage(string message)
        {
            // AppendText keeps the earlier text and the added line break ends each message, so
            // each call adds one line.
            rtbConversation.AppendText(message + Environment.NewLine);
        }

        private void btSend_Click(object sender, EventArgs e)
        {
            string message = tbMessage.Text;
            // An empty box sends nothing and stays as it is; text of spaces only is not empty, so
            // it is sent.
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            // The box is cleared before the event fires, so handlers get the text only through
            // their argument.
            tbMessage.Text = "";
            // With no handler attached, the text is dropped after the box was cleared.
            if (SendMessageEvent != null)
            {
                SendMessageEvent(ForeignID, message);
            }
        }

        private void tbMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressing the key press keeps Enter out of the multiline box; PerformClick
                // makes Enter take the same path as the button. Only KeyCode is checked, so
                // Shift+Enter sends too.
                e.SuppressKeyPress = true;
                btSend.PerformClick();
            }
        }
    }
}
