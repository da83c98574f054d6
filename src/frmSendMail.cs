/*
 * A Windows Forms dialog that composes an e-mail from the typed recipients, subject, body and up
 * to three attachment paths, then sends it through Gmail's SMTP server using the sender address
 * and password given to the constructor. A send click disables the whole panel, copies and
 * normalizes the field values into form fields, builds a MailMessage and starts an asynchronous
 * send. The completion handler disposes the message and client and re-enables the panel, so the
 * form stays locked between those two calls. The browse buttons fill attachment paths from one
 * shared file dialog, and the new-mail button clears the fields after confirmation.
 */
namespace RenmeLor
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Text;
    using System.IO;
    using Microsoft.Win32;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Net;

    using System.Net.Mail;
    using System.Net.Mime;
    using System.Net.NetworkInformation;

    using agsXMPP;
    using agsXMPP.protocol.client;

    public class frmSendMail : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btSendMail;

        private System.Windows.Forms.TextBox tbToAddress;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.TextBox tbSubject;

        private System.Windows.Forms.RichTextBox rtbBody;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.TextBox tbAttachment3;

        private System.Windows.Forms.TextBox tbAttachment2;

        private System.Windows.Forms.TextBox tbAttachment1;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.Label label5;

        private System.Windows.Forms.Label label6;

        private System.Windows.Forms.Button btBrowse1;

        private System.Windows.Forms.Button btBrowse3;

        private System.Windows.Forms.Button btBrowse2;

        private System.Windows.Forms.RadioButton rbHtmlType;

        private System.Windows.Forms.RadioButton rbTextType;

        private System.Windows.Forms.TextBox tbNotifier;

        private System.Windows.Forms.Button btNewMail;

        private System.Windows.Forms.OpenFileDialog OpenFileDialog;

        private System.Windows.Forms.Panel panelMainMail;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.PictureBox pbGmailLogo;

        /// <summary>
        /// Recipients split from the To box on commas and trimmed by GetValues.
        /// </summary>
        private string[] ToAddr;

        private string Subject;

        private string Body;

        /// <summary>
        /// Always three slots, one per attachment box; a slot stays null when its box is empty.
        /// </summary>
        private string[] fileList;

        private string FromAddr;

        private string Password;

        /// <summary>
        /// Message being built; kept in a field so the catch block can dispose a half-built
        /// message.
        /// </summary>
        private System.Net.Mail.MailMessage msg;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenmeLor.frmSendMail));
            btSendMail = new System.Windows.Forms.Button();
            tbToAddress = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            tbSubject = new System.Windows.Forms.TextBox();
            rtbBody = new System.Windows.Forms.RichTextBox();
            label3 = new System.Windows.Forms.Label();
            tbAttachment3 = new System.Windows.Forms.TextBox();
            tbAttachment2 = new System.Windows.Forms.TextBox();
            tbAttachment1 = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            btBrowse1 = new System.Windows.Forms.Button();
            btBrowse3 = new System.Windows.Forms.Button();
            btBrowse2 = new System.Windows.Forms.Button();
            rbHtmlType = new System.Windows.Forms.RadioButton();
            rbTextType = new System.Windows.Forms.RadioButton();
            tbNotifier = new System.Windows.Forms.TextBox();
            btNewMail = new System.Windows.Forms.Button();
            OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            panelMainMail = new System.Windows.Forms.Panel();
            pbGmailLogo = new System.Windows.Forms.PictureBox();
            panel1 = new System.Windows.Forms.Panel();
            panelMainMail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbGmailLogo)).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // btSendMail
            //
            btSendMail.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btSendMail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            btSendMail.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, (System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btSendMail.Image = ((System.Drawing.Image)(resources.GetObject("btSendMail.Image")));
            btSendMail.Location = new System.Drawing.Point(471, 414);
            btSendMail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btSendMail.Name = "btSendMail";
            btSendMail.Size = new System.Drawing.Size(82, 79);
            btSendMail.TabIndex = 0;
            btSendMail.Text = "Send Mail !";
            btSendMail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btSendMail.UseVisualStyleBackColor = true;
            btSendMail.Click += new System.EventHandler(this.btSendMail_Click);
            //
            // tbToAddress
            //
            tbToAddress.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            tbToAddress.Location = new System.Drawing.Point(62, 69);
            tbToAddress.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tbToAddress.Multiline = true;
            tbToAddress.Name = "tbToAddress";
            tbToAddress.Size = new System.Drawing.Size(491, 32);
            tbToAddress.TabIndex = 1;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(4, 74);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(52, 16);
            label1.TabIndex = 2;
            label1.Text = "Mail To : ";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(4, 112);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 16);
            label2.TabIndex = 3;
            label2.Text = "Subject : ";
            //
            // tbSubject
            //
            tbSubject.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            tbSubject.Location = new System.Drawing.Point(62, 109);
            tbSubject.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tbSubject.Name = "tbSubject";
            tbSubject.Size = new System.Drawing.Size(491, 20);
            tbSubject.TabIndex = 4;
            //
            // rtbBody
            //
            rtbBody.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            rtbBody.Location = new System.Drawing.Point(6, 165);
            rtbBody.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            rtbBody.Name = "rtbBody";
            rtbBody.Size = new System.Drawing.Size(547, 237);
            rtbBody.TabIndex = 5;
            rtbBody.Text = "";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(4, 146);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(42, 16);
            label3.TabIndex = 6;
            label3.Text = "Body : ";
            //
            // tbAttachment3
            //
            tbAttachment3.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            tbAttachment3.Location = new System.Drawing.Point(84, 470);
            tbAttachment3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tbAttachment3.Name = "tbAttachment3";
            tbAttachment3.Size = new System.Drawing.Size(301, 20);
            tbAttachment3.TabIndex = 8;
            //
            // tbAttachment2
            //
            tbAttachment2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            tbAttachment2.Location = new System.Drawing.Point(84, 441);
            tbAttachment2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tbAttachment2.Name = "tbAttachment2";
            tbAttachment2.Size = new System.Drawing.Size(301, 20);
            tbAttachment2.TabIndex = 9;
            //
            // tbAttachment1
            //
            tbAttachment1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            tbAttachment1.Location = new System.Drawing.Point(84, 414);
            tbAttachment1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tbAttachment1.Name = "tbAttachment1";
            tbAttachment1.Size = new System.Drawing.Size(301, 20);
            tbAttachment1.TabIndex = 10;
            //
            // label4
            //
            label4.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(3, 443);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(86, 16);
            label4.TabIndex = 11;
            label4.Text = "Attachment 2 : ";
            //
            // label5
            //
            label5.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(3, 414);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(86, 16);
            label5.TabIndex = 12;
            label5.Text = "Attachment 1 : ";
            //
            // label6
            //
            label6.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(3, 472);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(86, 16);
            label6.TabIndex = 13;
            label6.Text = "Attachment 3 : ";
            //
            // btBrowse1
            //
            btBrowse1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btBrowse1.Image = ((System.Drawing.Image)(resources.GetObject("btBrowse1.Image")));
            btBrowse1.Location = new System.Drawing.Point(391, 414);
            btBrowse1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btBrowse1.Name = "btBrowse1";
            btBrowse1.Size = new System.Drawing.Size(73, 24);
            btBrowse1.TabIndex = 15;
            btBrowse1.Text = "Browse";
            btBrowse1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btBrowse1.UseVisualStyleBackColor = true;
            btBrowse1.Click += new System.EventHandler(this.btBrowse1_Click);
            //
            // btBrowse3
            //
            btBrowse3.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btBrowse3.Image = ((System.Drawing.Image)(resources.GetObject("btBrowse3.Image")));
            btBrowse3.Location = new System.Drawing.Point(391, 469);
            btBrowse3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btBrowse3.Name = "btBrowse3";
            btBrowse3.Size = new System.Drawing.Size(73, 24);
            btBrowse3.TabIndex = 16;
            btBrowse3.Text = "Browse";
            btBrowse3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btBrowse3.UseVisualStyleBackColor = true;
            btBrowse3.Click += new System.EventHandler(this.btBrowse3_Click);
            //
            // btBrowse2
            //
            btBrowse2.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            btBrowse2.Image = ((System.Drawing.Image)(resources.GetObject("btBrowse2.Image")));
            btBrowse2.Location = new System.Drawing.Point(391, 441);
            btBrowse2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btBrowse2.Name = "btBrowse2";
            btBrowse2.Size = new System.Drawing.Size(73, 24);
            btBrowse2.TabIndex = 17;
            btBrowse2.Text = "Browse";
            btBrowse2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btBrowse2.UseVisualStyleBackColor = true;
            btBrowse2.Click += new System.EventHandler(this.btBrowse2_Click);
            //
            // rbHtmlType
            //
            rbHtmlType.AutoSize = true;
            rbHtmlType.Location = new System.Drawing.Point(59, 2);
            rbHtmlType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            rbHtmlType.Name = "rbHtmlType";
            rbHtmlType.Size = new System.Drawing.Size(53, 20);
            rbHtmlType.TabIndex = 20;
            rbHtmlType.Text = "HTML";
            rbHtmlType.UseVisualStyleBackColor = true;
            //
            // rbTextType
            //
            rbTextType.AutoSize = true;
            rbTextType.Checked = true;
            rbTextType.Location = new System.Drawing.Point(3, 2);
            rbTextType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            rbTextType.Name = "rbTextType";
            rbTextType.Size = new System.Drawing.Size(49, 20);
            rbTextType.TabIndex = 19;
            rbTextType.TabStop = true;
            rbTextType.Text = "Text";
            rbTextType.UseVisualStyleBackColor = true;
            //
            // tbNotifier
            //
            tbNotifier.BackColor = System.Drawing.Color.White;
            tbNotifier.Dock = System.Windows.Forms.DockStyle.Bottom;
            tbNotifier.Location = new System.Drawing.Point(0, 501);
            tbNotifier.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tbNotifier.Name = "tbNotifier";
            tbNotifier.ReadOnly = true;
            tbNotifier.Size = new System.Drawing.Size(556, 20);
            tbNotifier.TabIndex = 19;
            //
            // btNewMail
            //
            btNewMail.Image = ((System.Drawing.Image)(resources.GetObject("btNewMail.Image")));
            btNewMail.Location = new System.Drawing.Point(7, 13);
            btNewMail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btNewMail.Name = "btNewMail";
            btNewMail.Size = new System.Drawing.Size(128, 48);
            btNewMail.TabIndex = 20;
            btNewMail.Text = "New Mail Message";
            btNewMail.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btNewMail.UseVisualStyleBackColor = true;
            btNewMail.Click += new System.EventHandler(this.btNewMail_Click);
            //
            // OpenFileDialog
            //
            OpenFileDialog.Filter = "All files|*.*";
            //
            // panelMainMail
            //
            panelMainMail.Controls.Add(pbGmailLogo);
            panelMainMail.Controls.Add(panel1);
            panelMainMail.Controls.Add(label2);
            panelMainMail.Controls.Add(tbSubject);
            panelMainMail.Controls.Add(rtbBody);
            panelMainMail.Controls.Add(label3);
            panelMainMail.Controls.Add(tbAttachment3);
            panelMainMail.Controls.Add(tbAttachment2);
            panelMainMail.Controls.Add(tbAttachment1);
            panelMainMail.Controls.Add(label4);
            panelMainMail.Controls.Add(label5);
            panelMainMail.Controls.Add(label6);
            panelMainMail.Controls.Add(label1);
            panelMainMail.Controls.Add(tbNotifier);
            panelMainMail.Controls.Add(btNewMail);
            panelMainMail.Controls.Add(tbToAddress);
            panelMainMail.Controls.Add(btSendMail);
            panelMainMail.Controls.Add(btBrowse1);
            panelMainMail.Controls.Add(btBrowse3);
            panelMainMail.Controls.Add(btBrowse2);
            panelMainMail.Dock = System.Windows.Forms.DockStyle.Fill;
            panelMainMail.Location = new System.Drawing.Point(0, 0);
            panelMainMail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            panelMainMail.Name = "panelMainMail";
            panelMainMail.Size = new System.Drawing.Size(556, 521);
            panelMainMail.TabIndex = 21;
            //
            // pbGmailLogo
            //
            pbGmailLogo.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            pbGmailLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbGmailLogo.Image")));
            pbGmailLogo.Location = new System.Drawing.Point(488, 3);
            pbGmailLogo.Name = "pbGmailLogo";
            pbGmailLogo.Size = new System.Drawing.Size(64, 64);
            pbGmailLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pbGmailLogo.TabIndex = 24;
            pbGmailLogo.TabStop = false;
            pbGmailLogo.DoubleClick += new System.EventHandler(this.pbGmailLogo_DoubleClick);
            //
            // panel1
            //
            panel1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            panel1.Controls.Add(rbHtmlType);
            panel1.Controls.Add(rbTextType);
            panel1.Location = new System.Drawing.Point(438, 132);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(115, 26);
            panel1.TabIndex = 21;
            panel1.Visible = false;
            //
            // frmSendMail
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 16.0F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(556, 521);
            Controls.Add(panelMainMail);
            Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            Name = "frmSendMail";
            Text = "Send an E-Mail - Zalridex Messenger";
            panelMainMail.ResumeLayout(false);
            panelMainMail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pbGmailLogo)).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        public frmSendMail(string from, string password)
        {
            InitializeComponent();
            FromAddr = from;
            Password = password;
        }

        /// <summary>
        /// Prefills the To box by joining the addresses with " , ", so ("a@x", "b@y") becomes "a@x
        /// , b@y". GetValues later splits this on commas and trims it back. With no addresses, the
        /// box stays empty.
        /// </summary>
        public frmSendMail(string from, string password, params string[] ToAddr)
            : this(from, password)
        {
            if (ToAddr.Length < 1)
            {
                return;
            }
            else
            {
                for (int i = 0; i < ToAddr.Length; i++)
                {
                    if (i + 1 == ToAddr.Length)
                    {
                        tbToAddress.AppendText(ToAddr[i]);
                    }
                    else
                    {
                        tbToAddress.AppendText(ToAddr[i] + " , ");
                    }
                }
            }
        }

        private void btSendMail_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The panel stays disabled until either the completion handler or a failure path
                // re-enables it. This blocks edits and a second send while one is running.
                panelMainMail.Enabled = false;
                btSendMail.Text = "Sending..";
                tbNotifier.Text = "Sending E-Mail..Depending On Attachment Size..This may take time..Please Wait";
                // GetValues fails only when the To box has no non-empty comma-separated piece.
                if ( ! GetValues())
                {
                    btSendMail.Text = "Send Mail !";
                    tbNotifier.Text = "Failed to Send E-Mail..";
                    panelMainMail.Enabled = true;
                    return;
                }

                msg = new System.Net.Mail.MailMessage();

                // To
                foreach (string tos in ToAddr)
                {
                    // Pieces that are only spaces survive the split. For "a@x, ,b@y", the middle
                    // piece " " trims to empty, so GetValues leaves it as " ". It is dropped here.
                    // A malformed address makes To.Add throw, which lands in the catch.
                    if ( ! string.IsNullOrWhiteSpace(tos))
                    {
                        msg.To.Add(tos);
                    }
                }

                // From
                msg.From = new System.Net.Mail.MailAddress(FromAddr, FromAddr, System.Text.Encoding.UTF8);

                // Subject and Subject encoding
                msg.Subject = Subject;
                msg.SubjectEncoding = System.Text.Encoding.UTF8;

                // Body and Body encoding
                msg.Body = Body;
                msg.BodyEncoding = System.Text.Encoding.UTF8;
                // Both type buttons sit in panel1, so the body's HTML flag follows whichever one
                // is checked.
                msg.IsBodyHtml = rbHtmlType.Checked;

                // Add Files
                foreach (string file in fileList)
                {
                    // Null slots are skipped. Creating an Attachment opens the file, so a missing
                    // path throws into the catch before anything is sent.
                    if ( ! string.IsNullOrEmpty(file))
                    {
                        msg.Attachments.Add(new System.Net.Mail.Attachment(file));
                    }
                }

                // Mail priority
                msg.Priority = System.Net.Mail.MailPriority.High;

                // Port 587 with EnableSsl set means the connection is upgraded to TLS before the
                // credentials are sent.
                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();
                client.Credentials = new System.Net.NetworkCredential(FromAddr, Password);
                client.Port = 587;
                client.Host = "smtp.gmail.com";
                client.SendCompleted += new System.Net.Mail.SendCompletedEventHandler(client_SendCompleted);
                client.EnableSsl = true;

                // Returns at once. The message is passed as the user state so the completion
                // handler can dispose it. Errors during sending arrive in e.Error, not in the
                // catch.
                client.SendAsync(msg, msg);
            }
            catch (System.Exception ex)
            {
                // Covers failures before the send starts: bad addresses, unreadable attachments,
                // or a rejected SendAsync call.
                if (msg != null) msg.Dispose();
                System.Windows.Forms.MessageBox.Show(ex.Message, "Send Mail Error");
                btSendMail.Text = "Send Mail !";
                tbNotifier.Text = "Failed to Send E-Mail..";
                panelMainMail.Enabled = true;
            }
        }

        /// <summary>
        /// SendAsync raises this through the synchronization context captured when it started, so
        /// the control updates here run on the UI thread. It disposes both the message and the
        /// client, since each send creates new ones.
        /// </summary>
        private void client_SendCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            ((System.Net.Mail.MailMessage)e.UserState).Dispose();
            ((System.Net.Mail.SmtpClient)sender).Dispose();
            btSendMail.Text = "Send Mail !";
            // Only success or failure is shown; the error's details are not displayed.
            tbNotifier.Text = (e.Error == null ? "E-Mail Sent !" : "Failed to Send E-Mail..");
            panelMainMail.Enabled = true;
        }

        private bool GetValues()
        {
            // The pieces are left untrimmed here and trimmed in the loop below.
            ToAddr = tbToAddress.Text.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (ToAddr.Length < 1)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < ToAddr.Length; i++)
                {
                    // An entry is replaced only when its trimmed form is non-empty, so blank
                    // pieces keep their spaces and are filtered by the sender.
                    string temp = ToAddr[i].Trim();
                    if ( ! string.IsNullOrEmpty(temp))
                    {
                        ToAddr[i] = temp;
                    }
                }
            }

            // Subject
            if ( ! string.IsNullOrEmpty(tbSubject.Text))
            {
                Subject = tbSubject.Text;
            }
            else
            {
                // An empty subject or body is replaced by a placeholder rather than being sent
                // blank.
                Subject = "No subject";
            }

            // Body
            if ( ! string.IsNullOrEmpty(rtbBody.Text))
            {
                Body = rtbBody.Text;
            }
            else
            {
                Body = "No Message Body";
            }

            // A new array on each call, so attachments cleared from the boxes since the last send
            // are not reused.
            fileList = new string[3];
            if ( ! string.IsNullOrEmpty(tbAttachment1.Text))
            {
                fileList[0] = tbAttachment1.Text;
            }

            if ( ! string.IsNullOrEmpty(tbAttachment2.Text))
            {
                fileList[1] = tbAttachment2.Text;
            }

            if ( ! string.IsNullOrEmpty(tbAttachment3.Text))
            {
                fileList[2] = tbAttachment3.Text;
            }

            return true;
        }

        private void btNewMail_Click(object sender, System.EventArgs e)
        {
            // Only the text boxes are cleared; the Text/HTML choice keeps its state.
            if (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show("All the Text fields will be emptied..Proceed ?", "Warning", System.Windows.Forms.MessageBoxButtons.YesNo))
            {
                tbToAddress.Text = "";
                tbSubject.Text = "";
                tbNotifier.Text = "";
                tbAttachment3.Text = "";
                tbAttachment2.Text = "";
                tbAttachment1.Text = "";
                rtbBody.Text = "";
            }
        }

        private void btBrowse1_Click(object sender, System.EventArgs e)
        {
            // All three browse buttons share one dialog. A cancel leaves the box unchanged.
            if (System.Windows.Forms.DialogResult.OK == OpenFileDialog.ShowDialog())
            {
                tbAttachment1.Text = OpenFileDialog.FileName;
            }
        }

        private void btBrowse2_Click(object sender, System.EventArgs e)
        {
            if (System.Windows.Forms.DialogResult.OK == OpenFileDialog.ShowDialog())
            {
                tbAttachment2.Text = OpenFileDialog.FileName;
            }
        }

        private void btBrowse3_Click(object sender, System.EventArgs e)
        {
            if (System.Windows.Forms.DialogResult.OK == OpenFileDialog.ShowDialog())
            {
                tbAttachment3.Text = OpenFileDialog.FileName;
            }
        }

        private void pbGmailLogo_DoubleClick(object sender, System.EventArgs e)
        {
            // Opens the Gmail web address with the system's default handler.
            System.Diagnostics.Process.Start("http://www.gmail.com/");
        }
    }
}
