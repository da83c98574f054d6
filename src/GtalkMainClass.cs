/*
 * Main window of an XMPP chat client for Google Talk, built on Windows Forms and the agsXMPP
 * library. The constructor reads settings, status texts, icons and saved login IDs before the form
 * is shown. Logging in creates one XmppClientConnection, stored in con, whose roster, presence and
 * message events feed the shared ContactList dictionary and the list view, tree view and contact
 * combo box that mirror it. Every incoming, outgoing or requested chat goes through PostMessage,
 * which finds or creates both a tab and a mini chat window for the contact. Connection callbacks
 * can arrive off the UI thread, so most handlers re-invoke themselves on it before touching
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using agsXMPP.protocol.iq.roster;
using agsXMPP.protocol.client;
using agsXMPP;
using agsXMPP.Xml.Dom;
using System.IO;

namespace RenmeLor
{
    /// <summary>
    /// The form is both the contact list and the host of tabbed chats, and it owns the single
    /// connection used for every send and presence change.
    /// </summary>
    public class GtalkMainClass : System.Windows.Forms.Form
    {
           #region DLLImports
        /// <summary>
        /// Win32 call that flashes a window's caption and taskbar button once; PostMessage uses it
        /// to draw attention to a new message when a window is minimized or unfocused.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool FlashWindow(IntPtr hwnd, bool bInvert);
	    #endregion
        
        #region Public Enumerators
        public enum PresenceStatus
        {
            NewContact,
            Online,
            Offline,
            Away,
            Busy,
            Invisible,
            Other
        }

        /// <summary>
        /// Chooses which DisplayMsgControl print method PostMessage calls: Incoming labels text
        /// with the contact, Outgoing with the user's own ID, and Neither prints plain text such as
        /// send-failure notices.
        /// </summary>
        public enum MessageDirection
        {
            Incoming,
            Outgoing,
            Neither
        }

        /// <summary>
        /// Which of the two contact controls is visible; only one is shown at a time, and
        /// contactlisttype records which.
        /// </summary>
        public enum ContactListType
        {
            ListView,
            TreeView
        }
        
        #endregion

        #region declares

        /// <summary>
        /// Default window and mini-window sizes; LoadSettings can replace each from a
        /// "width,height" value in the settings file.
        /// </summary>
        private Size MainWindowSizeStandard = new Size(205, 600);
        private Size MainWindowSizeTabbed = new Size(507, 378);
        private Size MiniStandardSize = new Size(400, 200);
        /// <summary>
        /// Appended to bare user names to build full addresses, both at login and when rebuilding a
        /// contact's address from the list view.
        /// </summary>
        private string GoogleDomain = "@gmail.com";
        /// <summary>
        /// Connection defaults, overridable by the GtalkServer, GtalkPort and UseTLS settings keys;
        /// the port is read as an integer.
        /// </summary>
        string GtalkServer = "talk.google.com";
        int GtalkPort = 5222;
        bool UseSSL = true;

        /// <summary>
        /// Credentials as typed at login; the password is kept for the mail forms, and the ID is
        /// shown as the sender of outgoing chat lines.
        /// </summary>
        string GmailID = "";
        string GmailPassword = "";
        string AppPath = Application.StartupPath;
        /// <summary>
        /// Folder holding StatusIconSet.txt and the icon files; a settings value may replace it,
        /// and LoadIcons falls back to a lower-case path if the file is missing here.
        /// </summary>
        string GStatusIconsPath = Application.StartupPath + @"\Resources\StatusIcons";
        /// <summary>
        /// True unless SetInterfaceMode picks Standard; in tabbed mode new chats appear as tabs and
        /// mini windows open only while the main window is in the tray.
        /// </summary>
        bool TabbedMode = true;
        /// <summary>
        /// Placeholders until LoadSettings overwrites them with the desktop working area;
        /// CalculateSpawnPoint stacks mini windows from that area's bottom-right corner.
        /// </summary>
        int MonitorHeight = 800;
        int MonitorWidth = 600;
        bool MinimizeOnClose;
        /// <summary>
        /// Set only when a close is turned into a minimize; any resize, activation or tray
        /// double-click clears it again.
        /// </summary>
        bool InTray = false;

        /// <summary>
        /// Incremented once per created chat tab and stored in that tab's Tag.
        /// </summary>
        int pagecount = 0;
        
        /// <summary>
        /// Message controls of the chat tabs; PostMessage prints into the first one whose ForeignID
        /// equals the contact address.
        /// </summary>
        List<DisplayMsgControl> DMCList;
        /// <summary>
        /// Every chat tab ever created, found by ToolTipText; closing a tab removes it only from
        /// the tab control, so reopening the chat re-adds the same page with its history.
        /// </summary>
        List<TabPage> PageList;
        /// <summary>
        /// One mini chat window per contact, matched by its Target.
        /// </summary>
        List<frmGMini> MiniForms;
        /// <summary>
        /// Icon keys such as "SmallOnline" mapped to file paths relative to GStatusIconsPath, as
        /// read from StatusIconSet.txt.
        /// </summary>
        Dictionary<string, string> IconList;

        Dictionary<string, string> ContactList;
        ContactListType contactlisttype = ContactListType.ListView;

        /// <summary>
        /// Where the last right-click on the tab strip happened; Point.Empty means no tab is
        /// targeted, and the tab context menu handlers reset it after use.
        /// </summary>
        Point MousePos = Point.Empty;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip PageContextMenu;
        private System.Windows.Forms.ToolStripMenuItem tsClose;
        private System.Windows.Forms.TabControl GtalkTabControl;
        private System.Windows.Forms.TabPage GtalkMainTabpage;
        private System.Windows.Forms.ListView lvGtalkContactList;
        private System.Windows.Forms.ColumnHeader colGtalkContacts;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ImageList GtalkPluginImagelist;
        private System.Windows.Forms.ContextMenuStrip cmsListViewOptions;
        private System.Windows.Forms.NotifyIcon ntfGtalk;
        private System.Windows.Forms.ContextMenuStrip trayMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmClose;
        private System.Windows.Forms.ToolStripMenuItem viewOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmTile;
        private System.Windows.Forms.ToolStripMenuItem tsmSmallIcons;
        private System.Windows.Forms.ToolStripMenuItem tsmLargeIcons;
        private System.Windows.Forms.ToolStripMenuItem tsmList;
        private System.Windows.Forms.ToolStripMenuItem tsmDetails;
        private ToolStripMenuItem sendEMailToolStripMenuItem;
        private ImageList LargeIconImageList;
        private ImageList SmallIconImageList;
        private ToolStripMenuItem showGroupsToolStripMenuItem;
        private TreeView tvGtalkContactList;
        private ToolStripMenuItem tsmTreeView;
        private ToolStripContainer MainContainer;
        private ToolStrip LogInOutToolStrip;
        private ToolStripLabel lblGtalkUserId;
        private ToolStripTextBox txtUserId;
        private ToolStripLabel lblGtalkPassword;
        private ToolStripPasswordBox txtPassword;
        private ToolStripButton btLogIn;
        private ToolStripContainer MainContainerPanel;
        private ToolStrip StatusListToolStrip;
        private ToolStripButton rbAvailable;
        private ToolStripButton rbBusy;
        private ToolStripButton rbAway;
        private ToolStripComboBox cbGtalkStatus;
        private ToolStripButton tsbEditStatus;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btOptions;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel tslContactList;
        private ToolStripComboBox tscbContactList;
        private ToolStripButton tsbAddContact;
        private ToolStripMenuItem tsmRemoveContact;
        private ToolStripButton tsbOpenGmail;
        private ToolStripMenuItem chatInAnotherWindowToolStripMenuItem;
        private ToolStripButton AboutButton;
        private ContextMenuStrip cmsStatusList;
        private ToolStripMenuItem deleteThisStatusToolStripMenuItem;

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires all controls. The list view groups are named Online, Offline, Busy and
        /// Away, and the tree's root nodes carry the same texts; AddContactToListView and
        /// AddContactToTreeView find their group by those exact strings. The login button starts
        /// with Tag "login", which btLogin_Click tests to decide between logging in and out, and
        /// the tree view starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GtalkMainClass));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Online", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Offline", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Busy", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("Away", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Online");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Offline");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Away");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Busy");
            this.PageContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsClose = new System.Windows.Forms.ToolStripMenuItem();
            this.chatInAnotherWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GtalkTabControl = new System.Windows.Forms.TabControl();
            this.GtalkMainTabpage = new System.Windows.Forms.TabPage();
            this.MainContainer = new System.Windows.Forms.ToolStripContainer();
            this.LogInOutToolStrip = new System.Windows.Forms.ToolStrip();
            this.lblGtalkUserId = new System.Windows.Forms.ToolStripLabel();
            this.txtUserId = new System.Windows.Forms.ToolStripTextBox();
            this.lblGtalkPassword = new System.Windows.Forms.ToolStripLabel();
            this.txtPassword = new ToolStripPasswordBox();
            this.btLogIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btOptions = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenGmail = new System.Windows.Forms.ToolStripButton();
            this.lvGtalkContactList = new System.Windows.Forms.ListView();
            this.colGtalkContacts = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.cmsListViewOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSmallIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmLargeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.showGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTreeView = new System.Windows.Forms.ToolStripMenuItem();
            this.sendEMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRemoveContact = new System.Windows.Forms.ToolStripMenuItem();
            this.LargeIconImageList = new System.Windows.Forms.ImageList(this.components);
            this.SmallIconImageList = new System.Windows.Forms.ImageList(this.components);
            this.tvGtalkContactList = new System.Windows.Forms.TreeView();
            this.GtalkPluginImagelist = new System.Windows.Forms.ImageList(this.components);
            this.ntfGtalk = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmClose = new System.Windows.Forms.ToolStripMenuItem();
            this.MainContainerPanel = new System.Windows.Forms.ToolStripContainer();
            this.StatusListToolStrip = new System.Windows.Forms.ToolStrip();
            this.rbAvailable = new System.Windows.Forms.ToolStripButton();
            this.rbBusy = new System.Windows.Forms.ToolStripButton();
            this.rbAway = new System.Windows.Forms.ToolStripButton();
            this.cbGtalkStatus = new System.Windows.Forms.ToolStripComboBox();
            this.tsbEditStatus = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslContactList = new System.Windows.Forms.ToolStripLabel();
            this.tscbContactList = new System.Windows.Forms.ToolStripComboBox();
            this.tsbAddContact = new System.Windows.Forms.ToolStripButton();
            this.AboutButton = new System.Windows.Forms.ToolStripButton();
            this.cmsStatusList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteThisStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PageContextMenu.SuspendLayout();
            this.GtalkTabControl.SuspendLayout();
            this.GtalkMainTabpage.SuspendLayout();
            this.MainContainer.BottomToolStripPanel.SuspendLayout();
            this.MainContainer.ContentPanel.SuspendLayout();
            this.MainContainer.SuspendLayout();
            this.LogInOutToolStrip.SuspendLayout();
            this.cmsListViewOptions.SuspendLayout();
            this.trayMenu.SuspendLayout();
            this.MainContainerPanel.BottomToolStripPanel.SuspendLayout();
            this.MainContainerPanel.ContentPanel.SuspendLayout();
            this.MainContainerPanel.SuspendLayout();
            this.StatusListToolStrip.SuspendLayout();
            this.cmsStatusList.SuspendLayout();
            this.SuspendLayout();
            this.PageContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsClose,
            this.chatInAnotherWindowToolStripMenuItem});
            this.PageContextMenu.Name = "PageContextMenu";
            this.PageContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.PageContextMenu.ShowImageMargin = false;
            this.PageContextMenu.Size = new System.Drawing.Size(164, 48);
            this.tsClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsClose.Name = "tsClose";
            this.tsClose.Size = new System.Drawing.Size(163, 22);
            this.tsClose.Text = "Close";
            this.tsClose.Click += new System.EventHandler(this.tsClose_Click);
            this.chatInAnotherWindowToolStripMenuItem.Name = "chatInAnotherWindowToolStripMenuItem";
            this.chatInAnotherWindowToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.chatInAnotherWindowToolStripMenuItem.Text = "Chat in another window";
            this.chatInAnotherWindowToolStripMenuItem.Click += new System.EventHandler(this.chatInAnotherWindowToolStripMenuItem_Click);
            this.GtalkTabControl.ContextMenuStrip = this.PageContextMenu;
            this.GtalkTabControl.Controls.Add(this.GtalkMainTabpage);
            this.GtalkTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GtalkTabControl.Location = new System.Drawing.Point(0, 0);
            this.GtalkTabControl.Name = "GtalkTabControl";
            this.GtalkTabControl.SelectedIndex = 0;
            this.GtalkTabControl.ShowToolTips = true;
            this.GtalkTabControl.Size = new System.Drawing.Size(563, 499);
            this.GtalkTabControl.TabIndex = 0;
            this.GtalkTabControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GtalkTabControl_MouseDown);
            this.GtalkMainTabpage.Controls.Add(this.MainContainer);
            this.GtalkMainTabpage.Location = new System.Drawing.Point(4, 24);
            this.GtalkMainTabpage.Name = "GtalkMainTabpage";
            this.GtalkMainTabpage.Padding = new System.Windows.Forms.Padding(3);
            this.GtalkMainTabpage.Size = new System.Drawing.Size(555, 471);
            this.GtalkMainTabpage.TabIndex = 1;
            this.GtalkMainTabpage.Text = "Contacts";
            this.GtalkMainTabpage.UseVisualStyleBackColor = true;
            this.MainContainer.BottomToolStripPanel.Controls.Add(this.LogInOutToolStrip);
            this.MainContainer.ContentPanel.Controls.Add(this.lvGtalkContactList);
            this.MainContainer.ContentPanel.Controls.Add(this.tvGtalkContactList);
            this.MainContainer.ContentPanel.Size = new System.Drawing.Size(549, 415);
            this.MainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainContainer.Location = new System.Drawing.Point(3, 3);
            this.MainContainer.Name = "MainContainer";
            this.MainContainer.Size = new System.Drawing.Size(549, 465);
            this.MainContainer.TabIndex = 3;
            this.MainContainer.Text = "toolStripContainer1";
            this.MainContainer.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.LogInOutToolStrip.AllowItemReorder = true;
            this.LogInOutToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.LogInOutToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblGtalkUserId,
            this.txtUserId,
            this.lblGtalkPassword,
            this.txtPassword,
            this.btLogIn,
            this.toolStripSeparator1,
            this.btOptions,
            this.tsbOpenGmail});
            this.LogInOutToolStrip.Location = new System.Drawing.Point(0, 0);
            this.LogInOutToolStrip.Name = "LogInOutToolStrip";
            this.LogInOutToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.LogInOutToolStrip.Size = new System.Drawing.Size(549, 25);
            this.LogInOutToolStrip.Stretch = true;
            this.LogInOutToolStrip.TabIndex = 0;
            this.lblGtalkUserId.Name = "lblGtalkUserId";
            this.lblGtalkUserId.Size = new System.Drawing.Size(56, 22);
            this.lblGtalkUserId.Text = "Gmail ID : ";
            this.lblGtalkUserId.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(99, 25);
            this.txtUserId.TextBox.MinimumSize = new System.Drawing.Size(99, 20);
            this.lblGtalkPassword.Name = "lblGtalkPassword";
            this.lblGtalkPassword.Size = new System.Drawing.Size(62, 22);
            this.lblGtalkPassword.Text = "Password : ";
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(100, 22);
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            this.btLogIn.Image = ((System.Drawing.Image)(resources.GetObject("btLogIn.Image")));
            this.btLogIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btLogIn.Name = "btLogIn";
            this.btLogIn.Size = new System.Drawing.Size(57, 22);
            this.btLogIn.Tag = "login";
            this.btLogIn.Text = "Log In";
            this.btLogIn.Click += new System.EventHandler(this.btLogin_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.btOptions.Image = ((System.Drawing.Image)(resources.GetObject("btOptions.Image")));
            this.btOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btOptions.Name = "btOptions";
            this.btOptions.Size = new System.Drawing.Size(63, 22);
            this.btOptions.Text = "Options";
            this.btOptions.Click += new System.EventHandler(this.btOptions_Click);
            this.tsbOpenGmail.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpenGmail.Image")));
            this.tsbOpenGmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpenGmail.Name = "tsbOpenGmail";
            this.tsbOpenGmail.Size = new System.Drawing.Size(72, 22);
            this.tsbOpenGmail.Text = "OpenMail";
            this.tsbOpenGmail.Click += new System.EventHandler(this.tsbOpenGmail_Click);
            this.lvGtalkContactList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvGtalkContactList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colGtalkContacts,
            this.colStatus});
            this.lvGtalkContactList.ContextMenuStrip = this.cmsListViewOptions;
            this.lvGtalkContactList.Dock = System.Windows.Forms.DockStyle.Fill;
            listViewGroup1.Header = "Online";
            listViewGroup1.Name = "Online";
            listViewGroup2.Header = "Offline";
            listViewGroup2.Name = "Offline";
            listViewGroup3.Header = "Busy";
            listViewGroup3.Name = "Busy";
            listViewGroup4.Header = "Away";
            listViewGroup4.Name = "Away";
            this.lvGtalkContactList.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3,
            listViewGroup4});
            this.lvGtalkContactList.LargeImageList = this.LargeIconImageList;
            this.lvGtalkContactList.Location = new System.Drawing.Point(0, 0);
            this.lvGtalkContactList.Name = "lvGtalkContactList";
            this.lvGtalkContactList.Size = new System.Drawing.Size(549, 415);
            this.lvGtalkContactList.SmallImageList = this.SmallIconImageList;
            this.lvGtalkContactList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvGtalkContactList.TabIndex = 0;
            this.lvGtalkContactList.UseCompatibleStateImageBehavior = false;
            this.lvGtalkContactList.View = System.Windows.Forms.View.Details;
            this.lvGtalkContactList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvGtalkContactList_MouseDoubleClick);
            this.colGtalkContacts.Text = "Alias/Nickname/GMailID";
            this.colGtalkContacts.Width = 158;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 102;
            this.cmsListViewOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewOptionsToolStripMenuItem,
            this.sendEMailToolStripMenuItem,
            this.tsmRemoveContact});
            this.cmsListViewOptions.Name = "cmsListViewOptions";
            this.cmsListViewOptions.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsListViewOptions.ShowImageMargin = false;
            this.cmsListViewOptions.Size = new System.Drawing.Size(133, 70);
            this.viewOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmTile,
            this.tsmSmallIcons,
            this.tsmLargeIcons,
            this.tsmList,
            this.tsmDetails,
            this.showGroupsToolStripMenuItem,
            this.tsmTreeView});
            this.viewOptionsToolStripMenuItem.Name = "viewOptionsToolStripMenuItem";
            this.viewOptionsToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.viewOptionsToolStripMenuItem.Text = "View Options";
            this.tsmTile.Name = "tsmTile";
            this.tsmTile.Size = new System.Drawing.Size(141, 22);
            this.tsmTile.Text = "Tile";
            this.tsmTile.ToolTipText = "Sets Type of View for Contact List";
            this.tsmTile.Click += new System.EventHandler(this.tsmTile_Click);
            this.tsmSmallIcons.Name = "tsmSmallIcons";
            this.tsmSmallIcons.Size = new System.Drawing.Size(141, 22);
            this.tsmSmallIcons.Text = "Small Icons";
            this.tsmSmallIcons.ToolTipText = "Sets Type of View for Contact List";
            this.tsmSmallIcons.Click += new System.EventHandler(this.tsmSmallIcons_Click);
            this.tsmLargeIcons.Name = "tsmLargeIcons";
            this.tsmLargeIcons.Size = new System.Drawing.Size(141, 22);
            this.tsmLargeIcons.Text = "Large Icons";
            this.tsmLargeIcons.ToolTipText = "Sets Type of View for Contact List";
            this.tsmLargeIcons.Click += new System.EventHandler(this.tsmLargeIcons_Click);
            this.tsmList.Name = "tsmList";
            this.tsmList.Size = new System.Drawing.Size(141, 22);
            this.tsmList.Text = "List";
            this.tsmList.ToolTipText = "Sets Type of View for Contact List";
            this.tsmList.Click += new System.EventHandler(this.tsmList_Click);
            this.tsmDetails.Name = "tsmDetails";
            this.tsmDetails.Size = new System.Drawing.Size(141, 22);
            this.tsmDetails.Text = "Details";
            this.tsmDetails.ToolTipText = "Sets Type of View for Contact List";
            this.tsmDetails.Click += new System.EventHandler(this.tsmDetails_Click);
            this.showGroupsToolStripMenuItem.Checked = true;
            this.showGroupsToolStripMenuItem.CheckOnClick = true;
            this.showGroupsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showGroupsToolStripMenuItem.Name = "showGroupsToolStripMenuItem";
            this.showGroupsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.showGroupsToolStripMenuItem.Text = "Show Groups";
            this.showGroupsToolStripMenuItem.Click += new System.EventHandler(this.showGroupsToolStripMenuItem_Click);
            this.tsmTreeView.Name = "tsmTreeView";
            this.tsmTreeView.Size = new System.Drawing.Size(141, 22);
            this.tsmTreeView.Text = "TreeView";
            this.tsmTreeView.Click += new System.EventHandler(this.tsmTreeView_Click);
            this.sendEMailToolStripMenuItem.Name = "sendEMailToolStripMenuItem";
            this.sendEMailToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.sendEMailToolStripMenuItem.Text = "Send an E-Mail";
            this.sendEMailToolStripMenuItem.Click += new System.EventHandler(this.sendEMailToolStripMenuItem_Click);
            this.tsmRemoveContact.Name = "tsmRemoveContact";
            this.tsmRemoveContact.Size = new System.Drawing.Size(132, 22);
            this.tsmRemoveContact.Text = "Remove Contact";
            this.tsmRemoveContact.Click += new System.EventHandler(this.tsmRemoveContact_Click);
            this.LargeIconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.LargeIconImageList.ImageSize = new System.Drawing.Size(48, 48);
            this.LargeIconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.SmallIconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.SmallIconImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.SmallIconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.tvGtalkContactList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvGtalkContactList.ContextMenuStrip = this.cmsListViewOptions;
            this.tvGtalkContactList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGtalkContactList.ImageIndex = 0;
            this.tvGtalkContactList.ImageList = this.SmallIconImageList;
            this.tvGtalkContactList.LineColor = System.Drawing.Color.White;
            this.tvGtalkContactList.Location = new System.Drawing.Point(0, 0);
            this.tvGtalkContactList.Name = "tvGtalkContactList";
            treeNode1.ImageKey = "Online";
            treeNode1.Name = "nodeOnline";
            treeNode1.SelectedImageIndex = -2;
            treeNode1.Text = "Online";
            treeNode2.ImageKey = "Offline";
            treeNode2.Name = "nodeOffline";
            treeNode2.SelectedImageIndex = -2;
            treeNode2.Text = "Offline";
            treeNode3.ImageKey = "Away";
            treeNode3.Name = "nodeAway";
            treeNode3.SelectedImageIndex = -2;
            treeNode3.Text = "Away";
            treeNode4.ImageKey = "Busy";
            treeNode4.Name = "nodeBusy";
            treeNode4.SelectedImageIndex = -2;
            treeNode4.Text = "Busy";
            this.tvGtalkContactList.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            this.tvGtalkContactList.SelectedImageIndex = 0;
            this.tvGtalkContactList.Size = new System.Drawing.Size(549, 415);
            this.tvGtalkContactList.TabIndex = 2;
            this.tvGtalkContactList.Visible = false;
            this.tvGtalkContactList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvGtalkContactList_NodeMouseDoubleClick);
            this.tvGtalkContactList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGtalkContactList_AfterSelect);
            this.GtalkPluginImagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("GtalkPluginImagelist.ImageStream")));
            this.GtalkPluginImagelist.TransparentColor = System.Drawing.Color.Transparent;
            this.GtalkPluginImagelist.Images.SetKeyName(0, "personal.png");
            this.ntfGtalk.ContextMenuStrip = this.trayMenu;
            this.ntfGtalk.Icon = ((System.Drawing.Icon)(resources.GetObject("ntfGtalk.Icon")));
            this.ntfGtalk.Text = "Gtalk - Zalridex Messenger Project";
            this.ntfGtalk.Visible = true;
            this.ntfGtalk.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ntfGtalk_MouseDoubleClick);
            this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmClose});
            this.trayMenu.Name = "trayMenu";
            this.trayMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.trayMenu.ShowImageMargin = false;
            this.trayMenu.Size = new System.Drawing.Size(79, 26);
            this.tsmClose.Name = "tsmClose";
            this.tsmClose.Size = new System.Drawing.Size(78, 22);
            this.tsmClose.Text = "Close";
            this.tsmClose.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsmClose.Click += new System.EventHandler(this.tsmClose_Click);
            this.MainContainerPanel.BottomToolStripPanel.Controls.Add(this.StatusListToolStrip);
            this.MainContainerPanel.ContentPanel.Controls.Add(this.GtalkTabControl);
            this.MainContainerPanel.ContentPanel.Size = new System.Drawing.Size(563, 499);
            this.MainContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.MainContainerPanel.Name = "MainContainerPanel";
            this.MainContainerPanel.Size = new System.Drawing.Size(563, 549);
            this.MainContainerPanel.TabIndex = 3;
            this.MainContainerPanel.Text = "toolStripContainer2";
            this.StatusListToolStrip.AllowItemReorder = true;
            this.StatusListToolStrip.ContextMenuStrip = this.cmsStatusList;
            this.StatusListToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.StatusListToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rbAvailable,
            this.rbBusy,
            this.rbAway,
            this.cbGtalkStatus,
            this.tsbEditStatus,
            this.toolStripSeparator2,
            this.tslContactList,
            this.tscbContactList,
            this.tsbAddContact,
            this.AboutButton});
            this.StatusListToolStrip.Location = new System.Drawing.Point(0, 0);
            this.StatusListToolStrip.Name = "StatusListToolStrip";
            this.StatusListToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.StatusListToolStrip.Size = new System.Drawing.Size(563, 25);
            this.StatusListToolStrip.Stretch = true;
            this.StatusListToolStrip.TabIndex = 2;
            this.rbAvailable.Checked = true;
            this.rbAvailable.CheckOnClick = true;
            this.rbAvailable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbAvailable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rbAvailable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rbAvailable.Name = "rbAvailable";
            this.rbAvailable.Size = new System.Drawing.Size(23, 22);
            this.rbAvailable.Text = "Available";
            this.rbAvailable.Click += new System.EventHandler(this.rbAvailable_CheckedChanged);
            this.rbBusy.CheckOnClick = true;
            this.rbBusy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rbBusy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rbBusy.Name = "rbBusy";
            this.rbBusy.Size = new System.Drawing.Size(23, 22);
            this.rbBusy.Text = "Busy";
            this.rbBusy.Click += new System.EventHandler(this.rbBusy_CheckedChanged);
            this.rbAway.CheckOnClick = true;
            this.rbAway.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rbAway.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rbAway.Name = "rbAway";
            this.rbAway.Size = new System.Drawing.Size(23, 22);
            this.rbAway.Text = "Away";
            this.rbAway.Click += new System.EventHandler(this.rbAway_CheckedChanged);
            this.cbGtalkStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGtalkStatus.Name = "cbGtalkStatus";
            this.cbGtalkStatus.Size = new System.Drawing.Size(121, 25);
            this.cbGtalkStatus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbGtalkStatus_KeyDown);
            this.cbGtalkStatus.SelectedIndexChanged += new System.EventHandler(this.cbGtalkStatus_SelectionChangeCommitted);
            this.tsbEditStatus.Image = ((System.Drawing.Image)(resources.GetObject("tsbEditStatus.Image")));
            this.tsbEditStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditStatus.Name = "tsbEditStatus";
            this.tsbEditStatus.Size = new System.Drawing.Size(78, 22);
            this.tsbEditStatus.Text = "Edit Status";
            this.tsbEditStatus.Click += new System.EventHandler(this.tsbEditStatus_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.tslContactList.Name = "tslContactList";
            this.tslContactList.Size = new System.Drawing.Size(49, 22);
            this.tslContactList.Text = "Contacts";
            this.tscbContactList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbContactList.Name = "tscbContactList";
            this.tscbContactList.Size = new System.Drawing.Size(121, 25);
            this.tscbContactList.SelectedIndexChanged += new System.EventHandler(this.tscbContactList_SelectedIndexChanged);
            this.tsbAddContact.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddContact.Image")));
            this.tsbAddContact.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddContact.Name = "tsbAddContact";
            this.tsbAddContact.Size = new System.Drawing.Size(83, 22);
            this.tsbAddContact.Text = "AddContact";
            this.tsbAddContact.Click += new System.EventHandler(this.tsbAddContact_Click);
            this.AboutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AboutButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AboutButton.Image = ((System.Drawing.Image)(resources.GetObject("AboutButton.Image")));
            this.AboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AboutButton.Name = "AboutButton";
            this.AboutButton.Size = new System.Drawing.Size(23, 17);
            this.AboutButton.Text = "G";
            this.AboutButton.Click += new System.EventHandler(this.AboutButton_Click);
            this.cmsStatusList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteThisStatusToolStripMenuItem});
            this.cmsStatusList.Name = "cmsStatusList";
            this.cmsStatusList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cmsStatusList.ShowImageMargin = false;
            this.cmsStatusList.Size = new System.Drawing.Size(137, 26);
            this.deleteThisStatusToolStripMenuItem.Name = "deleteThisStatusToolStripMenuItem";
            this.deleteThisStatusToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.deleteThisStatusToolStripMenuItem.Text = "Delete this status";
            this.deleteThisStatusToolStripMenuItem.Click += new System.EventHandler(this.deleteThisStatusToolStripMenuItem_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(563, 549);
            this.Controls.Add(this.MainContainerPanel);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GtalkMainClass";
            this.Text = "GTalk - Zalridex Messenger Project (Beta)";
            this.SizeChanged += new System.EventHandler(this.GtalkPlugin_SizeChanged);
            this.Activated += new System.EventHandler(this.GtalkPlugin_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PluginClass_FormClosing);
            this.PageContextMenu.ResumeLayout(false);
            this.GtalkTabControl.ResumeLayout(false);
            this.GtalkMainTabpage.ResumeLayout(false);
            this.MainContainer.BottomToolStripPanel.ResumeLayout(false);
            this.MainContainer.BottomToolStripPanel.PerformLayout();
            this.MainContainer.ContentPanel.ResumeLayout(false);
            this.MainContainer.ResumeLayout(false);
            this.MainContainer.PerformLayout();
            this.LogInOutToolStrip.ResumeLayout(false);
            this.LogInOutToolStrip.PerformLayout();
            this.cmsListViewOptions.ResumeLayout(false);
            this.trayMenu.ResumeLayout(false);
            this.MainContainerPanel.BottomToolStripPanel.ResumeLayout(false);
            this.MainContainerPanel.BottomToolStripPanel.PerformLayout();
            this.MainContainerPanel.ContentPanel.ResumeLayout(false);
            this.MainContainerPanel.ResumeLayout(false);
            this.MainContainerPanel.PerformLayout();
            this.StatusListToolStrip.ResumeLayout(false);
            this.StatusListToolStrip.PerformLayout();
            this.cmsStatusList.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region ctors&Main


        /// <summary>
        /// Order matters here: controls must exist before any loader touches them, and LoadSettings
        /// must run before SetInterfaceMode and LoadIcons because it can change the interface type,
        /// window sizes and icon folder.
        /// </summary>
        public GtalkMainClass()
        {
            AppPath = Application.StartupPath;
            InitializeComponent();
            DMCList = new List<DisplayMsgControl>();
            PageList = new List<TabPage>();
            MiniForms = new List<frmGMini>();
            IconList = new Dictionary<string, string>();
            ContactList = new Dictionary<string, string>();
            MousePos = Point.Empty;
            LoadSettings();
            SetInterfaceMode();
            LoadStatusList();
            LoadIcons();
            LoadUserIdList();
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for things like the
        /// clipboard and common dialogs.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the message loop until the main form closes or Application.ExitThread is called
            // from the tray menu.
            Application.Run(new GtalkMainClass());
        }

        /// <summary>
        /// Reads StatusIconSet.txt as "key=value" lines into IconList and then loads the eight
        /// known icons into the large and small image lists under the keys Offline, Online, Away
        /// and Busy, the same strings used as group names. If the file exists in neither folder the
        /// method returns and contacts are shown without icons.
        /// </summary>
        private void LoadIcons()
        {
            if (!File.Exists(GStatusIconsPath + @"\StatusIconSet.txt"))
            {
                if (File.Exists(Application.StartupPath + @"\resources\statusicons\StatusIconSet.txt"))
                {
                    GStatusIconsPath = Application.StartupPath + @"\resources\statusicons";
                }
                else
                {
                    return;
                }
            }
            using(TextReader reader = new StreamReader(GStatusIconsPath + @"\StatusIconSet.txt"))
            while (true)
            {
                string value = reader.ReadLine();
                // Reading stops at the first empty line as well as at end of file, so any entries
                // after a blank line are ignored.
                if (string.IsNullOrEmpty(value)) break;
                // Only the text between the first and second '=' is used as the value, and lines
                // without '=' are skipped.
                string[] pair = value.Split('=');
                if (pair.Length < 2) continue;
                pair[0] = pair[0].Trim();
                pair[1] = pair[1].Trim();
                if (!string.IsNullOrEmpty(pair[0]))
                {
                    if (string.IsNullOrEmpty(pair[1]))
                    {
                        // A key with an empty value maps to null, so the path built below is just
                        // the folder, which File.Exists reports as false and the icon is skipped.
                        IconList[pair[0]] = null;
                    }
                    else
                    {
                        IconList[pair[0]] = pair[1];
                    }
                }
            }
            // Paths are joined by plain concatenation, so values must begin with a backslash, e.g.
            // "\online48.png" gives "...\StatusIcons\online48.png".
            if (IconList.ContainsKey("LargeOffline") && File.Exists(GStatusIconsPath + IconList["LargeOffline"]))
            {
                LargeIconImageList.Images.Add("Offline", Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["LargeOffline"])));
            }
            if (IconList.ContainsKey("LargeOnline") && File.Exists(GStatusIconsPath + IconList["LargeOnline"]))
            {
                LargeIconImageList.Images.Add("Online", Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["LargeOnline"])));
            }
            if (IconList.ContainsKey("LargeAway") && File.Exists(GStatusIconsPath + IconList["LargeAway"]))
            {
                LargeIconImageList.Images.Add("Away", Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["LargeAway"])));
            }
            if (IconList.ContainsKey("LargeBusy") && File.Exists(GStatusIconsPath + IconList["LargeBusy"]))
            {
                LargeIconImageList.Images.Add("Busy", Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["LargeBusy"])));
            }
            if (IconList.ContainsKey("SmallOffline") && File.Exists(GStatusIconsPath + IconList["SmallOffline"]))
            {
                SmallIconImageList.Images.Add("Offline", Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["SmallOffline"])));
            }
            if (IconList.ContainsKey("SmallOnline") && File.Exists(GStatusIconsPath + IconList["SmallOnline"]))
            {
                SmallIconImageList.Images.Add("Online", Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["SmallOnline"])));
                // The small icons also become the images of the matching status toggle buttons,
                // which display image only.
                rbAvailable.Image = Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["SmallOnline"]));
            }
            if (IconList.ContainsKey("SmallAway") && File.Exists(GStatusIconsPath + IconList["SmallAway"]))
            {
                SmallIconImageList.Images.Add("Away", Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["SmallAway"])));
                rbAway.Image = Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["SmallAway"]));
            }
            if (IconList.ContainsKey("SmallBusy") && File.Exists(GStatusIconsPath + IconList["SmallBusy"]))
            {
                SmallIconImageList.Images.Add("Busy", Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["SmallBusy"])));
                rbBusy.Image = Image.FromStream(File.OpenRead(GStatusIconsPath + IconList["SmallBusy"]));
            }
        }

        /// <summary>
        /// Parses the settings file as pairs of lines: a "[Key]" line followed by a line holding
        /// its value. The file name is relative, so it is resolved against the current working
        /// directory, not the startup folder. Unknown keys and empty values are ignored, and any
        /// exception, such as a missing file or an unparsable number, ends parsing silently with
        /// the values read so far kept. bool.TryParse sets its target to false when the text is not
        /// a boolean, so a bad value turns that option off.
        /// </summary>
        private void LoadSettings()
        {
            // The working area excludes the taskbar, so mini windows are placed above it.
            MonitorHeight = SystemInformation.WorkingArea.Height;
            MonitorWidth = SystemInformation.WorkingArea.Width;

            try
            {
                using (TextReader reader = new StreamReader("ZalridexSettings.ini"))
                {
                    string line = null;
                    while (true)
                    {
                        line = reader.ReadLine();
                        if (line == null) break;
                        if (line.StartsWith("["))
                        {
                            if (line.EndsWith("]"))
                            {
                                // "[GtalkPort]" gives the key "GtalkPort"; the following line,
                                // e.g. "5222", is its value.
                                string key = line.Substring(1, line.Length - 2);
                                string value = reader.ReadLine();
                                key = key.Trim();
                                value = value.Trim();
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
                                            GtalkPort = int.Parse(value);
                                            break;
                                        case "GStatusIconsPath":
                                            GStatusIconsPath = value;
                                            break;
                                        case "MinimizeOnClose":
                                            bool.TryParse(value, out MinimizeOnClose);
                                            break;
                                        case "MainWindowSizeTabbed":
                                            // "507, 378" splits into "507" and " 378", trimmed and
                                            // parsed into Size(507, 378).
                                            string[] TabbedSize = value.Split(',');
                                            TabbedSize[0] = TabbedSize[0].Trim();
                                            TabbedSize[1] = TabbedSize[1].Trim();
                                            int x = int.Parse(TabbedSize[0]);
                                            int y = int.Parse(TabbedSize[1]);
                                            MainWindowSizeTabbed = new Size(x, y);
                                            break;
                                        case "MainWindowSizeStandard":
                                            string[] StandardSize = value.Split(',');
                                            StandardSize[0] = StandardSize[0].Trim();
                                            StandardSize[1] = StandardSize[1].Trim();
                                            int x1 = int.Parse(StandardSize[0]);
                                            int y1 = int.Parse(StandardSize[1]);
                                            MainWindowSizeStandard = new Size(x1, y1);
                                            break;
                                        case "MiniStandardSize":
                                            string[] MiniSize = value.Split(',');
                                            MiniSize[0] = MiniSize[0].Trim();
                                            MiniSize[1] = MiniSize[1].Trim();
                                            int x2 = int.Parse(MiniSize[0]);
                                            int y2 = int.Parse(MiniSize[1]);
                                            MiniStandardSize = new Size(x2, y2);
                                            break;
                                        case "MainWindowType":
                                            // Any text other than "Standard" or "Tabbed" leaves
                                            // the interface type unchanged; its default is Tabbed,
                                            // the enum's zero value.
                                            if (value == "Standard")
                                            {
                                                GAppInterfaceType = InterfaceType.Standard;
                                            }
                                            else if (value == "Tabbed")
                                            {
                                                GAppInterfaceType = InterfaceType.Tabbed;
                                            }
                                            break;
                                        case "ZalridexManagesMiniWindow":
                                            bool.TryParse(value, out ZalridexManagesMiniWindow);
                                            break;
                                        case "UseTLS":
                                            // The UseTLS key controls the UseSSL flag passed to
                                            // the connection.
                                            bool.TryParse(value, out UseSSL);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }               
            }
            catch { }
        }

        /// <summary>
        /// Fills the status combo box with one entry per non-empty line of GtalkStatusList.txt. If
        /// the file does not exist, three default texts are used instead; other read errors leave
        /// whatever was loaded so far.
        /// </summary>
        private void LoadStatusList()
        {
           
            try
            {
                StreamReader sr = new StreamReader(AppPath + @"\GtalkStatusList.txt");
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    if (!string.IsNullOrEmpty(line))
                    {
                        cbGtalkStatus.Items.Add(line);
                    }
                }
                sr.Close();
            }
            catch (FileNotFoundException)
            {
                cbGtalkStatus.Items.AddRange(new string[] { "Available", "Away", "Busy" });
            }
            catch (Exception)
            {
            }            
        }

        #endregion
                
        /// <summary>
        /// Returns the chat tab for a contact address, creating it on first use. Called from a
        /// worker thread it marshals itself to the UI thread with BeginInvoke and then blocks on
        /// EndInvoke, so callers always get the finished tab. Existing tabs are matched by exact
        /// ToolTipText, which holds the full address given here.
        /// </summary>
        private TabPage CreateGtalkTab(string contact)
        {
            if (InvokeRequired)
            {
                CreateGtalkTabDel cgt = new CreateGtalkTabDel(CreateGtalkTab);
                IAsyncResult iar = BeginInvoke(cgt, new object[] { contact });
                return EndInvoke(iar) as TabPage;
            }
            else
            {
                // Locate if tab already exists if so return that.
                foreach (TabPage t in PageList)
                {
                    if (t.ToolTipText.Equals(contact))
                    {
                        return t; // Tab already exists return it!
                    }
                }

                lock (this)
                {
                    try
                    {
                        // Tab was not found so create new..
                        TabPage gtalkMessageTabPage = new TabPage();
                        Jid gjid = new Jid(contact);

                        DisplayMsgControl gtalkmsgsenddisplay = new DisplayMsgControl(contact);
                        // Text typed in the tab goes through Dmc_SendMessageEvent, the same
                        // handler the mini windows use.
                        gtalkmsgsenddisplay.SendMessageEvent += new DisplayMsgControl.SendMessageDel(Dmc_SendMessageEvent);
                        gtalkmsgsenddisplay.Dock = DockStyle.Fill;
                        DMCList.Add(gtalkmsgsenddisplay);
                        gtalkMessageTabPage.Controls.Add(gtalkmsgsenddisplay);

                        gtalkMessageTabPage.Location = new System.Drawing.Point(4, 22);
                        gtalkMessageTabPage.Name = contact;
                        gtalkMessageTabPage.Size = new System.Drawing.Size(491, 294);
                        gtalkMessageTabPage.TabIndex = 1;
                        gtalkMessageTabPage.Text = gjid.User;
                        gtalkMessageTabPage.ToolTipText = contact;
                        gtalkMessageTabPage.UseVisualStyleBackColor = true;
                        gtalkMessageTabPage.Tag = pagecount;
                        GtalkTabControl.Controls.Add(gtalkMessageTabPage);
                        PageList.Add(gtalkMessageTabPage);
                        pagecount++;
                        return gtalkMessageTabPage;
                    }
                    catch (Exception ex)
                    {
                        // On failure the user sees the message and the caller gets null.
                        MessageBox.Show(ex.Message, "CreateGTalkTab");
                        return null;
                    }
                }
            }
        }

        private delegate TabPage CreateGtalkTabDel(string contact);

        /// <summary>
        /// Central routing for chat output: it always obtains both the tab and the mini window for
        /// the contact, decides which of them to show or flash for the current mode and window
        /// state, and then prints the text into the mini window and into the tab's message control.
        /// An empty message prints nothing, so it is used just to open a chat, e.g. from a
        /// double-click on a contact.
        /// </summary>
        private void PostMessage(string id, string message, MessageDirection dir)
        {
            try
            {
                TabPage gtalkMessageTabPage = CreateGtalkTab(id);
                frmGMini myf = CreateMiniForm(id);

                if (TabbedMode)
                {
                    // A tab closed from the context menu is still in PageList, so this re-adds it
                    // when a new message arrives.
                    if (!GtalkTabControl.TabPages.Contains(gtalkMessageTabPage))
                    {
                        GtalkTabControl.TabPages.Add(gtalkMessageTabPage);
                    }
                    // While minimized, the main window flashes and switches to the chat so it is
                    // in view when restored.
                    if (WindowState == FormWindowState.Minimized)
                    {
                        FlashWindow(this.Handle, true);
                        GtalkTabControl.SelectedTab = gtalkMessageTabPage;
                    }
                    // While the main window is hidden in the tray, the mini window is the only
                    // visible place for the chat.
                    if (InTray)
                    {
                        myf.Show();
                    }
                }
                else if (StandardMode)
                {
                    // Standard mode
                    myf.Show();
                }
                if (myf.WindowState == FormWindowState.Minimized || !myf.Focused)
                {
                    FlashWindow(myf.Handle, true);
                }

                if (!string.IsNullOrEmpty(message))
                {
                    if (dir == MessageDirection.Incoming)
                    {
                        myf.Dmc.PrintIncomingMessage(id, message);
                    }
                    else if (dir == MessageDirection.Outgoing)
                    {
                        // Outgoing lines are labelled with the ID as typed at login, without the
                        // domain.
                        myf.Dmc.PrintOutgoingMessage(GmailID, message);
                    }
                    else if (dir == MessageDirection.Neither)
                    {
                        myf.Dmc.PrintMessage(message);
                    }

                    // The same text is printed into the tab's control as well, so both views keep
                    // the same history.
                    foreach (DisplayMsgControl dm in DMCList)
                    {
                        if (dm.ForeignID == id)
                        {
                            if (dir == MessageDirection.Incoming)
                            {
                                dm.PrintIncomingMessage(id, message);
                                break;
                            }
                            else if (dir == MessageDirection.Outgoing)
                            {
                                dm.PrintOutgoingMessage(GmailID, message);
                                break;
                            }
                            else if (dir == MessageDirection.Neither)
                            {
                                dm.PrintMessage(message);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PostMessage");
            }
        }

        /// <summary>
        /// Returns the contact's mini window, creating it if needed. New windows get a snapshot of
        /// the known contact addresses, so contacts added later do not appear in windows already
        /// open. They are positioned by CalculateSpawnPoint only when ZalridexManagesMiniWindow is
        /// set. Their send and target-change events are hooked here, so every window is wired
        /// exactly once. Errors are shown and null is returned.
        /// </summary>
        private frmGMini CreateMiniForm(string contact)
        {
            try
            {
                foreach (frmGMini gm in this.MiniForms)
                {
                    if (gm.Target == contact)
                        return gm;
                }
                // Not Found, find a location to Show it, if we are told to... and Create a MiniForms

                string[] contactlist = new string[ContactList.Keys.Count];
                this.ContactList.Keys.CopyTo(contactlist, 0);


                frmGMini myf = null;
                if (this.ZalridexManagesMiniWindow)
                {
                    Point spawnpoint = CalculateSpawnPoint();
                    myf = new frmGMini(contact, contactlist, spawnpoint);
                }
                else
                {
                    myf = new frmGMini(contact, contactlist);
                }
                if (myf != null)
                {
                    myf.Dmc.SendMessageEvent += new DisplayMsgControl.SendMessageDel(Dmc_SendMessageEvent);
                    myf.TargetChangeEvent += new frmGMini.TargetChangeDel(fg_TargetChangeEvent);
                    MiniForms.Add(myf);
                }
                return myf;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace, "-CreateMiniForm");
                return null;
            }
        }

        /// <summary>
        /// When a mini window switches to another contact, the window for that contact is found or
        /// created and shown.
        /// </summary>
        void fg_TargetChangeEvent(string newfid)
        {
            frmGMini frm = CreateMiniForm(newfid);
            frm.Show();
        }

        /// <summary>
        /// Handles text typed in any tab or mini window. SendTextMessage reports false only when
        /// sending throws; on success the text is echoed as outgoing, otherwise it is shown as a
        /// plain notice prefixed with the failure text.
        /// </summary>
        void Dmc_SendMessageEvent(string fid, string message)
        {
            if (SendTextMessage(fid, message))
            {
                PostMessage(fid, message, MessageDirection.Outgoing);
            }
            else
            {
                PostMessage(fid, "Unable to Send Message : " + message, MessageDirection.Neither);
            }
        }
        

        /// <summary>
        /// Places mini windows in columns from the bottom-right corner of the working area, filling
        /// each column upward before starting the next one to its left. h is how many windows fit
        /// in a column, w the column of the new window and hmul its row. Example with a 1280x800
        /// area and 400x200 windows: h = 4; the first window (num 1) gives w = 1, hmul = 1 and
        /// point (880, 600); the sixth (num 6) gives w = Ceiling(1.5) = 2, hmul = 6 - 4 = 2 and
        /// point (480, 400).
        /// </summary>
        private Point CalculateSpawnPoint()
        {
            int num = MiniForms.Count + 1;
            // Both operands are integers, so this division already truncates before Floor is
            // applied; a window taller than the area would give zero, which is raised to one
            // below.
            decimal h = decimal.Floor(MonitorHeight / MiniStandardSize.Height);
            if (h == decimal.Zero)
            {
                h = decimal.One;
            }
            decimal w = decimal.Ceiling(num / h);
            decimal hmul = num - (w - decimal.One) * h;
            if (w == decimal.Zero)
            {
                w = decimal.One;
            }
            if (hmul == decimal.Zero)
            {
                hmul = decimal.One;
            }
            int y = Convert.ToInt32(MonitorHeight - (hmul * MiniStandardSize.Height));
            int x = Convert.ToInt32(MonitorWidth - (w * MiniStandardSize.Width));
            // Coordinates that fall past the left or top edge are mirrored to positive values,
            // e.g. a fourth column at 1280 - 4*400 = -320 is placed at x = 320.
            x = Math.Abs(x);
            y = Math.Abs(y);
            return new Point(x, y);
        }

        /// <summary>
        /// Toggles between logging in and out based on the button's Tag. An empty ID or password
        /// does nothing. The UI switches to the logging-in state right after the connection is
        /// started, before the server answers; the error handlers switch it back if the login
        /// fails.
        /// </summary>
        private void btLogin_Click(object sender, EventArgs e)
        {
            if (lvGtalkContactList.InvokeRequired)
            {
                lvGtalkContactList.Invoke(new btLogin_ClickDel(btLogin_Click), sender, e);
            }
            else
            {
                if ((string)(btLogIn.Tag) == "login")
                {
                    if (string.IsNullOrEmpty(this.txtPassword.Text) || string.IsNullOrEmpty(this.txtUserId.Text))
                    { return; }
                    GmailID = this.txtUserId.Text;
                    GmailPassword = this.txtPassword.Text;
                    LoginGTalk(GmailID, GmailPassword);
                    SetLoggingInState();

                }
                else
                {
                    LogOut();
                    SetLogoffState();
                }
            }
        }

        private delegate void btLogin_ClickDel(object sender, EventArgs e);
        
        private void lvGtalkContactList_MouseDoubleClick(object sender, MouseEventArgs e)
        {            
            if (lvGtalkContactList.SelectedItems.Count == 0) return;
            string target = lvGtalkContactList.SelectedItems[0].SubItems[0].Text;
            if (string.IsNullOrEmpty(target))
            {                
                return;
            }
            string fid = target + GoogleDomain;
            PostMessage(fid, "", MessageDirection.Neither);
        }

        /// <summary>
        /// Any resize or activation means the window is back in normal use, so PostMessage stops
        /// opening mini windows on its behalf.
        /// </summary>
        private void GtalkPlugin_SizeChanged(object sender, EventArgs e)
        {
            InTray = false;
        }

        private void GtalkPlugin_Activated(object sender, EventArgs e)
        {
            InTray = false;
        }

        /// <summary>
        /// Closes the tab that was under the last right-click. The loop starts at index 1, so the
        /// Contacts tab can never be closed. The page stays in PageList and keeps its messages for
        /// when the chat is reopened.
        /// </summary>
        private void tsClose_Click(object sender, EventArgs e)
        {
            if (GtalkTabControl.InvokeRequired)
            {
                GtalkTabControl.Invoke(new tsClose_ClickDel(tsClose_Click), sender, e);
            }
            else
            {
                if (MousePos != Point.Empty)
                {
                    for (int i = 1; i < GtalkTabControl.TabPages.Count; i++)
                    {
                        if (GtalkTabControl.GetTabRect(i).Contains(MousePos))
                        {
                            GtalkTabControl.SelectTab(i);
                            GtalkTabControl.TabPages.Remove(GtalkTabControl.SelectedTab);
                            MousePos = Point.Empty;
                            return;
                        }
                    }
                }
            }
        }
      
        public delegate void tsClose_ClickDel(object sender, EventArgs e);

        /// <summary>
        /// Only right-clicks record a position, for the tab context menu that opens afterwards.
        /// </summary>
        private void GtalkTabControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                MousePos = e.Location;
            }
        }

        /// <summary>
        /// Starts a new connection for "user" + GoogleDomain; the server part of that address
        /// becomes the XMPP domain while GtalkServer and GtalkPort name the host actually
        /// contacted. Each call replaces con with a fresh connection. All handlers are attached
        /// before Open so no early event is missed; success and failure are reported later through
        /// these events rather than by this method.
        /// </summary>
        public void LoginGTalk(string username, string password)
        {
            try
            {
                Jid jid = new Jid(username + GoogleDomain);
                con = new XmppClientConnection();
                con.ConnectServer = GtalkServer;
                con.UseSSL = UseSSL;
                con.UseStartTLS = true;
                con.Port = GtalkPort;
                con.Server = jid.Server;
                con.Username = jid.User;
                con.Password = password;
                con.Resource = "ZalridexMessengerClient";
                // With AutoRoster on, the library requests the contact list after authentication,
                // which produces the roster start, item and end events handled below.
                con.AutoRoster = true;
                con.Priority = 120;
                con.SocketConnectionType = agsXMPP.net.SocketConnectionType.Direct;

                // Used to build your contactlist after sucessfully 
                // authenticated to the server
                con.OnRosterStart += new ObjectHandler(con_OnRosterStart);
                con.OnRosterItem += new XmppClientConnection.RosterHandler(con_OnRosterItem);
                con.OnRosterEnd += new ObjectHandler(con_OnRosterEnd);

                con.OnLogin += new ObjectHandler(con_OnLogin);

                con.OnMessage += new XmppClientConnection.MessageHandler(con_OnMessage);

                // Used for Presence received from the server 
                // mainly the contact's own sent presence, this is processed and used to update our contact list
                con.OnPresence += new XmppClientConnection.PresenceHandler(con_OnPresence);

                // This is for an error while authentication you lets say provide the wrong pasword
                // lets you capture the event and do something about it
                con.OnAuthError += new OnXmppErrorHandler(con_OnAuthError);

                con.OnError += new agsXMPP.ErrorHandler(con_OnError);

                // for Socket Level error
                con.OnSocketError += new agsXMPP.ErrorHandler(con_OnSocketError);

                con.OnXmppError += new OnXmppErrorHandler(con_OnXmppError);

                con.Open();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "GtalkSessionLogin");
            }
        }

        /// <summary>
        /// On a protocol error the connection is closed if still up and the UI returns to the
        /// logged-out state; SetLogoffState marshals itself to the UI thread.
        /// </summary>
        private void con_OnXmppError(object sender, Element e)
        {
            try
            {
                if (con != null)
                {
                    if (con.XmppConnectionState == XmppConnectionState.Connected)
                    {
                        con.Close();
                    }
                    SetLogoffState(); // login failed and disconnected
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "XmppError");
            }
        }

        /// <summary>
        /// Socket failures only reset the UI; no message is shown.
        /// </summary>
        private void con_OnSocketError(object sender, Exception ex)
        {
            try
            {
                if (con != null)
                {
                    SetLogoffState(); // login failed and disconnected
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Socket Error");
            }
        }

        /// <summary>
        /// Any other connection error is reported as a likely network problem and resets the UI.
        /// </summary>
        private void con_OnError(object sender, Exception ex)
        {
            try
            {
                if (con != null)
                {                    
                    MessageBox.Show("Please Check Your Internet Connection If its working or not", "Unable to login");
                    SetLogoffState(); // login failed and disconnected
                }
            }
            catch (Exception z)
            {
                MessageBox.Show(z.Message, "On_Error");
            }
        }

        /// <summary>
        /// Wrong credentials: the connection is closed unless already disconnected, the UI is
        /// reset, and the user is told.
        /// </summary>
        private void con_OnAuthError(object sender, Element e)
        {
            try
            {
                if (con != null)
                {
                    if (con.XmppConnectionState != XmppConnectionState.Disconnected)
                    {
                        con.Close();
                    }
                    SetLogoffState(); // login failed and disconnected
                    MessageBox.Show("Invalid Username or Password !", "Couldn't login..");
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "OnAuth_Error");
            }
        }

        /// <summary>
        /// Handles presence stanzas on the UI thread. A subscription request asks the user whether
        /// to approve it; an unsubscribe drops the contact from every list; anything else is turned
        /// into a status text and applied to a known contact.
        /// </summary>
        private void con_OnPresence(object sender, Presence pres)
        {
           
            if (lvGtalkContactList.InvokeRequired)
            {
                lvGtalkContactList.Invoke(new Con_OnPresence(con_OnPresence), sender, pres);
                return;
            }
            try
            {
                if (pres.Type == PresenceType.subscribe)
                {
                    string ms = pres.From.Bare + " wants you to add him/her as a contact.Press\n" +
                        "'Yes to Add Contact'\n" + "'No to Refuse Contact'";
                    PresenceManager pm = new PresenceManager(con);
                    if (DialogResult.Yes == MessageBox.Show(ms, "Add Contact ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        pm.ApproveSubscriptionRequest(pres.From);
                    }
                    else
                    {
                        pm.RefuseSubscriptionRequest(pres.From);
                    }                   
                }
                // Only unsubscribe is excluded from the status update, so a subscribe stanza still
                // passes through the status branch below after the prompt.
                if (pres.Type == PresenceType.unsubscribe)
                {
                    RosterItem item = new RosterItem(pres.From);
                    item.Subscription = SubscriptionType.remove;
                    UpdateContactList(item, null,false);
                }
                else
                {
                    // No Unsubscribe, so must be a normal status update..
                    string statustext = "";

                    // Offline
                    if (pres.Type == PresenceType.unavailable)
                    {
                        statustext = "Offline";
                    }
                    // Online
                    if (pres.Type == PresenceType.available)
                    {
                        statustext = "Online";
                    }
                    // Away 
                    if (pres.Show == ShowType.away)
                    {
                        statustext = "Away";
                    }
                    // Busy
                    if (pres.Show == ShowType.dnd)
                    {
                        statustext = "Busy";
                    }
                    // Extended away
                    if (pres.Show == ShowType.xa)
                    {
                        statustext = "Away";
                    }
                    // For Online
                    if (pres.Show == ShowType.chat)
                    {
                        statustext = "Online";
                    }
                    // Custom text is joined with " - ", e.g. "Busy - In a meeting"; the views
                    // later split on that separator to get the group name "Busy".
                    if (!string.IsNullOrEmpty(pres.Status))
                    {
                        // Append Custom Status
                        statustext = statustext + " - " + pres.Status;
                    }
                    // UpdateStatus ignores addresses not already in ContactList, so presence from
                    // unknown senders never adds a contact.
                    UpdateStatus(pres.From.Bare, statustext);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "status");
            }
        }

        /// <summary>
        /// Uses the bare address, so messages from all of a contact's resources share one tab and
        /// one mini window; a message without a body only opens and flashes the chat.
        /// </summary>
        private void con_OnMessage(object sender, agsXMPP.protocol.client.Message msg)
        {
            if (GtalkTabControl.InvokeRequired)
            {
                GtalkTabControl.Invoke(new Con_OnMessage(con_OnMessage), sender, msg);
            }
            else
            {
                PostMessage(msg.From.Bare, msg.Body, MessageDirection.Incoming);
            }
        }

        // Applies the selected availability and the status text from the combobox
        private void SendMyPresence()
        {
            // Does nothing until the connection is authenticated, so choices made before login are
            // first sent from con_OnRosterEnd.
            if (con != null && con.Authenticated)
            {
                if (rbAway.Checked)
                {
                    con.Show = ShowType.away;
                }
                if (rbBusy.Checked)
                {
                    con.Show = ShowType.dnd;
                }
                if (rbAvailable.Checked)
                {
                    // NONE sends a plain available presence with no show value.
                    con.Show = ShowType.NONE;
                  
                }
                // Whatever text the status combo shows, selected or typed, is sent as the custom
                // status.
                con.Status = cbGtalkStatus.Text;
                con.SendMyPresence();
            }
        }
                
        /// <summary>
        /// Only a successful login adds the ID to the remembered list used for autocompletion.
        /// </summary>
        private void con_OnLogin(object sender)
        {
            UpdateUserIdList(GmailID);
        }

        /// <summary>
        /// Loads previously used IDs from ids.txt, trimmed and without duplicates, as autocomplete
        /// suggestions for the ID box; without the file no suggestions are set. Read errors are
        /// ignored.
        /// </summary>
        private void LoadUserIdList()
        {
            try
            {
                if (File.Exists(Application.StartupPath + @"\ids.txt"))
                {
                    StreamReader sr = new StreamReader(Application.StartupPath + @"\ids.txt");
                    List<string> ids = new List<string>();
                    string line = null;
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (!ids.Contains(line))
                            ids.Add(line);
                    }
                    sr.Close();
                    AutoCompleteStringCollection ac = new AutoCompleteStringCollection();
                    ac.AddRange(ids.ToArray());
                    txtUserId.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    txtUserId.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txtUserId.AutoCompleteCustomSource = ac;
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds the ID only if it is not already suggested, then rewrites ids.txt with the whole
        /// suggestion list; write errors are ignored.
        /// </summary>
        private void UpdateUserIdList(string GmailID)
        {
            try
            {
                foreach (string str in this.txtUserId.AutoCompleteCustomSource)
                {
                    if (str == GmailID)
                        return;
                }
                this.txtUserId.AutoCompleteCustomSource.Add(GmailID);
                StreamWriter sw = new StreamWriter(Application.StartupPath + @"\ids.txt",false);
                foreach (string str in this.txtUserId.AutoCompleteCustomSource)
                {
                    sw.WriteLine(str);
                }
                sw.Close();
            }
            catch { }
        }

        private void LoadUserSettings(string GmailID)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new LoadUserSettingsDel(LoadUserSettings), GmailID);
                return;
            }

        }

        private delegate void LoadUserSettingsDel(string GmailID);

        /// <summary>
        /// A new roster replaces the old one, so the list view and dictionary are emptied before
        /// items arrive, and the login fields are hidden.
        /// </summary>
        private void con_OnRosterStart(object sender)
        {
            if (lvGtalkContactList.InvokeRequired)
            {
                lvGtalkContactList.Invoke(new Con_OnRosterStart(con_OnRosterStart), sender);
                return;
            }
            lvGtalkContactList.Items.Clear();
            ContactList.Clear();
            SetPostLogInState();
        }

        private void con_OnRosterItem(object sender, RosterItem item)
        {
            // Every roster item that is not being removed is listed as offline;
            // the actual status arrives later through the con.OnPresence event
            if (lvGtalkContactList.InvokeRequired)
            {
                lvGtalkContactList.Invoke(new Con_OnRosterItem(con_OnRosterItem), sender, item);
                return;
            }
            // Items with subscription remove are deleted from the lists instead of being added as
            // offline.
            if (item.Subscription != SubscriptionType.remove)
            {
                UpdateContactList(item, "Offline", true);
            }
            else
            {
                UpdateContactList(item, "Offline", false);
            }
        }

        /// <summary>
        /// Updates the stored status only for contacts already in ContactList; the RosterItem built
        /// here just carries the address into UpdateContactList.
        /// </summary>
        void UpdateStatus(string fulljid, string status)
        {
            if (this.ContactList.ContainsKey(fulljid))
            {
                this.ContactList[fulljid] = status;
                RosterItem ri = new RosterItem(new Jid(fulljid));
                UpdateContactList(ri,status,true);
            }
        }

        /// <summary>
        /// Applies one contact change to the dictionary and the contact combo, then to both views,
        /// so all four stay in step. With add true the status is inserted or overwritten; with add
        /// false the contact is removed and status is usually null.
        /// </summary>
        void UpdateContactList(RosterItem item, string status,bool add)
        {
            if (add)
            {
                if (!this.ContactList.ContainsKey(item.Jid.Bare))
                {
                    this.ContactList.Add(item.Jid.Bare, status);
                }
                else
                {
                    this.ContactList[item.Jid.Bare] = status;
                }
                if (!this.tscbContactList.Items.Contains(item.Jid.Bare))
                {
                    this.tscbContactList.Items.Add(item.Jid.Bare);
                }
            }
            else
            {
                if (this.ContactList.ContainsKey(item.Jid.Bare))
                {
                    this.ContactList.Remove(item.Jid.Bare);
                }
                if (tscbContactList.Items.Contains(item.Jid.Bare))
                {
                    tscbContactList.Items.Remove(item.Jid.Bare);
                }
            }
            AddContactToListView(item.Jid.Bare, status, add);
            AddContactToTreeView(item.Jid.Bare, status, add);
        }
        /// <summary>
        /// Once the whole roster is loaded the tree is expanded and the user's own presence is
        /// sent; in XMPP that initial presence is what makes the server deliver the contacts'
        /// current presence, which then flows through con_OnPresence.
        /// </summary>
        private void con_OnRosterEnd(object sender)
        {
            if (lvGtalkContactList.InvokeRequired)
            {
                lvGtalkContactList.Invoke(new Con_OnRosterEnd(con_OnRosterEnd), sender);
                return;
            }
            this.tvGtalkContactList.ExpandAll();
            SendMyPresence();
        }

        // For Thread Safety and invoking to UI Thread..
        public delegate void Con_OnPresence(object sender, Presence pres);
        public delegate void Con_OnRosterItem(object sender, RosterItem item);
        public delegate void Con_OnRosterEnd(object sender);
        public delegate void Con_OnRosterStart(object sender);
        public delegate void Con_OnMessage(object sender, agsXMPP.protocol.client.Message msg);

        
        /// <summary>
        /// Tabbed is the zero value, so it is the mode used when the settings give no valid
        /// MainWindowType.
        /// </summary>
        public enum InterfaceType
        {
            Tabbed,
            Standard,
            Other
        };

        private InterfaceType GAppInterfaceType;
        /// <summary>
        /// Applies the interface mode chosen by LoadSettings: Tabbed shows the list view at the
        /// tabbed size, Standard shows the tree view at the standard size. SetViewType overwrites
        /// contactlisttype, so the field ends up matching the control actually shown. For Other
        /// nothing changes.
        /// </summary>
        private void SetInterfaceMode()
        {
            if (GAppInterfaceType == InterfaceType.Tabbed)
            {
                TabbedMode = true;
                StandardMode = false;
                contactlisttype = ContactListType.ListView;
                SetViewType(ContactListType.ListView);
                this.Size = MainWindowSizeTabbed;
            }
            else if (GAppInterfaceType == InterfaceType.Standard)
            {
                TabbedMode = false;
                StandardMode = true;
                contactlisttype = ContactListType.ListView;
                SetViewType(ContactListType.TreeView);
                this.Size = MainWindowSizeStandard;
            }
        }

        // Set View of the ContactList
        private void SetViewType(ContactListType contactListType)
        {
            // Recorded so the view menu handlers know whether they must switch back from the tree
            // before changing the list view style.
            contactlisttype = contactListType;
            if (contactListType == ContactListType.ListView)
            {
                tvGtalkContactList.Visible = false;
                lvGtalkContactList.Visible = true;
            }
            else if (contactListType == ContactListType.TreeView)
            {
                lvGtalkContactList.Visible = false;
                tvGtalkContactList.Visible = true;                
            }
        }
        
        /// <summary>
        /// Keeps one tree node per contact, named by the user part of the address. Any existing
        /// node with that name is removed from whichever group holds it, then, when adding, a new
        /// node is placed under the root whose text equals the status before " - ", e.g. "Away -
        /// lunch" goes under Away. A status whose first part names no group leaves the contact out
        /// of the tree. The node's tooltip holds the full address used by chat, mail and remove
        /// actions.
        /// </summary>
        private void AddContactToTreeView(string contact, string status, bool add)
        {
            string contactName = new Jid(contact).User;
            if (string.IsNullOrEmpty(contactName))
            {
                return;
            }

            foreach (TreeNode parent in tvGtalkContactList.Nodes)
            {
                foreach (TreeNode child in parent.Nodes)
                {
                    if (child.Name == contactName)
                    {
                        parent.Nodes.RemoveAt(child.Index);
                        break;
                    }
                }
            }
            if (add)
            {
                if (string.IsNullOrEmpty(contact))
                {
                    return;
                }
                string group = status.Split(new string[] { " - " }, StringSplitOptions.None)[0];
                TreeNode contacttreenode = new TreeNode();
                contacttreenode.ToolTipText = contact;
                contacttreenode.Tag = status;
                contacttreenode.ImageKey = group;
                contacttreenode.Name = contactName;
                contacttreenode.Text = contactName;

                foreach (TreeNode childnode in tvGtalkContactList.Nodes)
                {
                    if (childnode.Text == group)
                    {
                        childnode.Nodes.Add(contacttreenode);
                    }
                }
            }
            
        }

        /// <summary>
        /// Keeps one list item per contact, keyed by the user part of the address. The old item is
        /// removed first, so a status change moves the contact to its new group and icon. The
        /// item's image key and group come from the text before " - " in the status, and its
        /// tooltip rebuilds the full address with GoogleDomain for the mail and remove actions.
        /// </summary>
        private void AddContactToListView(string contact, string status, bool add)
        {
            contact = new Jid(contact).User;

            if (lvGtalkContactList.Items.ContainsKey(contact))
            {
                lvGtalkContactList.Items[contact].Remove();
            }
            if (add)
            {
                if (string.IsNullOrEmpty(contact))
                {
                    return;
                }
                string group = status.Split(new string[] { " - " }, StringSplitOptions.None)[0];
                ListViewItem item = new ListViewItem(new string[] { contact, status }, group);
                item.Name = contact;
                item.SubItems[1].Text = status;
                item.Group = lvGtalkContactList.Groups[group];
                item.ToolTipText = contact + GoogleDomain;
                lvGtalkContactList.Items.Add(item);
            }
        }

        public delegate void SetLoggedState();
        
        
        /// <summary>
        /// Runs as soon as login is started: the credential boxes are locked and the button's Tag
        /// flips to "logout", so the next click logs out.
        /// </summary>
        public void SetLoggingInState()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetLoggedState(SetLoggingInState));
                return;
            }
            this.txtUserId.Enabled = false;
            this.txtPassword.Enabled = false;
            btLogIn.Tag = "logout";
            btLogIn.Text = "Log Out";
        }

        /// <summary>
        /// Restores the login fields and button and empties both contact views; the four group
        /// nodes of the tree remain.
        /// </summary>
        public void SetLogoffState()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetLoggedState(SetLogoffState));
                return;
            }
            txtPassword.Enabled = true;
            txtUserId.Enabled = true;
            txtUserId.Visible = true;            
            txtPassword.Visible = true;
            this.btLogIn.Tag = "login";
            btLogIn.Text = "Log In";
            lblGtalkPassword.Visible = true;
            lblGtalkUserId.Visible = true;
            lvGtalkContactList.Items.Clear();
            ClearTreeView();            
        }

        /// <summary>
        /// Called when the roster starts arriving, i.e. after a successful login; the credential
        /// controls are hidden and the list view is made visible.
        /// </summary>
        public void SetPostLogInState()
        {
           
            if (this.InvokeRequired)
            {
                this.Invoke(new SetLoggedState(SetPostLogInState));
                return;
            }
            lblGtalkPassword.Visible = false;
            lblGtalkUserId.Visible = false;
            txtUserId.Visible = false;
            txtPassword.Visible = false;
            lvGtalkContactList.Visible = true;
        }

        /// <summary>
        /// Empties the four group nodes, looked up by their node names, and keeps the groups
        /// themselves.
        /// </summary>
        private void ClearTreeView()
        {
            if (tvGtalkContactList.Nodes.ContainsKey("nodeOnline"))
            {
                tvGtalkContactList.Nodes["nodeOnline"].Nodes.Clear();
            }
            if (tvGtalkContactList.Nodes.ContainsKey("nodeOffline"))
            {
                tvGtalkContactList.Nodes["nodeOffline"].Nodes.Clear();
            }
            if (tvGtalkContactList.Nodes.ContainsKey("nodeAway"))
            {
                tvGtalkContactList.Nodes["nodeAway"].Nodes.Clear();
            }
            if (tvGtalkContactList.Nodes.ContainsKey("nodeBusy"))
            {
                tvGtalkContactList.Nodes["nodeBusy"].Nodes.Clear();
            }            
        }

        /// <summary>
        /// Any exception from closing is ignored, including the case where no connection has been
        /// created yet.
        /// </summary>
        public void LogOut()
        {
            try
            {
                con.Close();
            }
            catch (Exception) 
            { }
        }

        /// <summary>
        /// Sends a chat-type message; true means only that Send did not throw, not that the contact
        /// received it.
        /// </summary>
        public bool SendTextMessage(string target, string message)
        {
            Jid jid = new Jid(target);
            agsXMPP.protocol.client.Message msg = new agsXMPP.protocol.client.Message(jid, MessageType.chat, message);
            try
            {
                con.Send(msg);
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Enter in the password box acts like clicking the login button.
        /// </summary>
        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btLogIn.PerformClick();
        }

        /// <summary>
        /// Removes the selected status text and saves the remaining list to a temporary file that
        /// then replaces GtalkStatusList.txt. If writing the temporary file fails, the method
        /// returns before the original file is touched.
        /// </summary>
        private void deleteThisStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.cbGtalkStatus.Items.Remove(this.cbGtalkStatus.SelectedItem);
            //Save The Status List So that it remains deleted forever!
            try
            {
                StreamWriter sw = new StreamWriter(AppPath + @"\temp.txt", false);
                sw.AutoFlush = true;
                foreach (object ob in cbGtalkStatus.Items)
                {
                    string item = ob.ToString();
                    sw.WriteLine(item);
                }
                sw.Close();
            }
            catch (Exception) 
            { 
                return;
            }
            File.Delete(AppPath + @"\GtalkStatusList.txt");
            File.Move(AppPath + @"\temp.txt", AppPath + @"\GtalkStatusList.txt");
        }        

        /// <summary>
        /// Enter while editing the status acts like the edit button, which saves the typed text.
        /// </summary>
        private void cbGtalkStatus_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.tsbEditStatus.PerformClick();
            }
        }
        /// <summary>
        /// Wired to SelectedIndexChanged, so presence is resent on every selection change,
        /// including the one tsbEditStatus makes after adding a new text.
        /// </summary>
        private void cbGtalkStatus_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SendMyPresence();
        }

        /// <summary>
        /// The three buttons behave like a radio group: CheckOnClick checks the clicked one and
        /// each handler unchecks the other two. Clicking the checked button unchecks it, leaving
        /// none checked, and SendMyPresence then keeps the previous show value.
        /// </summary>
        private void rbAvailable_CheckedChanged(object sender, EventArgs e)
        {
            rbBusy.Checked = false;
            rbAway.Checked = false;
            SendMyPresence();
        }

        private void rbBusy_CheckedChanged(object sender, EventArgs e)
        {
            rbAvailable.Checked = false;
            rbAway.Checked = false;
            SendMyPresence();
        }

        private void rbAway_CheckedChanged(object sender, EventArgs e)
        {
            rbAvailable.Checked = false;
            rbBusy.Checked = false;
            SendMyPresence();
        }

        /// <summary>
        /// Shows the tree view and hides the list view.
        /// </summary>
        private void tsmTreeView_Click(object sender, EventArgs e)
        {
            // TreeView switch
            SetViewType(ContactListType.TreeView);
        }

        /// <summary>
        /// Each list view style first switches back from the tree if needed, so choosing a style
        /// always shows the list view.
        /// </summary>
        private void tsmDetails_Click(object sender, EventArgs e)
        {
            // View Details switch            
            if (contactlisttype == ContactListType.TreeView)
            {
                SetViewType(ContactListType.ListView);
            }
            lvGtalkContactList.View = View.Details;
        }

        private void tsmList_Click(object sender, EventArgs e)
        {
            // View List switch            
            if (contactlisttype == ContactListType.TreeView)
            {
                SetViewType(ContactListType.ListView);
            }
            lvGtalkContactList.View = View.List;
        }

        private void tsmLargeIcons_Click(object sender, EventArgs e)
        {
            // View LargeIcons switch
            if (contactlisttype == ContactListType.TreeView)
            {
                SetViewType(ContactListType.ListView);
            }
            lvGtalkContactList.View = View.LargeIcon;
        }

        private void tsmSmallIcons_Click(object sender, EventArgs e)
        {
            // View SmallIcons switch           
            if (contactlisttype == ContactListType.TreeView)
            {
                SetViewType(ContactListType.ListView);
            }
            lvGtalkContactList.View = View.SmallIcon;
        }

        private void tsmTile_Click(object sender, EventArgs e)
        {
            // View Tile switch           
            if (contactlisttype == ContactListType.TreeView)
            {
                SetViewType(ContactListType.ListView);
            }
            lvGtalkContactList.View = View.Tile;
        }

        /// <summary>
        /// With MinimizeOnClose set, closing the window only minimizes it, removes it from the
        /// taskbar and marks it as in the tray; the tray icon then remains the way back. Otherwise
        /// the form closes normally.
        /// </summary>
        private void PluginClass_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (MinimizeOnClose)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                InTray = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Brings the window forward and back onto the taskbar.
        /// </summary>
        private void ntfGtalk_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Activate();
            InTray = false;
            ShowInTaskbar = true;
        }

        /// <summary>
        /// Exits the UI thread's message loop, ending the application from the tray menu.
        /// </summary>
        private void tsmClose_Click(object sender, EventArgs e)
        {
            Application.ExitThread();
        }

        private void btSendMail_Click(object sender, EventArgs e)
        {
           frmSendMail sm = new frmSendMail(GmailID, GmailPassword);
            sm.Show();
        }

        /// <summary>
        /// Opens a mail form, only when logged in. The recipients are the full addresses stored in
        /// the tooltips of the selected list items, or of the selected tree node; group nodes have
        /// no tooltip and are ignored. Without a selection the form opens with no recipients. The
        /// sender is the login ID plus GoogleDomain.
        /// </summary>
        private void sendEMailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (con == null || !con.Authenticated)
            { MessageBox.Show("You must be logged in to start sending mails ! "); return; }
            string[] contacts = null;
            if (contactlisttype == ContactListType.ListView)
            {
                if (lvGtalkContactList.SelectedItems.Count >= 1)
                {
                    contacts = new string[lvGtalkContactList.SelectedItems.Count];
                    for (int i = 0; i < lvGtalkContactList.SelectedItems.Count; i++)
                    {
                        contacts[i] = lvGtalkContactList.SelectedItems[i].ToolTipText;
                    }
                }
            }
            else if (contactlisttype == ContactListType.TreeView)
            {
                if (tvGtalkContactList.SelectedNode != null && !string.IsNullOrEmpty(tvGtalkContactList.SelectedNode.ToolTipText))
                {
                    contacts = new string[] { tvGtalkContactList.SelectedNode.ToolTipText };
                }
            }

            if (contacts != null)
            {
                frmSendMail fsm = new frmSendMail(GmailID + GoogleDomain, GmailPassword, contacts);
                fsm.Show();
            }
            else
            {
                frmSendMail fsm = new frmSendMail(GmailID + GoogleDomain, GmailPassword);
                fsm.Show();
            }
        }

        /// <summary>
        /// Applies the menu item's checked state, which CheckOnClick has already toggled before
        /// this runs.
        /// </summary>
        private void showGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.lvGtalkContactList.ShowGroups = showGroupsToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Group nodes have no tooltip, so only contact nodes open a chat.
        /// </summary>
        private void tvGtalkContactList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            string fid = e.Node.ToolTipText;
            if (!string.IsNullOrEmpty(fid))
            {
                PostMessage(fid, "", MessageDirection.Neither);
            }
        }

        /// <summary>
        /// Keeps a node's status icon unchanged when it becomes selected.
        /// </summary>
        private void tvGtalkContactList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            e.Node.SelectedImageKey = e.Node.ImageKey;
        }

        /// <summary>
        /// Works as a two-step toggle using the combo box style. The first click makes the box
        /// editable; the second saves typed text that is new and non-empty, appends it to
        /// GtalkStatusList.txt, selects it (which resends presence), and makes the box a fixed list
        /// again.
        /// </summary>
        private void tsbEditStatus_Click(object sender, EventArgs e)
        {
            if (cbGtalkStatus.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                cbGtalkStatus.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else if (cbGtalkStatus.DropDownStyle == ComboBoxStyle.DropDown)
            {
                // Saves a new status of the user to the status list file
                if (!string.IsNullOrEmpty(cbGtalkStatus.Text) && !cbGtalkStatus.Items.Contains(cbGtalkStatus.Text))
                {
                    cbGtalkStatus.SelectedIndex = cbGtalkStatus.Items.Add(cbGtalkStatus.Text);
                    using (StreamWriter sw = new StreamWriter(AppPath + @"\GtalkStatusList.txt", true))
                    {
                        sw.WriteLine(cbGtalkStatus.Text);
                    }
                }
                cbGtalkStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            }                        
        }

        /// <summary>
        /// Selecting a contact address in the toolbar combo opens its chat with no text.
        /// </summary>
        private void tscbContactList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tscbContactList.SelectedItem == null)
            {
                return;
            }
            PostMessage(tscbContactList.SelectedItem.ToString(), "", MessageDirection.Neither);
        }

        /// <summary>
        /// Shows the add-contact dialog and adds the entered address only when the dialog returns
        /// OK with a non-empty address.
        /// </summary>
        private void tsbAddContact_Click(object sender, EventArgs e)
        {
            frmAddContact ag = new frmAddContact();
            if (ag.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(ag.EmailID))
                {
                    AddNewContact(ag.EmailID);
                }
            }
        }

        /// <summary>
        /// Adds the address to the server roster and asks for a presence subscription; when not
        /// logged in it does nothing. The contact then appears through the roster events, not here.
        /// </summary>
        void AddNewContact(string p)
        {
            if (con != null && con.Authenticated)
            {
                Jid jid = new Jid(p);
                con.RosterManager.AddRosterItem(jid);
                con.PresenceManager.Subcribe(jid);
            }
        }

        /// <summary>
        /// Asks for confirmation and removes the contact whose full address is stored in the
        /// tooltip of the first selected list item or the selected tree node.
        /// </summary>
        private void tsmRemoveContact_Click(object sender, EventArgs e)
        {
            
            if (contactlisttype == ContactListType.ListView)
            {
                if (lvGtalkContactList.SelectedItems.Count >= 1)
                {
                    string contact = lvGtalkContactList.SelectedItems[0].ToolTipText;
                    if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("Remove user " + contact + " as contact ?", "Remove Contact", MessageBoxButtons.YesNo))
                    {
                        RemoveContact(contact);
                    }
                }
            }
            else if (contactlisttype == ContactListType.TreeView)
            {

                if (tvGtalkContactList.SelectedNode != null && !string.IsNullOrEmpty(tvGtalkContactList.SelectedNode.ToolTipText))
                {
                    string contact = tvGtalkContactList.SelectedNode.ToolTipText;
                    if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("Remove user " + contact + " as contact ?", "Remove Contact", MessageBoxButtons.YesNo))
                    {
                        RemoveContact(tvGtalkContactList.SelectedNode.ToolTipText);
                    }
                }
            }     
        }

        /// <summary>
        /// Removes the contact from the server roster and immediately from the local lists, without
        /// waiting for the server's roster push.
        /// </summary>
        private void RemoveContact(string contact)
        {
            if (con != null && con.Authenticated)
            {
                Jid jid = new Jid(contact);
                con.RosterManager.RemoveRosterItem(jid);
                UpdateContactList(new RosterItem(jid), null, false);
            }
        }

        private void tsbOpenGmail_Click(object sender, EventArgs e)
        {
            MailForm mf = new MailForm();
            mf.Show();
        }

        /// <summary>
        /// On OK only LoadSettings runs again, so new server, port and size values apply to later
        /// logins and windows, while the current interface mode and icons stay as they are.
        /// </summary>
        private void btOptions_Click(object sender, EventArgs e)
        {
            frmOptions of = new frmOptions();
            if (of.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    LoadSettings();
                }
                catch { }
            }
        }

        private void chatInAnotherWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GtalkTabControl.InvokeRequired)
            {
                GtalkTabControl.Invoke(new tsClose_ClickDel(tsClose_Click), sender, e);
            }
            else
            {
                // Uses the same right-click hit test as closing a tab, skipping the Contacts tab,
                // but opens the tab's contact in a mini window and leaves the tab in place.
                if (MousePos != Point.Empty)
                {
                    for (int i = 1; i < GtalkTabControl.TabPages.Count; i++)
                    {
                        if (GtalkTabControl.GetTabRect(i).Contains(MousePos))
                        {
                            GtalkTabControl.SelectTab(i);
                            string contact = GtalkTabControl.SelectedTab.ToolTipText;
                            frmGMini myf = CreateMiniForm(contact);
                            myf.Show();
                            MousePos = Point.Empty;
                            return;
                        }
                    }
                }
            }
        }

        private void testmini()
        {
            for (int i=0;i<=15;i++)
            {
                frmGMini myf = CreateMiniForm(i.ToString());
                myf.Show();
            }
        }

        
        
        /// <summary>
        /// Shows the about dialog modally.
        /// </summary>
        private void AboutButton_Click(object sender, EventArgs e)
        {
            AboutForm af = new AboutForm();
            af.ShowDialog();

        }

        /// <summary>
        /// When true, new mini windows are positioned by CalculateSpawnPoint; when false, frmGMini
        /// gets no position. Set from the settings file.
        /// </summary>
        private bool ZalridexManagesMiniWindow;
        private bool StandardMode;
        /// <summary>
        /// The current connection; null until the first login and replaced by each new login.
        /// </summary>
        private agsXMPP.XmppClientConnection con;
    }
}
