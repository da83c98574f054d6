using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using RenmeLor.Properties;

namespace RenmeLor
{
    //Since a password box is not the standard button or textbox used in a toolstrip, we derive
    //a new class from ToolStripControlHost that has a textbox control.
    public class ToolStripPasswordBox : ToolStripControlHost
    {

        private System.ComponentModel.IContainer components;
        private TextBox PasswordBox = new TextBox();
        private System.Windows.Forms.TextBox ToolStripItemPasswordBox;
        public ToolStripPasswordBox() : base(new TextBox())
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Keep our textbox as an instance. 
            // Cast the base Control.Text text box to the new text box.
            PasswordBox = (TextBox)Control;

            // Set base properties...now accessible here,
            // without cast via the ToolStripTextBox reference.
            PasswordBox.Size = new Size(100, 20);
            PasswordBox.UseSystemPasswordChar = true;
            this.Control.MinimumSize = new Size(100, 20);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        #region "Clean-up code"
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
        #endregion


        private void InitializeComponent()
        {
            this.ToolStripItemPasswordBox = new System.Windows.Forms.TextBox();
            this.ToolStripItemPasswordBox.Location = new System.Drawing.Point(0, 0);
            this.ToolStripItemPasswordBox.Name = "ToolStripPasswordBox";
            this.ToolStripItemPasswordBox.Size = new System.Drawing.Size(100, 20);
            this.ToolStripItemPasswordBox.TabIndex = 0;
            this.ToolStripItemPasswordBox.UseSystemPasswordChar = true;
            
        }
    }
}
