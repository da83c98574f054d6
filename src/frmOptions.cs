/*
 * Edits the messenger's connection and window settings in a dialog and saves them to
 * ZalridexSettings.ini as header/value line pairs. The constructor builds the controls, then
 * LoadCurrentSettings reads the file over the field defaults and copies the results into the
 * controls. On save, CheckInput must pass before WriteToFile rewrites the whole file from the
 * controls plus the untouched size fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RenmeLor
{
   public class frmOptions : Form
    {
	   #region Designer
	   private IContainer components = null;
	   private Label label1;
	   private TextBox tbGoogleDomain;
	   private Label label2;
	   private Label label3;
	   private TextBox tbGtalkServer;
	   private Label label4;
	   private Label label5;
	   private TextBox tbGtalkPort;
	   private Label label6;
	   private Label label7;
	   private TextBox tbStatusIconPath;
	   private Label label8;
	   private Button btOpenFile;
	   private Label label10;
	   private ComboBox cbMainWindowType;
	   private Panel panel2;
	   private RadioButton rbGarudamanagesFalse;
	   private RadioButton rbGarudamanagesTrue;
	   private Label label11;
	   private Button btSave;
	   private Button btDontSave;
	   private Label lbltlsdefault;
	   private Label label13;
	   private Label label14;
	   private Label label15;
	   private CheckBox rbTLSTrue;
	   private CheckBox rbMinimizeOnCloseTrue;
	   private FolderBrowserDialog folderBrowserDialog;
	   private TextBox tbWarning;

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
		   ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOptions));
		   this.label1 = new Label();
		   this.tbGoogleDomain = new TextBox();
		   this.label2 = new Label();
		   this.label3 = new Label();
		   this.tbGtalkServer = new TextBox();
		   this.label4 = new Label();
		   this.label5 = new Label();
		   this.tbGtalkPort = new TextBox();
		   this.label6 = new Label();
		   this.label7 = new Label();
		   this.tbStatusIconPath = new TextBox();
		   this.label8 = new Label();
		   this.btOpenFile = new Button();
		   this.label10 = new Label();
		   this.cbMainWindowType = new ComboBox();
		   this.panel2 = new Panel();
		   this.rbGarudamanagesFalse = new RadioButton();
		   this.rbGarudamanagesTrue = new RadioButton();
		   this.label11 = new Label();
		   this.btSave = new Button();
		   this.btDontSave = new Button();
		   this.lbltlsdefault = new Label();
		   this.label13 = new Label();
		   this.label14 = new Label();
		   this.label15 = new Label();
		   this.rbTLSTrue = new CheckBox();
		   this.rbMinimizeOnCloseTrue = new CheckBox();
		   this.folderBrowserDialog = new FolderBrowserDialog();
		   this.tbWarning = new TextBox();
		   this.panel2.SuspendLayout();
		   this.SuspendLayout();
		   // 
		   // label1
		   // 
		   this.label1.AutoSize = true;
		   this.label1.Location = new Point(12, 161);
		   this.label1.Name = "label1";
		   this.label1.Size = new Size(80, 13);
		   this.label1.TabIndex = 0;
		   this.label1.Text = "Google Domain";
		   // 
		   // tbGoogleDomain
		   // 
		   this.tbGoogleDomain.Location = new Point(163, 159);
		   this.tbGoogleDomain.Name = "tbGoogleDomain";
		   this.tbGoogleDomain.Size = new Size(100, 20);
		   this.tbGoogleDomain.TabIndex = 1;
		   this.tbGoogleDomain.Text = "@gmail.com";
		   // 
		   // label2
		   // 
		   this.label2.AutoSize = true;
		   this.label2.Location = new Point(322, 165);
		   this.label2.Name = "label2";
		   this.label2.Size = new Size(65, 13);
		   this.label2.TabIndex = 2;
		   this.label2.Text = "@gmail.com";
		   // 
		   // label3
		   // 
		   this.label3.AutoSize = true;
		   this.label3.Location = new Point(313, 203);
		   this.label3.Name = "label3";
		   this.label3.Size = new Size(82, 13);
		   this.label3.TabIndex = 5;
		   this.label3.Text = "talk.google.com";
		   // 
		   // tbGtalkServer
		   // 
		   this.tbGtalkServer.Location = new Point(163, 196);
		   this.tbGtalkServer.Name = "tbGtalkServer";
		   this.tbGtalkServer.Size = new Size(100, 20);
		   this.tbGtalkServer.TabIndex = 4;
		   this.tbGtalkServer.Text = "talk.google.com";
		   // 
		   // label4
		   // 
		   this.label4.AutoSize = true;
		   this.label4.Location = new Point(12, 200);
		   this.label4.Name = "label4";
		   this.label4.Size = new Size(66, 13);
		   this.label4.TabIndex = 3;
		   this.label4.Text = "Gtalk Server";
		   // 
		   // label5
		   // 
		   this.label5.AutoSize = true;
		   this.label5.Location = new Point(339, 240);
		   this.label5.Name = "label5";
		   this.label5.Size = new Size(31, 13);
		   this.label5.TabIndex = 8;
		   this.label5.Text = "5222";
		   // 
		   // tbGtalkPort
		   // 
		   this.tbGtalkPort.Location = new Point(163, 233);
		   this.tbGtalkPort.Name = "tbGtalkPort";
		   this.tbGtalkPort.Size = new Size(100, 20);
		   this.tbGtalkPort.TabIndex = 7;
		   this.tbGtalkPort.Text = "5222";
		   // 
		   // label6
		   // 
		   this.label6.AutoSize = true;
		   this.label6.Location = new Point(12, 239);
		   this.label6.Name = "label6";
		   this.label6.Size = new Size(54, 13);
		   this.label6.TabIndex = 6;
		   this.label6.Text = "Gtalk Port";
		   // 
		   // label7
		   // 
		   this.label7.AutoSize = true;
		   this.label7.Location = new Point(282, 320);
		   this.label7.Name = "label7";
		   this.label7.Size = new Size(129, 13);
		   this.label7.TabIndex = 11;
		   this.label7.Text = "\\Resources\\StatusIcons\\";
		   // 
		   // tbStatusIconPath
		   // 
		   this.tbStatusIconPath.Location = new Point(153, 312);
		   this.tbStatusIconPath.Name = "tbStatusIconPath";
		   this.tbStatusIconPath.Size = new Size(121, 20);
		   this.tbStatusIconPath.TabIndex = 10;
		   this.tbStatusIconPath.Text = "\\Resources\\StatusIcons\\";
		   // 
		   // label8
		   // 
		   this.label8.AutoSize = true;
		   this.label8.Location = new Point(12, 315);
		   this.label8.Name = "label8";
		   this.label8.Size = new Size(91, 13);
		   this.label8.TabIndex = 9;
		   this.label8.Text = "Status Icons Path";
		   // 
		   // btOpenFile
		   // 
		   this.btOpenFile.Image = ((Image)(resources.GetObject("btOpenFile.Image")));
		   this.btOpenFile.Location = new Point(109, 310);
		   this.btOpenFile.Name = "btOpenFile";
		   this.btOpenFile.Size = new Size(36, 23);
		   this.btOpenFile.TabIndex = 12;
		   this.btOpenFile.TextImageRelation = TextImageRelation.ImageBeforeText;
		   this.btOpenFile.UseVisualStyleBackColor = true;
		   this.btOpenFile.Click += new EventHandler(this.btOpenFile_Click);
		   // 
		   // label10
		   // 
		   this.label10.AutoSize = true;
		   this.label10.Location = new Point(12, 356);
		   this.label10.Name = "label10";
		   this.label10.Size = new Size(93, 13);
		   this.label10.TabIndex = 15;
		   this.label10.Text = "MainWindowType";
		   // 
		   // cbMainWindowType
		   // 
		   this.cbMainWindowType.DropDownStyle = ComboBoxStyle.DropDownList;
		   this.cbMainWindowType.FormattingEnabled = true;
		   this.cbMainWindowType.Items.AddRange(new object[] {
			   "Tabbed",
			   "Standard"});
		   this.cbMainWindowType.Location = new Point(153, 348);
		   this.cbMainWindowType.Name = "cbMainWindowType";
		   this.cbMainWindowType.Size = new Size(121, 21);
		   this.cbMainWindowType.TabIndex = 16;
		   // 
		   // panel2
		   // 
		   this.panel2.Controls.Add(this.rbGarudamanagesFalse);
		   this.panel2.Controls.Add(this.rbGarudamanagesTrue);
		   this.panel2.Location = new Point(146, 389);
		   this.panel2.Name = "panel2";
		   this.panel2.Size = new Size(144, 24);
		   this.panel2.TabIndex = 18;
		   // 
		   // rbGarudamanagesFalse
		   // 
		   this.rbGarudamanagesFalse.AutoSize = true;
		   this.rbGarudamanagesFalse.Checked = true;
		   this.rbGarudamanagesFalse.Location = new Point(69, 3);
		   this.rbGarudamanagesFalse.Name = "rbGarudamanagesFalse";
		   this.rbGarudamanagesFalse.Size = new Size(69, 17);
		   this.rbGarudamanagesFalse.TabIndex = 1;
		   this.rbGarudamanagesFalse.TabStop = true;
		   this.rbGarudamanagesFalse.Text = "Windows";
		   this.rbGarudamanagesFalse.UseVisualStyleBackColor = true;
		   // 
		   // rbGarudamanagesTrue
		   // 
		   this.rbGarudamanagesTrue.AutoSize = true;
		   this.rbGarudamanagesTrue.Location = new Point(3, 3);
		   this.rbGarudamanagesTrue.Name = "rbGarudamanagesTrue";
		   this.rbGarudamanagesTrue.Size = new Size(60, 17);
		   this.rbGarudamanagesTrue.TabIndex = 0;
		   this.rbGarudamanagesTrue.Text = "Zalridex";
		   this.rbGarudamanagesTrue.UseVisualStyleBackColor = true;
		   // 
		   // label11
		   // 
		   this.label11.AutoSize = true;
		   this.label11.Location = new Point(12, 395);
		   this.label11.Name = "label11";
		   this.label11.Size = new Size(133, 13);
		   this.label11.TabIndex = 17;
		   this.label11.Text = "Mini Window Management";
		   // 
		   // btSave
		   // 
		   this.btSave.DialogResult = DialogResult.None;
		   this.btSave.Image = ((Image)(resources.GetObject("btSave.Image")));
		   this.btSave.ImageAlign = ContentAlignment.MiddleLeft;
		   this.btSave.Location = new Point(49, 466);
		   this.btSave.Name = "btSave";
		   this.btSave.Size = new Size(160, 23);
		   this.btSave.TabIndex = 19;
		   this.btSave.Text = "Save Settings and Close";
		   this.btSave.TextImageRelation = TextImageRelation.ImageBeforeText;
		   this.btSave.UseVisualStyleBackColor = true;
		   this.btSave.Click += new EventHandler(this.btSave_Click);
		   // 
		   // btDontSave
		   // 
		   this.btDontSave.DialogResult = DialogResult.Cancel;
		   this.btDontSave.Image = ((Image)(resources.GetObject("btDontSave.Image")));
		   this.btDontSave.Location = new Point(212, 466);
		   this.btDontSave.Name = "btDontSave";
		   this.btDontSave.Size = new Size(132, 23);
		   this.btDontSave.TabIndex = 20;
		   this.btDontSave.Text = "Dont Save But Close";
		   this.btDontSave.TextImageRelation = TextImageRelation.ImageBeforeText;
		   this.btDontSave.UseVisualStyleBackColor = true;
		   // 
		   // lbltlsdefault
		   // 
		   this.lbltlsdefault.AutoSize = true;
		   this.lbltlsdefault.Location = new Point(294, 274);
		   this.lbltlsdefault.Name = "lbltlsdefault";
		   this.lbltlsdefault.Size = new Size(93, 13);
		   this.lbltlsdefault.TabIndex = 21;
		   this.lbltlsdefault.Text = "Checked for Gtalk";
		   // 
		   // label13
		   // 
		   this.label13.AutoSize = true;
		   this.label13.Location = new Point(296, 392);
		   this.label13.Name = "label13";
		   this.label13.Size = new Size(100, 13);
		   this.label13.TabIndex = 22;
		   this.label13.Text = "Windows by default";
		   // 
		   // label14
		   // 
		   this.label14.AutoSize = true;
		   this.label14.Location = new Point(299, 356);
		   this.label14.Name = "label14";
		   this.label14.Size = new Size(95, 13);
		   this.label14.TabIndex = 23;
		   this.label14.Text = "Tabbed by Default";
		   // 
		   // label15
		   // 
		   this.label15.AutoSize = true;
		   this.label15.Location = new Point(245, 432);
		   this.label15.Name = "label15";
		   this.label15.Size = new Size(99, 13);
		   this.label15.TabIndex = 24;
		   this.label15.Text = "Checked by default";
		   // 
		   // rbTLSTrue
		   // 
		   this.rbTLSTrue.AutoSize = true;
		   this.rbTLSTrue.Checked = true;
		   this.rbTLSTrue.CheckState = CheckState.Checked;
		   this.rbTLSTrue.Location = new Point(15, 274);
		   this.rbTLSTrue.Name = "rbTLSTrue";
		   this.rbTLSTrue.Size = new Size(68, 17);
		   this.rbTLSTrue.TabIndex = 25;
		   this.rbTLSTrue.Text = "Use TLS";
		   this.rbTLSTrue.UseVisualStyleBackColor = true;
		   // 
		   // rbMinimizeOnCloseTrue
		   // 
		   this.rbMinimizeOnCloseTrue.AutoSize = true;
		   this.rbMinimizeOnCloseTrue.Checked = true;
		   this.rbMinimizeOnCloseTrue.CheckState = CheckState.Checked;
		   this.rbMinimizeOnCloseTrue.Location = new Point(83, 432);
		   this.rbMinimizeOnCloseTrue.Name = "rbMinimizeOnCloseTrue";
		   this.rbMinimizeOnCloseTrue.Size = new Size(112, 17);
		   this.rbMinimizeOnCloseTrue.TabIndex = 26;
		   this.rbMinimizeOnCloseTrue.Text = "Minimize On Close";
		   this.rbMinimizeOnCloseTrue.UseVisualStyleBackColor = true;
		   // 
		   // tbWarning
		   // 
		   this.tbWarning.Location = new Point(12, 3);
		   this.tbWarning.Multiline = true;
		   this.tbWarning.Name = "tbWarning";
		   this.tbWarning.ReadOnly = true;
		   this.tbWarning.ScrollBars = ScrollBars.Vertical;
		   this.tbWarning.Size = new Size(399, 145);
		   this.tbWarning.TabIndex = 27;
		   this.tbWarning.Text = resources.GetString("tbWarning.Text");
		   // 
		   // frmOptions
		   // 
		   this.AutoScaleDimensions = new SizeF(6F, 13F);
		   this.AutoScaleMode = AutoScaleMode.Font;
		   this.ClientSize = new Size(412, 497);
		   this.Controls.Add(this.tbWarning);
		   this.Controls.Add(this.rbMinimizeOnCloseTrue);
		   this.Controls.Add(this.rbTLSTrue);
		   this.Controls.Add(this.label15);
		   this.Controls.Add(this.label14);
		   this.Controls.Add(this.label13);
		   this.Controls.Add(this.lbltlsdefault);
		   this.Controls.Add(this.btDontSave);
		   this.Controls.Add(this.btSave);
		   this.Controls.Add(this.panel2);
		   this.Controls.Add(this.label11);
		   this.Controls.Add(this.cbMainWindowType);
		   this.Controls.Add(this.label10);
		   this.Controls.Add(this.btOpenFile);
		   this.Controls.Add(this.label7);
		   this.Controls.Add(this.tbStatusIconPath);
		   this.Controls.Add(this.label8);
		   this.Controls.Add(this.label5);
		   this.Controls.Add(this.tbGtalkPort);
		   this.Controls.Add(this.label6);
		   this.Controls.Add(this.label3);
		   this.Controls.Add(this.tbGtalkServer);
		   this.Controls.Add(this.label4);
		   this.Controls.Add(this.label2);
		   this.Controls.Add(this.tbGoogleDomain);
		   this.Controls.Add(this.label1);
		   this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
		   this.Name = "frmOptions";
		   this.Text = "Zalridex Messenger Options";
		   this.panel2.ResumeLayout(false);
		   this.panel2.PerformLayout();
		   this.ResumeLayout(false);
		   this.PerformLayout();
	   }
	   #endregion
	   #region Declarations
	   /// <summary>
	   /// Defaults used when the INI file is missing or a key is absent or blank;
	   /// LoadCurrentSettings overwrites them from the file and then copies them into the controls.
	   /// </summary>
	   private string GoogleDomain = "@gmail.com";
	   private string GtalkServer = "talk.google.com";
	   private string GtalkPort = "5222";
	   private string GStatusIconsPath = @"\Resources\StatusIcons\";
	   private string MinimizeOnClose = "true";
	   /// <summary>
	   /// The three size strings have no control on this form; they are kept only so that
	   /// WriteToFile writes them back unchanged.
	   /// </summary>
	   private string MainWindowSizeTabbed = "500,378";
	   private string MainWindowSizeStandard = "205,600";
	   private string MiniStandardSize = "400,200";
	   private string MainWindowType = "Tabbed";
	   private string ZalridexManagesMiniWindow = "false";
	   private string UseSSL = "true";
	   #endregion
	   #region FormOpening : Load Current Gtalk Settings.
	   /// <summary>
	   /// InitializeComponent must run first because LoadCurrentSettings writes into the controls
	   /// it creates. Any exception while loading is swallowed, so the form still opens with
	   /// whatever was applied up to that point.
	   /// </summary>
	   public frmOptions()
        {
            InitializeComponent();
	   try{
            LoadCurrentSettings();
	   }
	   catch
	   {
	   }
        }
	   private void LoadCurrentSettings()
	   {
		   // First Read from the ini file.
		   if (File.Exists("ZalridexSettings.ini"))
		   {
			   // The relative path resolves against the process's current directory, the same file
			   // WriteToFile rewrites.
			   TextReader objTextReader = new StreamReader("ZalridexSettings.ini");

			   string str = null;  // temporary variable
			   using (objTextReader)
			   while ((str = objTextReader.ReadLine()) != null)
			   {
				   if (str.StartsWith("["))
				   {
					   if (str.EndsWith("]"))
					   {
						   // Strips the brackets, e.g. "[GtalkPort]" (length 11) gives
						   // Substring(1, 9) = "GtalkPort".
						   string key = str.Substring(1, str.Length - 2);
						   // The value is always taken from the very next line, so every header
						   // must be followed directly by its value; lines that do not start with
						   // "[" are skipped.
						   string value = objTextReader.ReadLine() ?? "";
						   key = key.Trim();
						   value = value.Trim();
						   // A blank value leaves the field's default in place.
						   if (!string.IsNullOrEmpty(value))
						   {
							   switch (key)
							   {
								   case "GoogleDomain":
									   GoogleDomain = value;
									   break;

								   case "GtalkServer":
									   GtalkServer = value;
									   break;

								   case "GtalkPort":
									   GtalkPort = value;
									   break;

								   case "GStatusIconsPath":
									   GStatusIconsPath = value;
									   break;

								   case "MinimizeOnClose":
									   MinimizeOnClose = value;
									   break;

								   case "MainWindowSizeTabbed":
									   MainWindowSizeTabbed = value;
									   break;

								   case "MainWindowSizeStandard":
									   MainWindowSizeStandard = value;
									   break;

								   case "MiniStandardSize":
									   MiniStandardSize = value;
									   break;

								   case "MainWindowType":
									   MainWindowType = value;
									   break;

								   case "ZalridexManagesMiniWindow":
									   ZalridexManagesMiniWindow = value;
									   break;

								   // The file key is UseTLS even though the field is named UseSSL.
								   case "UseTLS":
									   UseSSL = value;
									   break;
								   default:
									   break;
							   }
						   }
					   }
				   }
			   }
		   }
		   // Set The settings accordingly
		   tbGoogleDomain.Text = GoogleDomain;
		   tbGtalkPort.Text = GtalkPort;
		   tbGtalkServer.Text = GtalkServer;
		   tbStatusIconPath.Text = GStatusIconsPath;
		   // Boolean.TryParse accepts "true"/"false" in any case, which matches the "True"/"False"
		   // that WriteToFile writes. Any other text leaves the box unchecked.
		   bool flag;
		   rbMinimizeOnCloseTrue.Checked = Boolean.TryParse(MinimizeOnClose, out flag) && flag;
		   // A value other than "Tabbed" or "Standard" leaves nothing selected, and CheckInput
		   // then refuses to save until the user picks one.
		   cbMainWindowType.SelectedItem = MainWindowType;
		   rbGarudamanagesTrue.Checked = Boolean.TryParse(ZalridexManagesMiniWindow, out flag) && flag;
		   rbTLSTrue.Checked = Boolean.TryParse(UseSSL, out flag) && flag;
   }
	   #endregion
	   #region Icons Path Folder Browser
	   private void btOpenFile_Click(object sender, EventArgs e)
	   {
		   DialogResult myresult = folderBrowserDialog.ShowDialog();

		   // Cancel or an empty selection keeps the current text; a chosen folder replaces it with
		   // an absolute path.
		   if ((myresult == DialogResult.OK) && (!string.IsNullOrEmpty(folderBrowserDialog.SelectedPath)))
		   {
			   tbStatusIconPath.Text = folderBrowserDialog.SelectedPath;
		   }
	   }
	   #endregion
	   #region Save and change the settings accordingly
	   // Check The users input change the files accordingly and apply changes
	   private void btSave_Click(object sender, EventArgs e)
	   {
		   // When validation or writing fails, nothing is written and the dialog stays open;
		   // it closes with OK only once the file is written.
		   if (CheckInput())
		   {
			   try
			   {
				   WriteToFile();
				   this.DialogResult = DialogResult.OK;
			   }
			   catch (System.Exception ex)
			   {
				   MessageBox.Show("Unable To Save..Check if the configuration file is not already opened in another application like wordpad or notepad\n" + ex.Message);
			   }
		   }
		   else
		   {
			   MessageBox.Show("Unable To Save..Check that the Google Domain starts with @, the Gtalk Port is a number, the Gtalk Server and Status Icons Path are filled and a MainWindowType is chosen");
		   }
	   }
		#region Makes changes to the file
		//Write the details to the settings file.
		void WriteToFile()
		{
			// StreamWriter truncates the file, so only the keys written below remain. Each header
			// is followed directly by its value, which is the pairing LoadCurrentSettings expects.
			TextWriter objTextWriter = new StreamWriter("ZalridexSettings.ini");

			// write all input commands
			objTextWriter.WriteLine("[GoogleDomain]");
			objTextWriter.WriteLine(tbGoogleDomain.Text);
			objTextWriter.WriteLine("[GtalkServer]");
			objTextWriter.WriteLine(tbGtalkServer.Text);
			objTextWriter.WriteLine("[GtalkPort]");
			objTextWriter.WriteLine(tbGtalkPort.Text);
			objTextWriter.WriteLine("[GStatusIconsPath]");
			objTextWriter.WriteLine(tbStatusIconPath.Text);
			objTextWriter.WriteLine("[MinimizeOnClose]");
			objTextWriter.WriteLine(rbMinimizeOnCloseTrue.Checked.ToString());
			objTextWriter.WriteLine("[MainWindowSizeTabbed]");
			objTextWriter.WriteLine(MainWindowSizeTabbed);
			objTextWriter.WriteLine("[MainWindowSizeStandard]");
			objTextWriter.WriteLine(MainWindowSizeStandard);
			objTextWriter.WriteLine("[MiniStandardSize]");
			objTextWriter.WriteLine(MiniStandardSize);
			objTextWriter.WriteLine("[MainWindowType]");
			// SelectedItem is non-null here because btSave_Click only calls this after CheckInput
			// has checked it.
			objTextWriter.WriteLine(cbMainWindowType.SelectedItem.ToString());
			objTextWriter.WriteLine("[ZalridexManagesMiniWindow]");
			objTextWriter.WriteLine(rbGarudamanagesTrue.Checked.ToString());
			objTextWriter.WriteLine("[UseTLS]");
			objTextWriter.WriteLine(rbTLSTrue.Checked.ToString());


			objTextWriter.Flush();
			objTextWriter.Close();
		} 
		#endregion
		#region Check input
		bool CheckInput()
	   {
		   // Every check runs and any failure clears the flag. For example, "gmail.com" fails
		   // because it lacks the leading "@", and a port of "52a2" fails to parse. Only
		   // parseability is tested, so any Int32 port is accepted.
		   bool _cangoahead = true;
		   if (string.IsNullOrEmpty(tbGoogleDomain.Text) || !tbGoogleDomain.Text.StartsWith("@"))
		   {
			   _cangoahead = false;
		   }
		   int port;
		   if (!Int32.TryParse(tbGtalkPort.Text, out port))
		   {
			   _cangoahead = false;
		   }
		   if (string.IsNullOrEmpty(tbGtalkServer.Text) || string.IsNullOrEmpty(tbStatusIconPath.Text))
		   {
			   _cangoahead = false;
		   }
		   if (cbMainWindowType.SelectedItem == null || string.IsNullOrEmpty(cbMainWindowType.SelectedItem.ToString()))
		   {
			   _cangoahead = false;
		   }
		   return _cangoahead;
	   } 
		#endregion
	#endregion
   }
}
