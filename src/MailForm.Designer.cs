namespace RenmeLor
{
    partial class MailForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabMailControl;
        private System.Windows.Forms.TabPage tbGmail;
        private System.Windows.Forms.WebBrowser wbGmail;
        private System.Windows.Forms.TabPage tbYahoo;
        private System.Windows.Forms.WebBrowser wbYahoomail;
        private System.Windows.Forms.TabPage tbHotmail;
        private System.Windows.Forms.WebBrowser wbHotmail;
        private System.Windows.Forms.TabPage tbAol;
        private System.Windows.Forms.WebBrowser wbAol;
        private System.Windows.Forms.TabPage tbInbox;
        private System.Windows.Forms.WebBrowser wbInboxdotcom;
        private System.Windows.Forms.ToolStrip tsGmail;
        private System.Windows.Forms.ToolStripButton tsbGmailBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbGmailFront;
        private System.Windows.Forms.ToolStripButton tsbGmailsaveToolStripButton;
        private System.Windows.Forms.ToolStripButton tsbGmailprintToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbGmailRefresh;
        private System.Windows.Forms.ToolStripButton tsbGmailStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailForm));
            this.tabMailControl = new System.Windows.Forms.TabControl();
            this.tbGmail = new System.Windows.Forms.TabPage();
            this.wbGmail = new System.Windows.Forms.WebBrowser();
            this.tbYahoo = new System.Windows.Forms.TabPage();
            this.wbYahoomail = new System.Windows.Forms.WebBrowser();
            this.tbHotmail = new System.Windows.Forms.TabPage();
            this.wbHotmail = new System.Windows.Forms.WebBrowser();
            this.tbAol = new System.Windows.Forms.TabPage();
            this.wbAol = new System.Windows.Forms.WebBrowser();
            this.tbInbox = new System.Windows.Forms.TabPage();
            this.wbInboxdotcom = new System.Windows.Forms.WebBrowser();
            this.tsGmail = new System.Windows.Forms.ToolStrip();
            this.tsbGmailBack = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbGmailFront = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbGmailsaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tsbGmailprintToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tsbGmailRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsbGmailStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tabMailControl.SuspendLayout();
            this.tbGmail.SuspendLayout();
            this.tbYahoo.SuspendLayout();
            this.tbHotmail.SuspendLayout();
            this.tbAol.SuspendLayout();
            this.tbInbox.SuspendLayout();
            this.tsGmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMailControl
            // 
            this.tabMailControl.Controls.Add(this.tbGmail);
            this.tabMailControl.Controls.Add(this.tbYahoo);
            this.tabMailControl.Controls.Add(this.tbHotmail);
            this.tabMailControl.Controls.Add(this.tbAol);
            this.tabMailControl.Controls.Add(this.tbInbox);
            this.tabMailControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMailControl.Location = new System.Drawing.Point(0, 25);
            this.tabMailControl.Name = "tabMailControl";
            this.tabMailControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabMailControl.SelectedIndex = 0;
            this.tabMailControl.Size = new System.Drawing.Size(784, 537);
            this.tabMailControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabMailControl.TabIndex = 2;
            // 
            // tbGmail
            // 
            this.tbGmail.Controls.Add(this.wbGmail);
            this.tbGmail.Location = new System.Drawing.Point(4, 22);
            this.tbGmail.Name = "tbGmail";
            this.tbGmail.Padding = new System.Windows.Forms.Padding(3);
            this.tbGmail.Size = new System.Drawing.Size(776, 511);
            this.tbGmail.TabIndex = 0;
            this.tbGmail.Text = "Gmail";
            this.tbGmail.UseVisualStyleBackColor = true;
            // 
            // wbGmail
            // 
            this.wbGmail.AllowWebBrowserDrop = false;
            this.wbGmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbGmail.Location = new System.Drawing.Point(3, 3);
            this.wbGmail.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbGmail.Name = "wbGmail";
            this.wbGmail.ScriptErrorsSuppressed = true;
            this.wbGmail.Size = new System.Drawing.Size(770, 505);
            this.wbGmail.TabIndex = 0;
            this.wbGmail.Url = new System.Uri("http://www.gmail.com", System.UriKind.Absolute);
            // 
            // tbYahoo
            // 
            this.tbYahoo.Controls.Add(this.wbYahoomail);
            this.tbYahoo.Location = new System.Drawing.Point(4, 22);
            this.tbYahoo.Name = "tbYahoo";
            this.tbYahoo.Padding = new System.Windows.Forms.Padding(3);
            this.tbYahoo.Size = new System.Drawing.Size(776, 511);
            this.tbYahoo.TabIndex = 1;
            this.tbYahoo.Text = "Yahoo! Mail";
            this.tbYahoo.UseVisualStyleBackColor = true;
            // 
            // wbYahoomail
            // 
            this.wbYahoomail.AllowWebBrowserDrop = false;
            this.wbYahoomail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbYahoomail.Location = new System.Drawing.Point(3, 3);
            this.wbYahoomail.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbYahoomail.Name = "wbYahoomail";
            this.wbYahoomail.Size = new System.Drawing.Size(770, 505);
            this.wbYahoomail.TabIndex = 0;
            this.wbYahoomail.Url = new System.Uri("http://mail.yahoo.com", System.UriKind.Absolute);
            // 
            // tbHotmail
            // 
            this.tbHotmail.Controls.Add(this.wbHotmail);
            this.tbHotmail.Location = new System.Drawing.Point(4, 22);
            this.tbHotmail.Name = "tbHotmail";
            this.tbHotmail.Size = new System.Drawing.Size(776, 511);
            this.tbHotmail.TabIndex = 2;
            this.tbHotmail.Text = "MSN/Hotmail";
            this.tbHotmail.UseVisualStyleBackColor = true;
            // 
            // wbHotmail
            // 
            this.wbHotmail.AllowWebBrowserDrop = false;
            this.wbHotmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbHotmail.Location = new System.Drawing.Point(0, 0);
            this.wbHotmail.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbHotmail.Name = "wbHotmail";
            this.wbHotmail.Size = new System.Drawing.Size(776, 511);
            this.wbHotmail.TabIndex = 2;
            this.wbHotmail.Url = new System.Uri("http://www.hotmail.com", System.UriKind.Absolute);
            // 
            // tbAol
            // 
            this.tbAol.Controls.Add(this.wbAol);
            this.tbAol.Location = new System.Drawing.Point(4, 22);
            this.tbAol.Name = "tbAol";
            this.tbAol.Size = new System.Drawing.Size(776, 511);
            this.tbAol.TabIndex = 3;
            this.tbAol.Text = "AOL Mail";
            this.tbAol.UseVisualStyleBackColor = true;
            // 
            // wbAol
            // 
            this.wbAol.AllowWebBrowserDrop = false;
            this.wbAol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbAol.Location = new System.Drawing.Point(0, 0);
            this.wbAol.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbAol.Name = "wbAol";
            this.wbAol.Size = new System.Drawing.Size(776, 511);
            this.wbAol.TabIndex = 0;
            this.wbAol.Url = new System.Uri("http://webmail.aol.com", System.UriKind.Absolute);
            // 
            // tbInbox
            // 
            this.tbInbox.Controls.Add(this.wbInboxdotcom);
            this.tbInbox.Location = new System.Drawing.Point(4, 22);
            this.tbInbox.Name = "tbInbox";
            this.tbInbox.Size = new System.Drawing.Size(776, 511);
            this.tbInbox.TabIndex = 4;
            this.tbInbox.Text = "Inbox.com";
            this.tbInbox.UseVisualStyleBackColor = true;
            // 
            // wbInboxdotcom
            // 
            this.wbInboxdotcom.AllowWebBrowserDrop = false;
            this.wbInboxdotcom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbInboxdotcom.Location = new System.Drawing.Point(0, 0);
            this.wbInboxdotcom.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbInboxdotcom.Name = "wbInboxdotcom";
            this.wbInboxdotcom.Size = new System.Drawing.Size(776, 511);
            this.wbInboxdotcom.TabIndex = 0;
            this.wbInboxdotcom.Url = new System.Uri("https://www.inbox.com/login.aspx?gdi=true", System.UriKind.Absolute);
            // 
            // tsGmail
            // 
            this.tsGmail.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsGmail.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbGmailBack,
            this.toolStripSeparator1,
            this.tsbGmailFront,
            this.toolStripSeparator2,
            this.tsbGmailRefresh,
            this.toolStripSeparator3,
            this.tsbGmailStop,
            this.toolStripSeparator4,
            this.tsbGmailprintToolStripButton,
            this.tsbGmailsaveToolStripButton});
            this.tsGmail.Location = new System.Drawing.Point(0, 0);
            this.tsGmail.Name = "tsGmail";
            this.tsGmail.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsGmail.Size = new System.Drawing.Size(784, 25);
            this.tsGmail.TabIndex = 3;
            this.tsGmail.Text = "toolStrip1";
            // 
            // tsbGmailBack
            // 
            this.tsbGmailBack.Image = ((System.Drawing.Image)(resources.GetObject("tsbGmailBack.Image")));
            this.tsbGmailBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGmailBack.Name = "tsbGmailBack";
            this.tsbGmailBack.Size = new System.Drawing.Size(69, 22);
            this.tsbGmailBack.Text = "Go Back";
            this.tsbGmailBack.Click += new System.EventHandler(this.tsbGmailBack_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbGmailFront
            // 
            this.tsbGmailFront.Image = ((System.Drawing.Image)(resources.GetObject("tsbGmailFront.Image")));
            this.tsbGmailFront.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGmailFront.Name = "tsbGmailFront";
            this.tsbGmailFront.Size = new System.Drawing.Size(73, 22);
            this.tsbGmailFront.Text = "Go Front";
            this.tsbGmailFront.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbGmailFront.Click += new System.EventHandler(this.tsbGmailFront_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbGmailsaveToolStripButton
            // 
            this.tsbGmailsaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGmailsaveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("tsbGmailsaveToolStripButton.Image")));
            this.tsbGmailsaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGmailsaveToolStripButton.Name = "tsbGmailsaveToolStripButton";
            this.tsbGmailsaveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.tsbGmailsaveToolStripButton.Text = "&Save";
            this.tsbGmailsaveToolStripButton.Click += new System.EventHandler(this.tsbGmailsaveToolStripButton_Click);
            // 
            // tsbGmailprintToolStripButton
            // 
            this.tsbGmailprintToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGmailprintToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("tsbGmailprintToolStripButton.Image")));
            this.tsbGmailprintToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGmailprintToolStripButton.Name = "tsbGmailprintToolStripButton";
            this.tsbGmailprintToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.tsbGmailprintToolStripButton.Text = "&Print";
            this.tsbGmailprintToolStripButton.Click += new System.EventHandler(this.tsbGmailprintToolStripButton_Click);
            // 
            // tsbGmailRefresh
            // 
            this.tsbGmailRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbGmailRefresh.Image")));
            this.tsbGmailRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGmailRefresh.Name = "tsbGmailRefresh";
            this.tsbGmailRefresh.Size = new System.Drawing.Size(66, 22);
            this.tsbGmailRefresh.Text = "Refresh";
            this.tsbGmailRefresh.Click += new System.EventHandler(this.tsbGmailRefresh_Click);
            // 
            // tsbGmailStop
            // 
            this.tsbGmailStop.Image = ((System.Drawing.Image)(resources.GetObject("tsbGmailStop.Image")));
            this.tsbGmailStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGmailStop.Name = "tsbGmailStop";
            this.tsbGmailStop.Size = new System.Drawing.Size(51, 22);
            this.tsbGmailStop.Text = "Stop";
            this.tsbGmailStop.Click += new System.EventHandler(this.tsbGmailStop_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // MailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tabMailControl);
            this.Controls.Add(this.tsGmail);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MailForm";
            this.Text = "MailForm";
            this.tabMailControl.ResumeLayout(false);
            this.tbGmail.ResumeLayout(false);
            this.tbYahoo.ResumeLayout(false);
            this.tbHotmail.ResumeLayout(false);
            this.tbAol.ResumeLayout(false);
            this.tbInbox.ResumeLayout(false);
            this.tsGmail.ResumeLayout(false);
            this.tsGmail.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
