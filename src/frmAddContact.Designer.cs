namespace RenmeLor
{
    partial class frmAddContact
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddContact));
            this.tbAddContact = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btAddContact = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbAddContact
            // 
            this.tbAddContact.Location = new System.Drawing.Point(89, 33);
            this.tbAddContact.Name = "tbAddContact";
            this.tbAddContact.Size = new System.Drawing.Size(189, 20);
            this.tbAddContact.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(365, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Enter Full ID of the contact you want to add. Example : myfriend@gmail.com";
            // 
            // btAddContact
            // 
            this.btAddContact.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btAddContact.Image = ((System.Drawing.Image)(resources.GetObject("btAddContact.Image")));
            this.btAddContact.Location = new System.Drawing.Point(89, 67);
            this.btAddContact.Name = "btAddContact";
            this.btAddContact.Size = new System.Drawing.Size(108, 23);
            this.btAddContact.TabIndex = 2;
            this.btAddContact.Text = "Add Contact";
            this.btAddContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAddContact.UseVisualStyleBackColor = true;
            this.btAddContact.Click += new System.EventHandler(this.btAddContact_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(203, 67);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "Cancel";
            this.btCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // frmAddContact
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(390, 94);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btAddContact);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbAddContact);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmAddContact";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Add Contact";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tbAddContact;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btAddContact;
        private System.Windows.Forms.Button btCancel;
    }
}
