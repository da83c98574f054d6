/*
 * Shows an about box with an image, read-only text and a Close button that returns
 * DialogResult.OK. Clicking the link label opens the project page.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace RenmeLor
{
    public class AboutForm : Form
    {
        private IContainer components = null;
        private PictureBox pictureBox1;
        private RichTextBox richTextBox1;
        private Button btClose;
        private LinkLabel linkLabel1;

        public AboutForm()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( AboutForm ) );
            this.pictureBox1 = new PictureBox();
            this.richTextBox1 = new RichTextBox();
            this.btClose = new Button();
            this.linkLabel1 = new LinkLabel();
            ( (ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ( (Image)( resources.GetObject( "pictureBox1.Image" ) ) );
            this.pictureBox1.Location = new Point( 54, 1 );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size( 180, 181 );
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new Point( 12, 188 );
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new Size( 276, 103 );
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "PriteVio Messenger(v1.0b). Created by,\n\nJordan Vale.\n\nComments/Bugs/Anything contact email : feedback@mail.example";
            // 
            // btClose
            // 
            this.btClose.DialogResult = DialogResult.OK;
            this.btClose.Location = new Point( 108, 308 );
            this.btClose.Name = "btClose";
            this.btClose.Size = new Size( 75, 23 );
            this.btClose.TabIndex = 2;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point( 51, 292 );
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size( 187, 13 );
            this.linkLabel1.TabIndex = 3;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Zalridex Messenger in Sourceforge.net";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkLabel1_LinkClicked );
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size( 300, 343 );
            this.Controls.Add( this.linkLabel1 );
            this.Controls.Add( this.btClose );
            this.Controls.Add( this.richTextBox1 );
            this.Controls.Add( this.pictureBox1 );
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "AboutForm";
            this.Text = "PriteVio Messenger";
            ( (ISupportInitialize)( this.pictureBox1 ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private void linkLabel1_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // With the .NET Framework defaults, Process.Start passes the address to the shell,
            // which opens it in the default browser.
            Process.Start( "http://projects.example/messenger/" );
        }
    }
}
