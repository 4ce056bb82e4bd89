/*
 * Runs a narrow side bar where the user records today's mood, location, activity and comment, a
 * Today list, a To Do list, dropped web links and a dropped photo, and turns them into an HTML day
 * page. Each entry is written straight into a CurrentInfo folder under the user's documents
 * folder. A per-user registry key holds the last values and the bar's state flags, barClear and
 * startDate, which the Store methods, Load and clearBar all read and write. At start-up Load
 * restores the bar from those files and values; Clear Bar archives CurrentInfo into a folder named
 * after startDate, which the history calendar later reads to rebuild a past day's page. A timer,
 * re-armed at each midnight, creates the new day's folder and bolds it in the calendar, whose
 * bolded dates are kept in a binary date.data file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using System.Diagnostics;
using Microsoft.Win32;
using Collabrary;

namespace Transients
{
	/// <summary>
	/// Summary description for Bar.
	/// </summary>
	public partial class BarContainer : System.Windows.Forms.Form
	{
        /// <summary>
        /// Per-user registry path under HKEY_CURRENT_USER. The constructor opens or creates it, and
        /// every setting in this form is read and written through rKey.
        /// </summary>
        internal const string regRoot = "Software\\VB and VBA Program Settings\\PritavikTransients\\User Properties";
        private const string stylefile = "styleheader.txt";    //style sheet   

        #region Local Variables Declarations
            /// <summary>
            /// Full-size photo shown in the bar. It is never shrunk to fit the box: UpdatePhoto
            /// scales a copy, so each resize of the panel refits from the whole image.
            /// </summary>
            Photo p = new PhotoClass();
            /// <summary>
            /// Scratch photo that GenerateHTML reuses to load, shrink and save each page thumbnail
            /// in turn.
            /// </summary>
            Photo phtml = new PhotoClass();
            /// <summary>
            /// Dialogs and windows opened by the menu, button and calendar handlers. Each field
            /// holds only the last one created.
            /// </summary>
            Archive archiveForm;
            Intro introForm;
            About aboutForm;
            BlogEntry blogForm;
            Viewer viewForm;
            CalendarViewer calViewForm;
	        /// <summary>
	        /// Opened once in the constructor and kept for the form's lifetime. It holds the shared
	        /// state keys, such as barClear, startDate, the last* values and lastViewedPhoto.
	        /// </summary>
	        RegistryKey rKey;   
            /// <summary>
            /// Root data folder. CreateMainDirectory sets it with a trailing slash, so other paths
            /// are built by appending names directly.
            /// </summary>
            String fileDirNameMain;            
            /// <summary>
            /// Address that the Launch Blog Page button opens.
            /// </summary>
            string blogPage = "http://blog.example/";   
            /// <summary>
            /// Set by setTimer to the arming time and the next midnight. timerSwitch_Tick compares
            /// the clock against changeOverTime to tell a real day change from an early tick.
            /// </summary>
            private DateTime startUpTime, changeOverTime;
        #endregion

        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Splitter splitter5;
        private System.Windows.Forms.Panel LinkPanel;
        private System.Windows.Forms.Panel MessagePanel;
        private System.Windows.Forms.Panel HistoryPanel;
        private System.Windows.Forms.Panel BlogPanel;
        private System.Windows.Forms.Panel PhotoPanel;
        private System.Windows.Forms.PictureBox PhotoBox;
        private System.Windows.Forms.Label lblPhoto;
        private System.Windows.Forms.Label lblHistory;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label lblLinks;
        private System.Windows.Forms.Label lblBlog;
        private System.Windows.Forms.Label lblPhotoBorder;
        private System.Windows.Forms.ListBox lstLink;
        private System.Windows.Forms.Label lblMood;
        private System.Windows.Forms.TextBox txtMood;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;

        /// <summary>
        /// Bolded dates mark days that have a dated folder. LoadCalendar fills them from date.data,
        /// and AddDateToCalendar adds new ones.
        /// </summary>
        private System.Windows.Forms.MonthCalendar historyCalendar;

        /// <summary>
        /// Shown on a right-click over lstToday. Its items act on the row that lstToday_MouseDown
        /// selected just before.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextToday;
        private System.Windows.Forms.MenuItem menuUp;
        private System.Windows.Forms.MenuItem menuDown;
        private System.Windows.Forms.MenuItem menuRemove;
        private System.Windows.Forms.MenuItem menuEdit;
        private System.Windows.Forms.Label lblMsgBtBorder;
        private System.Windows.Forms.Label lblMsgTpBorder;
        private System.Windows.Forms.MainMenu mainBarMenu;
        private System.Windows.Forms.MenuItem menuOptions;
        private System.Windows.Forms.MenuItem menuProfile;
        private System.Windows.Forms.MenuItem menuAbout;
        private System.Windows.Forms.MenuItem menuExit;
        private System.Windows.Forms.TextBox txtActivity;
        private System.Windows.Forms.Label lblActivity;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.RichTextBox rtxtComment;
        private System.Windows.Forms.Panel ToDoPanel;
        private System.Windows.Forms.Splitter splitter6;
        private System.Windows.Forms.Panel TodayPanel;
        private System.Windows.Forms.Button btnSendToday;
        private System.Windows.Forms.ListBox lstToday;
        private System.Windows.Forms.TextBox txtToday;
        private System.Windows.Forms.Label lblToday;
        private System.Windows.Forms.Label lblSpaceToday;
        private System.Windows.Forms.Label lblToDo;
        private System.Windows.Forms.TextBox txtToDo;
        private System.Windows.Forms.ListBox lstToDo;
        /// <summary>
        /// Shown on a right-click over lstToDo. Its items act on the row that lstToDo_MouseDown
        /// selected.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextToDo;
        private System.Windows.Forms.MenuItem menuMoveTask;
        private System.Windows.Forms.MenuItem menuUpToDo;
        private System.Windows.Forms.MenuItem menuDownToDo;
        private System.Windows.Forms.MenuItem menuRemoveToDo;
        private System.Windows.Forms.MenuItem menuEditToDo;
        private System.Windows.Forms.Label lblBlogSpacer1;
        private System.Windows.Forms.Label lblBlogSpacer2;
        private System.Windows.Forms.Button btnEntry;
        /// <summary>
        /// Midnight timer. setTimer sets its interval to the time left in the day, and each tick
        /// arms it again.
        /// </summary>
        private System.Windows.Forms.Timer timerSwitch;
        private System.Windows.Forms.Button btnLaunch;
        private System.Windows.Forms.MenuItem menuClearBar;
    
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The order of steps matters. rKey must be open and fileDirNameMain set before anything
        /// checks folders, and both must be ready before the Load handler runs.
        /// </summary>
        public BarContainer()
		{
            InitializeComponent();
            // Starts from the current user's hive. The next line narrows rKey to the program's own
            // key.
            rKey = Registry.CurrentUser;
            // CreateSubKey opens the key if it exists and creates it otherwise, so the first run
            // needs no separate setup.
            rKey = rKey.CreateSubKey(regRoot);

            //set focus
            ActiveControl = lblMood;
            
            // Sets fileDirNameMain, which doesCurrInfoDirExist on the next line depends on.
            CreateMainDirectory();       
            // A missing CurrentInfo folder means nothing has been recorded yet, so the
            // linksAreSent flag starts as false.
            if (!doesCurrInfoDirExist())
                rKey.SetValue("linksAreSent", "false");
        }

        /// <summary>
               /// Clean up any resources being used.
               /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components, the timer among them, are released only on an explicit Dispose
            // and not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            this.MessagePanel = new System.Windows.Forms.Panel();
            this.rtxtComment = new System.Windows.Forms.RichTextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.txtActivity = new System.Windows.Forms.TextBox();
            this.lblActivity = new System.Windows.Forms.Label();
            this.lblMsgTpBorder = new System.Windows.Forms.Label();
            this.lblMsgBtBorder = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtMood = new System.Windows.Forms.TextBox();
            this.lblMood = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.HistoryPanel = new System.Windows.Forms.Panel();
            this.lblHistory = new System.Windows.Forms.Label();
            this.historyCalendar = new System.Windows.Forms.MonthCalendar();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.TodayPanel = new System.Windows.Forms.Panel();
            this.btnSendToday = new System.Windows.Forms.Button();
            this.lstToday = new System.Windows.Forms.ListBox();
            this.contextToday = new System.Windows.Forms.ContextMenu();
            this.menuUp = new System.Windows.Forms.MenuItem();
            this.menuDown = new System.Windows.Forms.MenuItem();
            this.menuRemove = new System.Windows.Forms.MenuItem();
            this.menuEdit = new System.Windows.Forms.MenuItem();
            this.txtToday = new System.Windows.Forms.TextBox();
            this.lblToday = new System.Windows.Forms.Label();
            this.lblSpaceToday = new System.Windows.Forms.Label();
            this.splitter6 = new System.Windows.Forms.Splitter();
            this.ToDoPanel = new System.Windows.Forms.Panel();
            this.lstToDo = new System.Windows.Forms.ListBox();
            this.contextToDo = new System.Windows.Forms.ContextMenu();
            this.menuMoveTask = new System.Windows.Forms.MenuItem();
            this.menuUpToDo = new System.Windows.Forms.MenuItem();
            this.menuDownToDo = new System.Windows.Forms.MenuItem();
            this.menuRemoveToDo = new System.Windows.Forms.MenuItem();
            this.menuEditToDo = new System.Windows.Forms.MenuItem();
            this.txtToDo = new System.Windows.Forms.TextBox();
            this.lblToDo = new System.Windows.Forms.Label();
            this.splitter5 = new System.Windows.Forms.Splitter();
            this.PhotoPanel = new System.Windows.Forms.Panel();
            this.lblPhotoBorder = new System.Windows.Forms.Label();
            this.PhotoBox = new System.Windows.Forms.PictureBox();
            this.lblPhoto = new System.Windows.Forms.Label();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.BlogPanel = new System.Windows.Forms.Panel();
            this.btnLaunch = new System.Windows.Forms.Button();
            this.btnEntry = new System.Windows.Forms.Button();
            this.lblBlogSpacer2 = new System.Windows.Forms.Label();
            this.lblBlogSpacer1 = new System.Windows.Forms.Label();
            this.lblBlog = new System.Windows.Forms.Label();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.LinkPanel = new System.Windows.Forms.Panel();
            this.lstLink = new System.Windows.Forms.ListBox();
            this.lblLinks = new System.Windows.Forms.Label();
            this.mainBarMenu = new System.Windows.Forms.MainMenu();
            this.menuOptions = new System.Windows.Forms.MenuItem();
            this.menuClearBar = new System.Windows.Forms.MenuItem();
            this.menuProfile = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.timerSwitch = new System.Windows.Forms.Timer(this.components);
            this.MessagePanel.SuspendLayout();
            this.HistoryPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.TodayPanel.SuspendLayout();
            this.ToDoPanel.SuspendLayout();
            this.PhotoPanel.SuspendLayout();
            this.BlogPanel.SuspendLayout();
            this.LinkPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MessagePanel
            // 
            this.MessagePanel.AllowDrop = true;
            this.MessagePanel.BackColor = System.Drawing.Color.White;
            this.MessagePanel.Controls.Add(this.rtxtComment);
            this.MessagePanel.Controls.Add(this.lblComment);
            this.MessagePanel.Controls.Add(this.txtActivity);
            this.MessagePanel.Controls.Add(this.lblActivity);
            this.MessagePanel.Controls.Add(this.lblMsgTpBorder);
            this.MessagePanel.Controls.Add(this.lblMsgBtBorder);
            this.MessagePanel.Controls.Add(this.txtLocation);
            this.MessagePanel.Controls.Add(this.lblLocation);
            this.MessagePanel.Controls.Add(this.txtMood);
            this.MessagePanel.Controls.Add(this.lblMood);
            this.MessagePanel.Controls.Add(this.lblMsg);
            this.MessagePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MessagePanel.Location = new System.Drawing.Point(0, 0);
            this.MessagePanel.Name = "MessagePanel";
            this.MessagePanel.Size = new System.Drawing.Size(176, 134);
            this.MessagePanel.TabIndex = 0;
            // 
            // rtxtComment
            // 
            this.rtxtComment.BackColor = System.Drawing.Color.White;
            this.rtxtComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtComment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.rtxtComment.ForeColor = System.Drawing.Color.Gray;
            this.rtxtComment.Location = new System.Drawing.Point(50, 89);
            this.rtxtComment.MaxLength = 32767;
            this.rtxtComment.Name = "rtxtComment";
            this.rtxtComment.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtxtComment.Size = new System.Drawing.Size(120, 39);
            this.rtxtComment.TabIndex = 9;
            this.rtxtComment.Text = "click to enter personal comment";
            this.rtxtComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtxtComment_KeyDown);
            this.rtxtComment.Leave += new System.EventHandler(this.rtxtComment_Leave);
            this.rtxtComment.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxtComment_MouseDown);
            this.rtxtComment.Enter += new System.EventHandler(this.rtxtComment_Enter);
            // 
            // lblComment
            // 
            this.lblComment.BackColor = System.Drawing.Color.White;
            this.lblComment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblComment.Location = new System.Drawing.Point(0, 88);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(48, 16);
            this.lblComment.TabIndex = 8;
            this.lblComment.Text = "thinking";
            this.lblComment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtActivity
            // 
            this.txtActivity.BackColor = System.Drawing.Color.White;
            this.txtActivity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtActivity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtActivity.ForeColor = System.Drawing.Color.Gray;
            this.txtActivity.Location = new System.Drawing.Point(50, 69);
            this.txtActivity.Name = "txtActivity";
            this.txtActivity.Size = new System.Drawing.Size(120, 14);
            this.txtActivity.TabIndex = 7;
            this.txtActivity.Text = "click to enter activity";
            this.txtActivity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtActivity_KeyDown);
            this.txtActivity.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtActivity_MouseDown);
            this.txtActivity.Leave += new System.EventHandler(this.txtActivity_Leave);
            this.txtActivity.Enter += new System.EventHandler(this.txtActivity_Enter);
            // 
            // lblActivity
            // 
            this.lblActivity.BackColor = System.Drawing.Color.White;
            this.lblActivity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblActivity.Location = new System.Drawing.Point(8, 68);
            this.lblActivity.Name = "lblActivity";
            this.lblActivity.Size = new System.Drawing.Size(40, 16);
            this.lblActivity.TabIndex = 6;
            this.lblActivity.Text = "up to ";
            this.lblActivity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMsgTpBorder
            // 
            this.lblMsgTpBorder.BackColor = System.Drawing.Color.Snow;
            this.lblMsgTpBorder.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMsgTpBorder.Location = new System.Drawing.Point(0, 23);
            this.lblMsgTpBorder.Name = "lblMsgTpBorder";
            this.lblMsgTpBorder.Size = new System.Drawing.Size(176, 8);
            this.lblMsgTpBorder.TabIndex = 1;
            // 
            // lblMsgBtBorder
            // 
            this.lblMsgBtBorder.BackColor = System.Drawing.Color.Snow;
            this.lblMsgBtBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMsgBtBorder.Location = new System.Drawing.Point(0, 126);
            this.lblMsgBtBorder.Name = "lblMsgBtBorder";
            this.lblMsgBtBorder.Size = new System.Drawing.Size(176, 8);
            this.lblMsgBtBorder.TabIndex = 10;
            // 
            // txtLocation
            // 
            this.txtLocation.BackColor = System.Drawing.Color.White;
            this.txtLocation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtLocation.ForeColor = System.Drawing.Color.Gray;
            this.txtLocation.Location = new System.Drawing.Point(50, 49);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(120, 14);
            this.txtLocation.TabIndex = 5;
            this.txtLocation.Text = "click to enter location";
            this.txtLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLocation_KeyDown);
            this.txtLocation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtLocation_MouseDown);
            this.txtLocation.Leave += new System.EventHandler(this.txtLocation_Leave);
            this.txtLocation.Enter += new System.EventHandler(this.txtLocation_Enter);
            // 
            // lblLocation
            // 
            this.lblLocation.BackColor = System.Drawing.Color.White;
            this.lblLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblLocation.Location = new System.Drawing.Point(8, 48);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(40, 16);
            this.lblLocation.TabIndex = 4;
            this.lblLocation.Text = "@";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtMood
            // 
            this.txtMood.BackColor = System.Drawing.Color.White;
            this.txtMood.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMood.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtMood.ForeColor = System.Drawing.Color.Gray;
            this.txtMood.Location = new System.Drawing.Point(50, 29);
            this.txtMood.Name = "txtMood";
            this.txtMood.Size = new System.Drawing.Size(120, 14);
            this.txtMood.TabIndex = 3;
            this.txtMood.Text = "click to enter mood";
            this.txtMood.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMood_KeyDown);
            this.txtMood.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtMood_MouseDown);
            this.txtMood.Leave += new System.EventHandler(this.txtMood_Leave);
            this.txtMood.Enter += new System.EventHandler(this.txtMood_Enter);
            // 
            // lblMood
            // 
            this.lblMood.BackColor = System.Drawing.Color.White;
            this.lblMood.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMood.Location = new System.Drawing.Point(8, 28);
            this.lblMood.Name = "lblMood";
            this.lblMood.Size = new System.Drawing.Size(40, 16);
            this.lblMood.TabIndex = 2;
            this.lblMood.Text = "feeling";
            this.lblMood.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.SystemColors.Control;
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMsg.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblMsg.Location = new System.Drawing.Point(0, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(176, 23);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Today I am ...";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Gray;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 134);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(176, 3);
            this.splitter1.TabIndex = 0;
            this.splitter1.TabStop = false;
            // 
            // HistoryPanel
            // 
            this.HistoryPanel.BackColor = System.Drawing.Color.White;
            this.HistoryPanel.Controls.Add(this.lblHistory);
            this.HistoryPanel.Controls.Add(this.historyCalendar);
            this.HistoryPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.HistoryPanel.Location = new System.Drawing.Point(0, 655);
            this.HistoryPanel.Name = "HistoryPanel";
            this.HistoryPanel.Size = new System.Drawing.Size(176, 178);
            this.HistoryPanel.TabIndex = 2;
            // 
            // lblHistory
            // 
            this.lblHistory.BackColor = System.Drawing.SystemColors.Control;
            this.lblHistory.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHistory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.lblHistory.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHistory.Location = new System.Drawing.Point(0, 0);
            this.lblHistory.Name = "lblHistory";
            this.lblHistory.Size = new System.Drawing.Size(176, 23);
            this.lblHistory.TabIndex = 1;
            this.lblHistory.Text = "History Calendar";
            this.lblHistory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // historyCalendar
            // 
            this.historyCalendar.BackColor = System.Drawing.SystemColors.Window;
            this.historyCalendar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.historyCalendar.FirstDayOfWeek = System.Windows.Forms.Day.Monday;
            this.historyCalendar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.historyCalendar.Location = new System.Drawing.Point(0, 23);
            this.historyCalendar.MaxSelectionCount = 1;
            this.historyCalendar.Name = "historyCalendar";
            this.historyCalendar.ShowTodayCircle = false;
            this.historyCalendar.TabIndex = 0;
            this.historyCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.historyCalendar_DateSelected);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.Color.Gray;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 652);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(176, 3);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Controls.Add(this.splitter4);
            this.panel3.Controls.Add(this.BlogPanel);
            this.panel3.Controls.Add(this.splitter3);
            this.panel3.Controls.Add(this.LinkPanel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 137);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(176, 515);
            this.panel3.TabIndex = 1;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.TodayPanel);
            this.panel6.Controls.Add(this.splitter6);
            this.panel6.Controls.Add(this.ToDoPanel);
            this.panel6.Controls.Add(this.splitter5);
            this.panel6.Controls.Add(this.PhotoPanel);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 103);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(176, 329);
            this.panel6.TabIndex = 3;
            // 
            // TodayPanel
            // 
            this.TodayPanel.BackColor = System.Drawing.Color.White;
            this.TodayPanel.Controls.Add(this.btnSendToday);
            this.TodayPanel.Controls.Add(this.lstToday);
            this.TodayPanel.Controls.Add(this.txtToday);
            this.TodayPanel.Controls.Add(this.lblToday);
            this.TodayPanel.Controls.Add(this.lblSpaceToday);
            this.TodayPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TodayPanel.Location = new System.Drawing.Point(0, 123);
            this.TodayPanel.Name = "TodayPanel";
            this.TodayPanel.Size = new System.Drawing.Size(176, 99);
            this.TodayPanel.TabIndex = 2;
            // 
            // btnSendToday
            // 
            this.btnSendToday.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.btnSendToday.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSendToday.Location = new System.Drawing.Point(0, 75);
            this.btnSendToday.Name = "btnSendToday";
            this.btnSendToday.Size = new System.Drawing.Size(176, 24);
            this.btnSendToday.TabIndex = 4;
            this.btnSendToday.Text = "Send Today Message";
            this.btnSendToday.Click += new System.EventHandler(this.btnSendToday_Click);
            // 
            // lstToday
            // 
            this.lstToday.BackColor = System.Drawing.Color.White;
            this.lstToday.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstToday.ContextMenu = this.contextToday;
            this.lstToday.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstToday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lstToday.Location = new System.Drawing.Point(0, 37);
            this.lstToday.Name = "lstToday";
            this.lstToday.Size = new System.Drawing.Size(176, 52);
            this.lstToday.TabIndex = 2;
            this.lstToday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstToday_MouseDown);
            // 
            // contextToday
            // 
            this.contextToday.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuUp,
            this.menuDown,
            this.menuRemove,
            this.menuEdit});
            // 
            // menuUp
            // 
            this.menuUp.Index = 0;
            this.menuUp.Text = "Move Up";
            this.menuUp.Click += new System.EventHandler(this.menuUp_Click);
            // 
            // menuDown
            // 
            this.menuDown.Index = 1;
            this.menuDown.Text = "Move Down";
            this.menuDown.Click += new System.EventHandler(this.menuDown_Click);
            // 
            // menuRemove
            // 
            this.menuRemove.Index = 2;
            this.menuRemove.Text = "Remove";
            this.menuRemove.Click += new System.EventHandler(this.menuRemove_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.Index = 3;
            this.menuEdit.Text = "Edit";
            this.menuEdit.Click += new System.EventHandler(this.menuEdit_Click);
            // 
            // txtToday
            // 
            this.txtToday.BackColor = System.Drawing.Color.Snow;
            this.txtToday.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtToday.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtToday.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtToday.ForeColor = System.Drawing.Color.Gray;
            this.txtToday.Location = new System.Drawing.Point(0, 23);
            this.txtToday.Name = "txtToday";
            this.txtToday.Size = new System.Drawing.Size(176, 14);
            this.txtToday.TabIndex = 1;
            this.txtToday.Text = "  Add new item";
            this.txtToday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtToday_KeyDown);
            this.txtToday.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtToday_MouseDown);
            // 
            // lblToday
            // 
            this.lblToday.BackColor = System.Drawing.SystemColors.Control;
            this.lblToday.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblToday.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblToday.Location = new System.Drawing.Point(0, 0);
            this.lblToday.Name = "lblToday";
            this.lblToday.Size = new System.Drawing.Size(176, 23);
            this.lblToday.TabIndex = 0;
            this.lblToday.Text = "Today I ...";
            this.lblToday.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSpaceToday
            // 
            this.lblSpaceToday.BackColor = System.Drawing.Color.White;
            this.lblSpaceToday.Location = new System.Drawing.Point(0, 24);
            this.lblSpaceToday.Name = "lblSpaceToday";
            this.lblSpaceToday.Size = new System.Drawing.Size(200, 64);
            this.lblSpaceToday.TabIndex = 3;
            // 
            // splitter6
            // 
            this.splitter6.BackColor = System.Drawing.Color.Gray;
            this.splitter6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter6.Location = new System.Drawing.Point(0, 222);
            this.splitter6.Name = "splitter6";
            this.splitter6.Size = new System.Drawing.Size(176, 3);
            this.splitter6.TabIndex = 3;
            this.splitter6.TabStop = false;
            // 
            // ToDoPanel
            // 
            this.ToDoPanel.Controls.Add(this.lstToDo);
            this.ToDoPanel.Controls.Add(this.txtToDo);
            this.ToDoPanel.Controls.Add(this.lblToDo);
            this.ToDoPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ToDoPanel.Location = new System.Drawing.Point(0, 225);
            this.ToDoPanel.Name = "ToDoPanel";
            this.ToDoPanel.Size = new System.Drawing.Size(176, 104);
            this.ToDoPanel.TabIndex = 3;
            // 
            // lstToDo
            // 
            this.lstToDo.BackColor = System.Drawing.Color.White;
            this.lstToDo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstToDo.ContextMenu = this.contextToDo;
            this.lstToDo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstToDo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lstToDo.Location = new System.Drawing.Point(0, 37);
            this.lstToDo.Name = "lstToDo";
            this.lstToDo.Size = new System.Drawing.Size(176, 65);
            this.lstToDo.TabIndex = 2;
            this.lstToDo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstToDo_MouseDown);
            // 
            // contextToDo
            // 
            this.contextToDo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuMoveTask,
            this.menuUpToDo,
            this.menuDownToDo,
            this.menuRemoveToDo,
            this.menuEditToDo});
            // 
            // menuMoveTask
            // 
            this.menuMoveTask.Index = 0;
            this.menuMoveTask.Text = "Move item to \"Today I ... \" list (task complete)";
            this.menuMoveTask.Click += new System.EventHandler(this.menuMoveTask_Click);
            // 
            // menuUpToDo
            // 
            this.menuUpToDo.Index = 1;
            this.menuUpToDo.Text = "Move Up";
            this.menuUpToDo.Click += new System.EventHandler(this.menuUpToDo_Click);
            // 
            // menuDownToDo
            // 
            this.menuDownToDo.Index = 2;
            this.menuDownToDo.Text = "Move Down";
            this.menuDownToDo.Click += new System.EventHandler(this.menuDownToDo_Click);
            // 
            // menuRemoveToDo
            // 
            this.menuRemoveToDo.Index = 3;
            this.menuRemoveToDo.Text = "Remove";
            this.menuRemoveToDo.Click += new System.EventHandler(this.menuRemoveToDo_Click);
            // 
            // menuEditToDo
            // 
            this.menuEditToDo.Index = 4;
            this.menuEditToDo.Text = "Edit";
            this.menuEditToDo.Click += new System.EventHandler(this.menuEditToDo_Click);
            // 
            // txtToDo
            // 
            this.txtToDo.BackColor = System.Drawing.Color.Snow;
            this.txtToDo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtToDo.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtToDo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtToDo.ForeColor = System.Drawing.Color.Gray;
            this.txtToDo.Location = new System.Drawing.Point(0, 23);
            this.txtToDo.Name = "txtToDo";
            this.txtToDo.Size = new System.Drawing.Size(176, 14);
            this.txtToDo.TabIndex = 1;
            this.txtToDo.Text = "  Add new item";
            this.txtToDo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtToDo_KeyDown);
            this.txtToDo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtToDo_MouseDown);
            // 
            // lblToDo
            // 
            this.lblToDo.BackColor = System.Drawing.SystemColors.Control;
            this.lblToDo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblToDo.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblToDo.Location = new System.Drawing.Point(0, 0);
            this.lblToDo.Name = "lblToDo";
            this.lblToDo.Size = new System.Drawing.Size(176, 23);
            this.lblToDo.TabIndex = 0;
            this.lblToDo.Text = "To Do List";
            this.lblToDo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitter5
            // 
            this.splitter5.BackColor = System.Drawing.Color.Gray;
            this.splitter5.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter5.Location = new System.Drawing.Point(0, 120);
            this.splitter5.Name = "splitter5";
            this.splitter5.Size = new System.Drawing.Size(176, 3);
            this.splitter5.TabIndex = 1;
            this.splitter5.TabStop = false;
            // 
            // PhotoPanel
            // 
            this.PhotoPanel.AllowDrop = true;
            this.PhotoPanel.BackColor = System.Drawing.Color.White;
            this.PhotoPanel.Controls.Add(this.lblPhotoBorder);
            this.PhotoPanel.Controls.Add(this.PhotoBox);
            this.PhotoPanel.Controls.Add(this.lblPhoto);
            this.PhotoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PhotoPanel.Location = new System.Drawing.Point(0, 0);
            this.PhotoPanel.Name = "PhotoPanel";
            this.PhotoPanel.Size = new System.Drawing.Size(176, 120);
            this.PhotoPanel.TabIndex = 1;
            this.PhotoPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.PhotoDragEnter);
            this.PhotoPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.PhotoDragDrop);
            // 
            // lblPhotoBorder
            // 
            this.lblPhotoBorder.BackColor = System.Drawing.Color.Snow;
            this.lblPhotoBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPhotoBorder.Location = new System.Drawing.Point(0, 112);
            this.lblPhotoBorder.Name = "lblPhotoBorder";
            this.lblPhotoBorder.Size = new System.Drawing.Size(176, 8);
            this.lblPhotoBorder.TabIndex = 0;
            // 
            // PhotoBox
            // 
            this.PhotoBox.BackColor = System.Drawing.Color.White;
            this.PhotoBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PhotoBox.Location = new System.Drawing.Point(0, 23);
            this.PhotoBox.Name = "PhotoBox";
            this.PhotoBox.Size = new System.Drawing.Size(176, 97);
            this.PhotoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PhotoBox.TabIndex = 5;
            this.PhotoBox.TabStop = false;
            this.PhotoBox.SizeChanged += new System.EventHandler(this.PhotoBox_SizeChanged);
            // 
            // lblPhoto
            // 
            this.lblPhoto.BackColor = System.Drawing.SystemColors.Control;
            this.lblPhoto.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPhoto.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblPhoto.Location = new System.Drawing.Point(0, 0);
            this.lblPhoto.Name = "lblPhoto";
            this.lblPhoto.Size = new System.Drawing.Size(176, 23);
            this.lblPhoto.TabIndex = 1;
            this.lblPhoto.Text = "Today\'s Photo";
            this.lblPhoto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.Color.Gray;
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter4.Location = new System.Drawing.Point(0, 432);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(176, 3);
            this.splitter4.TabIndex = 1;
            this.splitter4.TabStop = false;
            // 
            // BlogPanel
            // 
            this.BlogPanel.BackColor = System.Drawing.Color.Snow;
            this.BlogPanel.Controls.Add(this.btnLaunch);
            this.BlogPanel.Controls.Add(this.btnEntry);
            this.BlogPanel.Controls.Add(this.lblBlogSpacer2);
            this.BlogPanel.Controls.Add(this.lblBlogSpacer1);
            this.BlogPanel.Controls.Add(this.lblBlog);
            this.BlogPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BlogPanel.Location = new System.Drawing.Point(0, 435);
            this.BlogPanel.Name = "BlogPanel";
            this.BlogPanel.Size = new System.Drawing.Size(176, 80);
            this.BlogPanel.TabIndex = 4;
            // 
            // btnLaunch
            // 
            this.btnLaunch.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.btnLaunch.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnLaunch.Location = new System.Drawing.Point(96, 32);
            this.btnLaunch.Name = "btnLaunch";
            this.btnLaunch.Size = new System.Drawing.Size(72, 40);
            this.btnLaunch.TabIndex = 4;
            this.btnLaunch.Text = "Launch Blog Page";
            this.btnLaunch.Click += new System.EventHandler(this.btnLaunch_Click);
            // 
            // btnEntry
            // 
            this.btnEntry.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            this.btnEntry.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnEntry.Location = new System.Drawing.Point(8, 32);
            this.btnEntry.Name = "btnEntry";
            this.btnEntry.Size = new System.Drawing.Size(72, 40);
            this.btnEntry.TabIndex = 2;
            this.btnEntry.Text = "Create  Blog Entry";
            this.btnEntry.Click += new System.EventHandler(this.btnEntry_Click);
            // 
            // lblBlogSpacer2
            // 
            this.lblBlogSpacer2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblBlogSpacer2.Location = new System.Drawing.Point(0, 72);
            this.lblBlogSpacer2.Name = "lblBlogSpacer2";
            this.lblBlogSpacer2.Size = new System.Drawing.Size(176, 8);
            this.lblBlogSpacer2.TabIndex = 3;
            // 
            // lblBlogSpacer1
            // 
            this.lblBlogSpacer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBlogSpacer1.Location = new System.Drawing.Point(0, 23);
            this.lblBlogSpacer1.Name = "lblBlogSpacer1";
            this.lblBlogSpacer1.Size = new System.Drawing.Size(176, 8);
            this.lblBlogSpacer1.TabIndex = 1;
            // 
            // lblBlog
            // 
            this.lblBlog.BackColor = System.Drawing.SystemColors.Control;
            this.lblBlog.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBlog.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblBlog.Location = new System.Drawing.Point(0, 0);
            this.lblBlog.Name = "lblBlog";
            this.lblBlog.Size = new System.Drawing.Size(176, 23);
            this.lblBlog.TabIndex = 0;
            this.lblBlog.Text = "Blog Bits";
            this.lblBlog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.Color.Gray;
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 100);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(176, 3);
            this.splitter3.TabIndex = 0;
            this.splitter3.TabStop = false;
            // 
            // LinkPanel
            // 
            this.LinkPanel.AllowDrop = true;
            this.LinkPanel.BackColor = System.Drawing.Color.Snow;
            this.LinkPanel.Controls.Add(this.lstLink);
            this.LinkPanel.Controls.Add(this.lblLinks);
            this.LinkPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.LinkPanel.Location = new System.Drawing.Point(0, 0);
            this.LinkPanel.Name = "LinkPanel";
            this.LinkPanel.Size = new System.Drawing.Size(176, 100);
            this.LinkPanel.TabIndex = 2;
            this.LinkPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.LinkDragEnter);
            this.LinkPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.LinkDragDrop);
            // 
            // lstLink
            // 
            this.lstLink.AllowDrop = true;
            this.lstLink.BackColor = System.Drawing.Color.White;
            this.lstLink.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLink.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lstLink.Location = new System.Drawing.Point(0, 23);
            this.lstLink.Name = "lstLink";
            this.lstLink.Size = new System.Drawing.Size(176, 65);
            this.lstLink.TabIndex = 1;
            this.lstLink.DragDrop += new System.Windows.Forms.DragEventHandler(this.LinkDragDrop);
            this.lstLink.DragEnter += new System.Windows.Forms.DragEventHandler(this.LinkDragEnter);
            this.lstLink.SelectedIndexChanged += new System.EventHandler(this.lstLink_SelectedIndexChanged);
            // 
            // lblLinks
            // 
            this.lblLinks.AllowDrop = true;
            this.lblLinks.BackColor = System.Drawing.SystemColors.Control;
            this.lblLinks.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLinks.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblLinks.Location = new System.Drawing.Point(0, 0);
            this.lblLinks.Name = "lblLinks";
            this.lblLinks.Size = new System.Drawing.Size(176, 23);
            this.lblLinks.TabIndex = 0;
            this.lblLinks.Text = "Cool Links";
            this.lblLinks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mainBarMenu
            // 
            this.mainBarMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuOptions});
            // 
            // menuOptions
            // 
            this.menuOptions.Index = 0;
            this.menuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuClearBar,
            this.menuProfile,
            this.menuAbout,
            this.menuExit});
            this.menuOptions.Text = "Options";
            // 
            // menuClearBar
            // 
            this.menuClearBar.Index = 0;
            this.menuClearBar.Text = "Clear Bar";
            this.menuClearBar.Click += new System.EventHandler(this.menuClearBar_Click);
            // 
            // menuProfile
            // 
            this.menuProfile.Index = 1;
            this.menuProfile.Text = "Properties";
            this.menuProfile.Click += new System.EventHandler(this.menuProfile_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Index = 2;
            this.menuAbout.Text = "About Transient Life";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // menuExit
            // 
            this.menuExit.Index = 3;
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // timerSwitch
            // 
            this.timerSwitch.Tick += new System.EventHandler(this.timerSwitch_Tick);
            // 
            // BarContainer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Snow;
            this.ClientSize = new System.Drawing.Size(176, 833);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.HistoryPanel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.MessagePanel);
            this.Menu = this.mainBarMenu;
            this.Name = "BarContainer";
            this.Text = "Transient Life";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BarContainer_Closing);
            this.Load += new System.EventHandler(this.BarContainer_Load);
            this.MessagePanel.ResumeLayout(false);
            this.HistoryPanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.TodayPanel.ResumeLayout(false);
            this.ToDoPanel.ResumeLayout(false);
            this.PhotoPanel.ResumeLayout(false);
            this.BlogPanel.ResumeLayout(false);
            this.LinkPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

   
        #region Bar Initialization
        /// <summary>
        /// Windows Forms, drag and drop, and the clipboard need a single-threaded apartment on the
        /// UI thread.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // Runs the message loop until the bar closes. All other work happens in event
            // handlers.
            Application.Run(new BarContainer());
        }

        /// <summary>
        /// Called from the constructor, and again by CurrentInfoDir if the folder has gone missing.
        /// A folder that already exists is left as it is.
        /// </summary>
        private void CreateMainDirectory()
        {
            // The path is the Transients folder in the user's documents folder (My Documents on
            // Windows, the home folder elsewhere). All other files and folders hang off it, and it
            // keeps its trailing slash.
            fileDirNameMain = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/Transients/";
            if (!Directory.Exists(fileDirNameMain))
                Directory.CreateDirectory(fileDirNameMain);
            else
                System.Diagnostics.Debug.WriteLine("Direc supposedly exists");
        }

        /// <summary>
        /// True when today's dated folder exists (the main folder plus the year-month-day name).
        /// The Load methods restore CurrentInfo into the bar only when this is false.
        /// </summary>
        public bool doesCurrDateDirExist()
        {  
            string currDate = GetDateString(DateTime.Today);
            string subDir = fileDirNameMain + currDate + "/";
            if (Directory.Exists(subDir))
                return true;
            return false;
        }

        /// <summary>
        /// Checks for the CurrentInfo folder without creating it, unlike CurrentInfoDir.
        /// </summary>
        public bool doesCurrInfoDirExist()
        {  
            string subDir = fileDirNameMain + "CurrentInfo";           
            if (Directory.Exists(subDir))
                return true;
            return false;
        }

        /// <summary>
        /// Returns today's dated folder with a trailing slash and creates it on the first call of
        /// the day. Only that creation records MinimumDate and bolds today in the calendar and in
        /// date.data, so later calls on the same day change nothing.
        /// </summary>
        public string CurrentDateFileDir()
        {
            string currDate = GetDateString(DateTime.Today);
            string subDir = fileDirNameMain + currDate + "/";
            if (!Directory.Exists(subDir)) 
                {//create a history date for current date
                    Directory.CreateDirectory(subDir);
                    // MinimumDate is set once, from the first dated folder ever made, and
                    // LoadCalendar uses it as the earliest date that can be picked.
                    Object minimumDate = rKey.GetValue("MinimumDate");
                    if (minimumDate == null)
                        rKey.SetValue("MinimumDate", DateTime.Today.Ticks);
                    AddDateToCalendar(DateTime.Today.Ticks);
                }
            return subDir;
        }

        /// <summary>
        /// Returns the CurrentInfo path without a trailing slash, so callers add "/" before file
        /// names. It recreates the main folder and CurrentInfo if either is missing, so any writer
        /// can call it without its own checks.
        /// </summary>
        public string CurrentInfoDir()
        {
            if (!Directory.Exists (fileDirNameMain)) 
            {
                CreateMainDirectory();

            }
            string infoDir = fileDirNameMain + "CurrentInfo";
            if (!Directory.Exists(infoDir))
                Directory.CreateDirectory(infoDir);        
            return infoDir;
        }

        /// <summary>
        /// Builds a date's folder name as year-month-day with no zero padding: day 5 of month 3
        /// gives year-3-5. Dated folders, startDate and the page file names all use this form, so
        /// it must stay the same for old folders to be found.
        /// </summary>
        private string GetDateString(DateTime dateToConvert)
        {
            string stryear = dateToConvert.Year.ToString();
            string strmonth = dateToConvert.Month.ToString();
            string strday = dateToConvert.Day.ToString();
            return stryear + "-" + strmonth + "-" + strday;
        }
        #endregion
        
        #region Bar Form Event Handlers

        /// <summary>
        /// Restores the bar from disk and registry and arms the midnight timer. If the bar still
        /// holds content from an earlier session, it offers to archive that content.
        /// </summary>
        private void BarContainer_Load(object sender, EventArgs e)
        {
            // Places the bar near the top-left corner of the desktop.
            this.SetDesktopLocation(5, 5);
            String accessStr = (String) rKey.GetValue("accessed");
            // A missing accessed value means a first run. The Intro dialog opens (the same one as
            // the Properties menu item), and any result other than OK asks the application to
            // exit.
            if (accessStr == null) { //if the program registry has never been initialized or altered, 
               if (DialogResult.OK != updateProperties())
                   Application.Exit();
            }
            // Each Load method reads from CurrentInfo, which CurrentInfoDir creates on demand.
            LoadTodayListItems();
            LoadTodaysElements();
            LoadTodaysLinks();
            LoadLastPhoto();
            LoadCalendar();
            LoadToDoListItems();
            CheckForBlogPassChange();
            // Arms the timer for the coming midnight.
            setTimer();

            // barClear needs a value before the cast and Equals below, and before any Store method
            // reads it the same way.
            if (rKey.GetValue("barClear") == null)
                rKey.SetValue("barClear", "true");
            // false means something was recorded since the last clear. startDate then names the
            // folder the content would be archived into.
            if (((string)rKey.GetValue("barClear")).Equals ("false")) 
            {
                string startDate = (string) rKey.GetValue("startDate");
                this.archiveForm = new Archive("Archive the bar content to the folder of \"" + startDate + "\"?");
                archiveForm.ShowDialog();
                // OK archives and empties the bar; Cancel leaves it as it was.
                if (archiveForm.DialogResult == DialogResult.OK) 
                {
                    clearBar ();
                    archiveForm.Dispose();
                } 
                else if (archiveForm.DialogResult == DialogResult.Cancel)
                    archiveForm.Dispose();
            }
        }

        /// <summary>
        /// Shows the Intro dialog modally for the main folder and returns how it was closed.
        /// </summary>
        private System.Windows.Forms.DialogResult updateProperties()
        {
              introForm = new Intro(this.fileDirNameMain);
             return introForm.ShowDialog();
        }
        #endregion

        #region Mood, Location, Activity, Personal Comment Event Handlers

        /// <summary>
        /// Sends a changed value to the messenger only when haveMSN is "true" and the pushToIM
        /// setting names this field (Mood, Location, Activity or Comment), so at most one field is
        /// ever pushed. It opens the messenger's default options page, then types Tab, the text and
        /// Enter with SendKeys into the window that has focus.
        /// </summary>
        private void pushToIM (string message, string senderName)
        {
                string haveMSN = (string) rKey.GetValue("haveMSN");
                if (haveMSN != null && haveMSN.Equals("true"))
                {
                    String targetIM = (string) rKey.GetValue("pushToIM");
                    // "None" turns pushing off. Any other value must match senderName exactly.
                    if ((targetIM != null  && !targetIM.Equals ("None"))
                        && (targetIM.Equals (senderName)))
                    {
                    MessengerAPI.Messenger messenger = new MessengerAPI.MessengerClass();
                    messenger.OptionsPages(0, MessengerAPI.MOPTIONPAGE.DEF_MOPTIONPAGE);
                        for (int k = 0; k < 100000000; k++) 
                        {
                        }
                    SendKeys.Send ("{TAB}");
                        for (int l = 0; l < 100000000; l++) 
                        {
                        }
                    SendKeys.Send (message);
                        for (int m = 0; m < 100000000; m++) 
                        {
                        }
                    SendKeys.Send ("{ENTER}");
                    };
                 };
        }

		#region Mood Event Handlers
		/// <summary>
		/// Selecting all the text lets typing replace either the grey placeholder or the previous
		/// value. Black marks it as real input.
		/// </summary>
		private void txtMood_Enter(object sender, System.EventArgs e)
		{
            System.Diagnostics.Debug.WriteLine ("txtMood has focus");
            System.Diagnostics.Debug.WriteLine ("active control is " + this.ActiveControl.ToString());
             this.txtMood.SelectAll();
             this.txtMood.ForeColor = Color.Black;
		}

        /// <summary>
        /// Without this, a click would put the caret where the mouse is and undo the selection made
        /// on Enter.
        /// </summary>
        private void txtMood_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.txtMood.SelectAll();
        }

		/// <summary>
		/// Return moves ActiveControl away from the box. That raises the box's Leave handler, which
		/// is where the value is stored.
		/// </summary>
		private void txtMood_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if(e.KeyCode == Keys.Return)
				{
					System.Diagnostics.Debug.WriteLine(e.KeyValue.ToString());
					this.ActiveControl = this.lblLocation;
                    System.Diagnostics.Debug.WriteLine (this.ActiveControl.ToString());
				}
			}

		/// <summary>
		/// Leave is the only save point for the mood. An empty box or the placeholder is not
		/// stored: the grey placeholder comes back, and lastMood is blanked so that
		/// LoadTodaysElements shows the placeholder at the next start. The other three fields do
		/// not blank their registry value here.
		/// </summary>
		private void txtMood_Leave(object sender, System.EventArgs e)
		{
			if((this.txtMood.Text != "") && (!this.txtMood.Text.Equals ("click to enter mood")))
			{
				StoreMood(this.txtMood.Text);
				System.Diagnostics.Debug.WriteLine(this.txtMood.Text);
			}
            else
            {
                this.txtMood.ForeColor = Color.Gray;
                this.txtMood.Text = "click to enter mood";
                this.rKey.SetValue ("lastMood", "");
            }
		}

		/// <summary>
		/// Appends the mood with the current time to TodaysMood.txt in CurrentInfo and remembers it
		/// as lastMood. A value equal to lastMood is skipped, so leaving the box unchanged adds no
		/// duplicate line. On a first run lastMood is null, so any mood is written.
		/// </summary>
		private void StoreMood(string mood)
		{
            // The first entry after a clear marks the bar as holding content and records today as
            // startDate, the folder name clearBar later archives into. Every Store method and
            // every list entry repeats this check.
            if (((string)rKey.GetValue("barClear")).Equals ("true")) 
            {
                rKey.SetValue("startDate",GetDateString (DateTime.Today));
                rKey.SetValue("barClear","false");
            }
			string lastMood = (string) rKey.GetValue ("lastMood");
			if (!mood.Equals (lastMood))
			{
				string time = DateTime.Now.ToShortTimeString();
                System.Diagnostics.Debug.WriteLine(time);
				// Example: the mood tired entered at 9:05 on an en-US system gives tired, two
				// tabs, then (9:05 AM). The time format follows the current culture.
				string line = mood + "\t\t (" + time + ")";
				System.Diagnostics.Debug.WriteLine(line);

            	string folder = CurrentInfoDir();
				string correctFile = folder + "/TodaysMood.txt";
				// Append mode creates the file when it is missing, so the first mood after a clear
				// starts a new log.
				StreamWriter sw = new StreamWriter(correctFile, true);
				sw.WriteLine(line);
                sw.Close();
				// lastMood changes only after the line has been written, so a failed write leaves
				// the old value for the next comparison.
				rKey.SetValue("lastMood", mood);
                pushToIM (mood,"Mood");
			}
		}


		#endregion //mood event handlers

		#region Location Event Handlers
		/// <summary>
		/// Same as txtMood_Enter, for the location box.
		/// </summary>
		private void txtLocation_Enter(object sender, System.EventArgs e)
		{
            System.Diagnostics.Debug.WriteLine("txtLocation has focus");
            System.Diagnostics.Debug.WriteLine ("active control is " + this.ActiveControl.ToString());
            this.txtLocation.SelectAll();
            this.txtLocation.ForeColor = Color.Black;
		}

        /// <summary>
        /// Keeps the whole location selected after a click, as for the mood.
        /// </summary>
        private void txtLocation_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.txtLocation.SelectAll();           
        }

		/// <summary>
		/// Return moves on to the activity row. The focus change triggers txtLocation_Leave, which
		/// stores the value.
		/// </summary>
		private void txtLocation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if(e.KeyCode == Keys.Return)
				{
					System.Diagnostics.Debug.WriteLine(e.KeyValue.ToString());
					this.ActiveControl = this.lblActivity;
                    System.Diagnostics.Debug.WriteLine (this.ActiveControl.ToString());
				}
			}

		/// <summary>
		/// Same rule as for the mood, except that lastLocation is left as it was when the box is
		/// emptied. The next start may therefore refill the box with it.
		/// </summary>
		private void txtLocation_Leave(object sender, System.EventArgs e)
		{
			if((this.txtLocation.Text != "") && (!this.txtLocation.Text.Equals ("click to enter location")))
			{
				StoreLocation(this.txtLocation.Text);
				System.Diagnostics.Debug.WriteLine(this.txtLocation.Text);
			}
            else
            {
                this.txtLocation.ForeColor = Color.Gray;
                this.txtLocation.Text = "click to enter location";
            }
		}

		/// <summary>
		/// Same path as StoreMood, using TodaysLocation.txt and lastLocation. A repeated location
		/// is not logged again.
		/// </summary>
		private void StoreLocation(string location)
		{
            if (((string)rKey.GetValue("barClear")).Equals ("true")) 
            {
                rKey.SetValue("startDate",GetDateString (DateTime.Today));
                rKey.SetValue("barClear","false");
            }

			string lastLocation = (string) rKey.GetValue ("lastLocation");
			if (!location.Equals (lastLocation))
			{
				string time = DateTime.Now.ToShortTimeString();
				System.Diagnostics.Debug.WriteLine(time);
				string line = location + "\t\t (" + time + ")";
				System.Diagnostics.Debug.WriteLine(line);

				string folder = CurrentInfoDir();
				string correctFile = folder + "/TodaysLocation.txt";
				StreamWriter sw = new StreamWriter(correctFile, true);
				sw.WriteLine(line);
				sw.Close();

				rKey.SetValue("lastLocation", location);
                pushToIM (location,"Location");
			}
		}
		#endregion //location event handlers

		#region Activity Event Handler
		/// <summary>
		/// Same as txtMood_Enter, for the activity box.
		/// </summary>
		private void txtActivity_Enter(object sender, System.EventArgs e)
		{
			System.Diagnostics.Debug.WriteLine("txtActivity has focus");
            System.Diagnostics.Debug.WriteLine ("active control is " + this.ActiveControl.ToString());
            this.txtActivity.SelectAll();
            this.txtActivity.ForeColor = Color.Black;
		}

        /// <summary>
        /// Keeps the whole activity selected after a click.
        /// </summary>
        private void txtActivity_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.txtActivity.SelectAll();            

        }

		/// <summary>
		/// Return moves on to the comment row, and the focus change stores the activity through
		/// txtActivity_Leave.
		/// </summary>
		private void txtActivity_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if(e.KeyCode == Keys.Return)
				{
					System.Diagnostics.Debug.WriteLine(e.KeyValue.ToString());
					this.ActiveControl = this.lblComment;
                    System.Diagnostics.Debug.WriteLine (this.ActiveControl.ToString());
				} 
			}

		/// <summary>
		/// Same rule as for the location: an empty box or the placeholder is not stored, and
		/// lastActivity is left as it was.
		/// </summary>
		private void txtActivity_Leave(object sender, System.EventArgs e)
		{
            if ((this.txtActivity.Text != "") && (!this.txtActivity.Text.Equals("click to enter activity")))
			{
				StoreActivity(this.txtActivity.Text);
				System.Diagnostics.Debug.WriteLine(this.txtActivity.Text);
			}
            else
            {
                this.txtActivity.ForeColor = Color.Gray;
                this.txtActivity.Text = "click to enter activity";
            }
		}

		/// <summary>
		/// Same path as StoreMood, using TodaysActivity.txt and lastActivity.
		/// </summary>
		private void StoreActivity(string activity)
		{
            if (((string)rKey.GetValue("barClear")).Equals ("true")) 
            {
                rKey.SetValue("startDate", GetDateString(DateTime.Today));
                rKey.SetValue("barClear", "false");
            }
			string lastActivity = (string) rKey.GetValue ("lastActivity");
			if (!activity.Equals (lastActivity))
			{
				string time = DateTime.Now.ToShortTimeString();
				System.Diagnostics.Debug.WriteLine(time);
				string line = activity + "\t\t (" + time + ")";
				System.Diagnostics.Debug.WriteLine(line);

				string folder = CurrentInfoDir();
				string correctFile = folder + "/TodaysActivity.txt";
				StreamWriter sw = new StreamWriter(correctFile, true);
				sw.WriteLine(line);
				sw.Close();
				rKey.SetValue("lastActivity", activity);
                pushToIM (activity,"Activity");
			}
		}
		#endregion //activity event handler

		#region Personal Comment Event Handler
       
        
        /// <summary>
        /// Same as txtMood_Enter, for the comment box.
        /// </summary>
        private void rtxtComment_Enter(object sender, System.EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("rtxtComment has focus");
            System.Diagnostics.Debug.WriteLine ("active control is " + this.ActiveControl.ToString());
            this.rtxtComment.SelectAll();
             this.rtxtComment.ForeColor = Color.Black;
        }

        /// <summary>
        /// Keeps the whole comment selected after a click.
        /// </summary>
        private void rtxtComment_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.rtxtComment.SelectAll();
        }

        /// <summary>
        /// Return moves ActiveControl to the links label, which ends the row of status fields and
        /// stores the comment through rtxtComment_Leave.
        /// </summary>
        private void rtxtComment_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                System.Diagnostics.Debug.WriteLine(e.KeyValue.ToString());
                this.ActiveControl = this.lblLinks;
                System.Diagnostics.Debug.WriteLine (this.ActiveControl.ToString());
            }
        }

        /// <summary>
        /// A RichTextBox value can contain line breaks, and they are written as they are. Each line
        /// then becomes its own line in TodaysComment.txt and its own entry on the page, and only
        /// the last line carries the time.
        /// </summary>
        private void rtxtComment_Leave(object sender, System.EventArgs e)
        {
            if ((this.rtxtComment.Text != "") && (!this.rtxtComment.Text.Equals("click to enter personal comment")))
            {
                StoreComment(this.rtxtComment.Text);
                System.Diagnostics.Debug.WriteLine(this.rtxtComment.Text);
            }
            else
            {
                this.rtxtComment.ForeColor = Color.Gray;
                this.rtxtComment.Text = "click to enter personal comment";
            }
        }
         
        /// <summary>
        /// Same path as StoreMood, using TodaysComment.txt and lastComment.
        /// </summary>
        private void StoreComment(string comment)
        {
            if (((string)rKey.GetValue("barClear")).Equals ("true")) 
            {
                rKey.SetValue("startDate", GetDateString(DateTime.Today));
                rKey.SetValue("barClear", "false");
            }
            string lastComment = (string)rKey.GetValue("lastComment");
            if (!comment.Equals(lastComment))
            {
                string time = DateTime.Now.ToShortTimeString();
                System.Diagnostics.Debug.WriteLine(time);
                string line = comment + "\t\t (" + time + ")";
                System.Diagnostics.Debug.WriteLine(line);

                string folder = CurrentInfoDir();
                string correctFile = folder + "/TodaysComment.txt";
                StreamWriter sw = new StreamWriter(correctFile, true);
                sw.WriteLine(line);
                sw.Close();
                rKey.SetValue("lastComment", comment);
                pushToIM(comment, "Comment");
            }
        
        }
        #endregion //private comment event handler

        #endregion //mood, location, activity and personal comment event handlers

        #region Link Event Handlers
        private void LinkDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
           if ((e.Data.GetDataPresent(DataFormats.UnicodeText)) && ((e.AllowedEffect & DragDropEffects.Copy) != 0) 
               && (e.Data.GetData(DataFormats.UnicodeText).ToString().StartsWith("http://")))
                e.Effect = DragDropEffects.Copy;
           else
                  e.Effect = DragDropEffects.None;
        }
        
        /// <summary>
        /// Splits the dropped text at the first line break into URL and title. Example: U, a line
        /// break, then T gives URL U and title T. With no break, or nothing after it, the URL also
        /// serves as the title. The link goes to the top of the list and is saved.
        /// </summary>
        private void LinkDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {

            string wholeURL = (string) e.Data.GetData(DataFormats.UnicodeText);
            int index = wholeURL.IndexOf("\n");
            string URL, title;
            if (index == -1)
            {
                URL = wholeURL;
                title = wholeURL;
            }
            else
            {
                URL = wholeURL.Substring(0, index);
                title = wholeURL.Substring(index + 1);
                if (title.Equals ("")) title = URL;
            }
            // WebLabel pairs the shown title with the address that lstLink_SelectedIndexChanged
            // opens.
            WebLabel newLink = new WebLabel();
			newLink.Text = title;
			newLink.Url = URL;
			lstLink.Items.Insert(0, newLink);
			SaveLink(title, URL);
        }

        /// <summary>
        /// Selecting a link opens its address with the shell's open verb, so the default handler
        /// for the address deals with it. Clicking the row that is already selected raises no
        /// event, so that link is not opened again.
        /// </summary>
        private void lstLink_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ListBox allLinks = (ListBox) sender;
            // Clear Bar empties the list, which leaves no row selected.
            if (allLinks.SelectedIndex == -1)
                return;
            WebLabel currLink = (WebLabel) allLinks.Items[allLinks.SelectedIndex];
            try 
            {                            
                ProcessStartInfo startInfo = new ProcessStartInfo (currLink.Url);
                startInfo.UseShellExecute = true;
                startInfo.Verb = "open";
                startInfo.WindowStyle = ProcessWindowStyle.Normal;
                Process.Start (startInfo);                            
            }
            catch (Exception exc)
            {
                // Any failure to start is shown in a message box, and the bar carries on.
                string message = "There was a problem loading the web page:\n" + exc.Message;
                MessageBox.Show (message, "Error loading web page", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Appends the link as two lines, title then URL. LoadTodaysLinks and GenerateHTML read the
        /// file in pairs in that order, so each entry must stay exactly two lines.
        /// </summary>
        private void SaveLink(string title, string URL)
        {
            if (((string)rKey.GetValue("barClear")).Equals ("true")) 
            {
                rKey.SetValue("startDate",GetDateString (DateTime.Today));
                rKey.SetValue("barClear","false");
            }

            string folder = CurrentInfoDir();
			string fileName = folder + "/TodaysLinks.txt";
			StreamWriter sw = new StreamWriter(fileName, true);
			sw.WriteLine(title);
			sw.WriteLine(URL);
			sw.Close();
        }
        #endregion

        #region Photo Event Handler
        /// <summary>
        /// Splitter drags and form resizes change the box, and the shown image is refitted from the
        /// full-size p. Before any photo is shown the image is null, and nothing happens.
        /// </summary>
        private void PhotoBox_SizeChanged(object sender, EventArgs e)
        {
            if (PhotoBox.Image != null)
                this.UpdatePhoto (p);
        }

		/// <summary>
		/// Scales a copy of the photo to the box and swaps it in. The copy keeps p at full size for
		/// later refits. The old Image is disposed only after the new one is in place, because the
		/// box draws it until then.
		/// </summary>
		private void UpdatePhoto(Photo p)
		{
			Photo copyOfP = (Photo) p.Copy(0, 0, 0, 0, PhotoCopyStyle.pcsSimple);
			ScalePhoto(new Size(this.PhotoBox.Width, this.PhotoBox.Height), copyOfP);
			Image shownImage = this.PhotoBox.Image;
			this.PhotoBox.Image = Image.FromHbitmap((IntPtr) copyOfP.Hbitmap);
			if (shownImage != null)
				shownImage.Dispose();
		}

		/// <summary>
		/// Resizes the photo to the largest size that fits the box with its proportions kept; it
		/// can enlarge as well as shrink. Example: an 800 by 600 photo in a 176 by 97 box has ratio
		/// 0.75 and a width-led height of 132, which is too tall, so it becomes 129 by 97. A box of
		/// 10 pixels or less in either direction leaves the photo unchanged.
		/// </summary>
		private void ScalePhoto(Size size, IPhoto p)
		{
			if ((size.Width > 10) && (size.Height > 10))
			{
				float ratio = (float) p.Height / (float) p.Width;
				int potentialHeight = (int) (size.Width * ratio);
				// Fits by width when the resulting height still fits inside the box, otherwise
				// fits by height.
				if (potentialHeight < size.Height)
					p.Resize(size.Width, potentialHeight, true);
				else
					p.Resize((int) (size.Height * (1 / ratio)), size.Height, true);
			}
		}


		/// <summary>
		/// Accepts only file drops that allow copying. The file type is checked only when
		/// PhotoDragDrop tries to load the file.
		/// </summary>
		private void PhotoDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if ((e.Data.GetDataPresent(DataFormats.FileDrop)) && ((e.AllowedEffect & DragDropEffects.Copy) != 0))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}


		/// <summary>
		/// Loads only the first dropped file into p, caps its size, shows it and saves a copy into
		/// CurrentInfo. Any failure while loading or saving is written to the console, and the drop
		/// has no further effect.
		/// </summary>
		private void PhotoDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			String [] strArray = (String []) e.Data.GetData(DataFormats.FileDrop);
            	try 
				{                            
					p.Load(strArray[0]);
                    // Wide photos are capped at 1024 pixels across, all others at 1280 high.
                    // Example: 2048 by 1536 becomes 1024 by 768, and 1000 by 2000 becomes 640 by
                    // 1280. A wide photo no more than 1024 across is left as it is.
                    if ((p.Width > p.Height) && (p.Width > 1024))
                    {
                        double newHeight = (1024.0 / p.Width) * p.Height;
                        p.Resize(1024, (int) newHeight, true);
                    }     
                    else if (p.Height > 1280)
                    {
                        /*
                         * Note: 1280 * 1024 is generally the screen resolution.  For a web page, I don't want a photo
                         * that is bigger because they would have to do a lot of shifting left and right or up and down.
                         */
                        double newWidth = (1280.0 / p.Height) * p.Width;
                        p.Resize((int) newWidth, 1280, true);   
                    }
					// The bar shows a fitted copy, and p stays at the capped size for storing.
					UpdatePhoto(p);
					System.Diagnostics.Debug.WriteLine(System.IO.Path.GetFileName(strArray[0]));
					StorePhoto(p, System.IO.Path.GetFileName(strArray[0]));
				}
				catch (Exception ex)
				{
					System.Console.WriteLine("Ouch!" + ex.StackTrace.ToString());
				}
		}

		/// <summary>
		/// Saves the photo into CurrentInfo/Photos under its own file name and logs the name in
		/// TodaysPhotos.txt for GenerateHTML. It also stores the full path as lastViewedPhoto, so
		/// LoadLastPhoto can show the photo at the next start. A name dropped twice is logged
		/// twice, and the page then shows it twice.
		/// </summary>
		private void StorePhoto(IPhoto p, string pfilename)
		{
            if (((string)rKey.GetValue("barClear")).Equals ("true")) 
            {
                rKey.SetValue("startDate",GetDateString (DateTime.Today));
                rKey.SetValue("barClear","false");
            }
            string infoDir = CurrentInfoDir();
			string photoDir = infoDir + "/Photos";
			string photoLogFile = photoDir + "/TodaysPhotos.txt";

			// Photos is created on first use.
			if (!Directory.Exists(photoDir))
				Directory.CreateDirectory(photoDir);
			
			string fcompleteName = photoDir + "/" + pfilename;
			System.Diagnostics.Debug.WriteLine(fcompleteName);
			p.Store(fcompleteName, false, 24);
			
			StreamWriter sw = new StreamWriter(photoLogFile, true);
			sw.WriteLine(pfilename);
			sw.Close();

     		rKey.SetValue("lastViewedPhoto", fcompleteName);
           
		}

        /// <summary>
        /// Thumbnails go to Photos\ForHTML in infoDir, the folder the page is built in. The page
        /// links to them by a relative path.
        /// </summary>
        private void StoreHTMLPhoto(IPhoto p, string pfilename, string infoDir)
        {
            // Thumbnails keep the source file name, so a later thumbnail with the same name
            // replaces the earlier one.
            string photoDir = infoDir + "/Photos/ForHTML";

            if (!Directory.Exists(photoDir))
                Directory.CreateDirectory(photoDir);

            string fcompleteName = photoDir + "/" + pfilename;
            System.Diagnostics.Debug.WriteLine(fcompleteName);
            p.Store(fcompleteName, false, 24);

        }
		#endregion

		#region History Event Handlers		
		/// <summary>
		/// Opens the day page for the picked date, built from that date's folder under the main
		/// folder.
		/// </summary>
		private void historyCalendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
            // Picking today first writes the Today and To Do lists out to CurrentInfo. The
            // comparison uses the short date text, so only the date part counts.
            if (e.Start.ToShortDateString() == DateTime.Today.ToShortDateString()) 
            {
                StoreTodayListItems();
                StoreToDoListItems();
            }
            

			string longDate = e.Start.ToLongDateString();
			string dateStr = GetDateString(e.Start);
			string dir = fileDirNameMain + dateStr + "/";

			// A date with no folder has nothing to show.
			if (!Directory.Exists(dir))
			{
				string message = "No entries were made on this date.\n Dates with entries are bolded.";
				string caption = "Sorry";
				MessageBox.Show(this, message, caption, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
                // GenerateHTML builds the page from the files in the selected date's folder.
                string historyPage = this.GenerateHTML (dir, dateStr, longDate);                

                // The viewer gets the page path, the long date and the stored name value.
                calViewForm = new CalendarViewer (historyPage, longDate, (string) rKey.GetValue ("name"));
                calViewForm.Show();
			}
			System.Diagnostics.Debug.WriteLine("Date Selected: Start = " + e.Start.ToShortDateString() + " : End = " + e.End.ToShortDateString());
		}
		#endregion

        #region Today Event Handlers
        /// <summary>
        /// Return adds the typed item to the top of the Today list and puts the placeholder back.
        /// The first item after a clear also marks the bar as holding content.
        /// </summary>
        private void txtToday_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
                 if(e.KeyCode == Keys.Return)
                {   
                    if (((string)rKey.GetValue("barClear")).Equals ("true")) 
                    {
                     rKey.SetValue("startDate", GetDateString(DateTime.Today));
                     rKey.SetValue("barClear","false");
                    }
                     AddToTodayListBox(this.txtToday.Text);
                     this.txtToday.BorderStyle = BorderStyle.None;
                     this.ActiveControl = lblToday;
                     this.txtToday.ForeColor = Color.Gray;
                     this.txtToday.Text = "  Add new item";
                }
        }

        
        /// <summary>
        /// Clicking the placeholder clears it and gives a sunken box with black text for typing.
        /// Clicking real text, such as an item brought back by Edit, only moves the caret to the
        /// end. The back colour is reset to undo the grey that Edit sets.
        /// </summary>
        private void txtToday_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.txtToday.BackColor = Color.Snow;
            if (this.txtToday.Text == "  Add new item")
            {
                this.txtToday.ForeColor = Color.Black;
                this.txtToday.BorderStyle = BorderStyle.Fixed3D;
                this.txtToday.Clear();
            }
            else
                this.txtToday.SelectionStart = this.txtToday.Text.Length;
                
        }
        /// <summary>
        /// Empty text is ignored. Each item gets one leading space, and menuEdit_Click strips
        /// exactly one character to undo it, so " ran" is edited back as "ran".
        /// </summary>
        private void AddToTodayListBox(string todayText)
        {
            if (todayText != "")
            {
                string tText = " " + todayText;
                lstToday.Items.Insert(0, tText);
                this.txtToday.Clear();
            }
        }
        #endregion

        #region To Do Event Handlers
        /// <summary>
        /// Same as txtToday_KeyDown, for the To Do list.
        /// </summary>
        private void txtToDo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (((string)rKey.GetValue("barClear")).Equals("true"))
                {
                    rKey.SetValue("startDate", GetDateString(DateTime.Today));
                    rKey.SetValue("barClear", "false");
                }
                AddToToDoListBox(this.txtToDo.Text);
                this.txtToDo.BorderStyle = BorderStyle.None;
                this.ActiveControl = lblToDo;
                this.txtToDo.ForeColor = Color.Gray;
                this.txtToDo.Text = "  Add new item";
            }
        }

        /// <summary>
        /// Same as txtToday_MouseDown, for the To Do entry box.
        /// </summary>
        private void txtToDo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.txtToDo.BackColor = Color.Snow;
            if (this.txtToDo.Text == "  Add new item")
            {
                this.txtToDo.ForeColor = Color.Black;
                this.txtToDo.BorderStyle = BorderStyle.Fixed3D;
                this.txtToDo.Clear();
            }
            else
                this.txtToDo.SelectionStart = this.txtToDo.Text.Length;

        }

        /// <summary>
        /// Same as AddToTodayListBox: one leading space, which menuEditToDo_Click strips again, and
        /// new items go to the top.
        /// </summary>
        private void AddToToDoListBox(string todoText)
        {
            if (todoText != "")
            {
                string toText = " " + todoText;
                lstToDo.Items.Insert(0, toText);
                this.txtToDo.Clear();
            }
        }

        #endregion

        #region Today Menu Event Handlers
       /// <summary>
       /// Works on the row that the list's MouseDown handler selects before the context menu
       /// opens. With no row selected, this and the other menu items do nothing. The finished
       /// task goes to the top of the Today list.
       /// </summary>
       private void menuMoveTask_Click(object sender, System.EventArgs e)
            {
                int index = lstToDo.SelectedIndex;
                if (index == -1)
                    return;
                string selectedItem = lstToDo.Items[index].ToString();
                lstToday.Items.Insert(0, selectedItem);
                lstToDo.Items.RemoveAt(index);
            }

        /// <summary>
        /// Moves the selected row up one place by removing it and inserting it again; the top row
        /// stays where it is. Example: the row at index 2 ends up at index 1 and the old index 1
        /// row drops to 2.
        /// </summary>
        private void menuUp_Click(object sender, System.EventArgs e)
        {
            int index = lstToday.SelectedIndex;
            if (index == -1)
                return;
            string selectedItem = lstToday.Items[index].ToString();
            System.Diagnostics.Debug.WriteLine(index.ToString());

            if (index > 0)            
            {   
                lstToday.Items.RemoveAt(index);
                lstToday.Items.Insert(index - 1 , selectedItem);
            }
        }
        /// <summary>
        /// Same move as menuUp_Click, on the To Do list.
        /// </summary>
        private void menuUpToDo_Click(object sender, System.EventArgs e)
        {
            int index = lstToDo.SelectedIndex;
            if (index == -1)
                return;
            string selectedItem = lstToDo.Items[index].ToString();
            System.Diagnostics.Debug.WriteLine(index.ToString());

            if (index > 0)
            {
                lstToDo.Items.RemoveAt(index);
                lstToDo.Items.Insert(index - 1, selectedItem);
            }
        }

        /// <summary>
        /// Mirror of menuUp_Click. The last row, at index Count - 1, stays where it is.
        /// </summary>
        private void menuDown_Click(object sender, System.EventArgs e)
        {
            int index = lstToday.SelectedIndex;
            if (index == -1)
                return;
            string selectedItem = lstToday.Items[index].ToString();
            if (index < lstToday.Items.Count - 1)
            {
                lstToday.Items.RemoveAt(index);
                lstToday.Items.Insert(index + 1, selectedItem);
            }
        }
        /// <summary>
        /// Same move as menuDown_Click, on the To Do list.
        /// </summary>
        private void menuDownToDo_Click(object sender, System.EventArgs e)
        {
            int index = lstToDo.SelectedIndex;
            if (index == -1)
                return;
            string selectedItem = lstToDo.Items[index].ToString();
            if (index < lstToDo.Items.Count - 1)
            {
                lstToDo.Items.RemoveAt(index);
                lstToDo.Items.Insert(index + 1, selectedItem);
            }
        }

        /// <summary>
        /// Deletes the selected Today item. Nothing is written to disk until the lists are next
        /// stored.
        /// </summary>
        private void menuRemove_Click(object sender, System.EventArgs e)
        {
            int index = lstToday.SelectedIndex;
            if (index == -1)
                return;
            System.Diagnostics.Debug.WriteLine(sender.ToString());
            lstToday.Items.RemoveAt(index);
        }

        /// <summary>
        /// Deletes the selected To Do item, on the same terms as menuRemove_Click.
        /// </summary>
        private void menuRemoveToDo_Click(object sender, System.EventArgs e)
        {
            int index = lstToDo.SelectedIndex;
            if (index == -1)
                return;
            System.Diagnostics.Debug.WriteLine(sender.ToString());
            lstToDo.Items.RemoveAt(index);
        }

        /// <summary>
        /// Moves the selected item back into the entry box for editing and takes it out of the
        /// list. Pressing Return adds it again, at the top. The grey back colour marks an edit in
        /// progress until the next click on the box.
        /// </summary>
        private void menuEdit_Click(object sender, System.EventArgs e)
        {
            int index = lstToday.SelectedIndex;
            if (index == -1)
                return;
            string selectedItem = lstToday.Items[index].ToString();
            selectedItem = selectedItem.Substring(1);
            this.txtToday.ForeColor = Color.Black;
            this.txtToday.BorderStyle = BorderStyle.Fixed3D;
            this.txtToday.Clear();
            this.txtToday.Text = selectedItem;
            this.txtToday.SelectionStart = this.txtToday.Text.Length;
            this.txtToday.BackColor = Color.FromArgb(224, 224, 224);  
           lstToday.Items.RemoveAt(index);
        }
        /// <summary>
        /// Same as menuEdit_Click, for the To Do list.
        /// </summary>
        private void menuEditToDo_Click(object sender, System.EventArgs e)
        {
            int index = lstToDo.SelectedIndex;
            if (index == -1)
                return;
            string selectedItem = lstToDo.Items[index].ToString();
            selectedItem = selectedItem.Substring(1);
            this.txtToDo.ForeColor = Color.Black;
            this.txtToDo.BorderStyle = BorderStyle.Fixed3D;
            this.txtToDo.Clear();
            this.txtToDo.Text = selectedItem;
            this.txtToDo.SelectionStart = this.txtToDo.Text.Length;
            this.txtToDo.BackColor = Color.FromArgb(224, 224, 224);    
            lstToDo.Items.RemoveAt(index);
        }

        /// <summary>
        /// A right click does not select a ListBox row by itself, so the row is worked out from the
        /// pointer and the first shown row. With ItemHeight 13, Y 30 and TopIndex 5, the index is 7.
        /// </summary>
        private void lstToday_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
                int index = 0;
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                System.Diagnostics.Debug.WriteLine ("Right Button Clicked");
                else if (e.Button == System.Windows.Forms.MouseButtons.Left)
                System.Diagnostics.Debug.WriteLine ("Left Button Clicked");

                // Integer division turns the pointer height into a row count below the first shown
                // row.
                index = this.lstToday.TopIndex + e.Y / this.lstToday.ItemHeight;                
                
                System.Diagnostics.Debug.WriteLine ("Item height = " + lstToday.ItemHeight.ToString());
                System.Diagnostics.Debug.WriteLine ("X position = " + e.X.ToString());
                System.Diagnostics.Debug.WriteLine ("Y position = " + e.Y.ToString());
                System.Diagnostics.Debug.WriteLine ("Index = " + index.ToString());

                // A click below the last row gives an index past the end and selects nothing, so
                // any row still selected stays the one the menu acts on.
                if (this.lstToday.Items.Count <= index)
                    System.Diagnostics.Debug.WriteLine ("Row Clicked Beyond Table size");
                else
                    this.lstToday.SetSelected(index, true);
				
		}
		/// <summary>
		/// Same row lookup as lstToday_MouseDown, for the To Do list.
		/// </summary>
		private void lstToDo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
                int index = 0;
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                System.Diagnostics.Debug.WriteLine ("Right Button Clicked");
                else if (e.Button == System.Windows.Forms.MouseButtons.Left)
                System.Diagnostics.Debug.WriteLine ("Left Button Clicked");

                index = this.lstToDo.TopIndex + e.Y / this.lstToDo.ItemHeight;                
                
                System.Diagnostics.Debug.WriteLine ("Item height = " + lstToDo.ItemHeight.ToString());
                System.Diagnostics.Debug.WriteLine ("X position = " + e.X.ToString());
                System.Diagnostics.Debug.WriteLine ("Y position = " + e.Y.ToString());
                System.Diagnostics.Debug.WriteLine ("Index = " + index.ToString());

                if (this.lstToDo.Items.Count <= index)
                    System.Diagnostics.Debug.WriteLine ("Row Clicked Beyond Table size");
                else
                    this.lstToDo.SetSelected(index, true);
				
		}
        #endregion

        #region Element File Handling Event Handlers

        /// <summary>
        /// Writes both lists out and builds today's page from CurrentInfo. It then copies the page
        /// to tLifeMessage plus the date string, replacing any earlier copy, and opens that copy in
        /// the Viewer.
        /// </summary>
        private void btnSendToday_Click(object sender, System.EventArgs e)
        {
                this.StoreTodayListItems();
                this.StoreToDoListItems();
   				string dateStr = GetDateString(DateTime.Today);
                string todayPage = GenerateHTML (CurrentInfoDir(), dateStr, System.DateTime.Today.ToLongDateString());
                string infoDir = CurrentInfoDir() + "/";
				string messagePage = infoDir + "tLifeMessage" + dateStr + ".html";
				System.IO.File.Copy(todayPage, messagePage, true);
                viewForm = new Viewer (messagePage, this.fileDirNameMain);
                viewForm.Show();
         }

        /// <summary>
        /// Rewrites TodaysItemList.txt from the Today list, one item per line in the order shown.
        /// The old file is deleted first so that the file always mirrors the list. An empty list
        /// leaves no file, so the page drops its Today section.
        /// </summary>
        private void StoreTodayListItems()
        {
            
            string todaysLog = CurrentInfoDir() + "/" + "TodaysItemList.txt";
            if (System.IO.File.Exists(todaysLog))
            {
                System.IO.File.Delete(todaysLog);
            }
            // This first loop only counts the items and echoes them to the debug output.
            int currCount = 0;
            foreach (string item in lstToday.Items)
            {
                System.Diagnostics.Debug.WriteLine(item);
                currCount++;
            }

            if (currCount != 0)
            {
                StreamWriter sw = new StreamWriter(todaysLog, true);

                foreach (string item in lstToday.Items)
                    sw.WriteLine(item);
                sw.Close();
            }
        }

        private void StoreToDoListItems()
        {
            string todaysToDoLog = CurrentInfoDir() + "/" + "TodaysToDoList.txt";
            if (System.IO.File.Exists(todaysToDoLog))
            {
                System.IO.File.Delete(todaysToDoLog);
            }
            string toDoLog = this.fileDirNameMain + "ToDoList.txt";
            if (System.IO.File.Exists(toDoLog))
            {
                System.IO.File.Delete(toDoLog);
            }
            int currCount = 0;
            foreach (string item in lstToDo.Items)
            {
                System.Diagnostics.Debug.WriteLine(item);
                currCount++;
            }
            if (currCount != 0)
            {
                StreamWriter sw1 = new StreamWriter(todaysToDoLog, true);
                // Both writers take the same lines in the same order, so the two files hold
                // identical content.
                StreamWriter sw2 = new StreamWriter(toDoLog, true);
                foreach (string item in lstToDo.Items)
                {
                    sw1.WriteLine(item);
                    sw2.WriteLine(item);
                }
                sw1.Close();
                sw2.Close();
            }
        }
        

		/// <summary>
		/// Refills the Today list from TodaysItemList.txt, but only when today's dated folder does
		/// not exist. The lines already carry the leading space added when they were entered.
		/// </summary>
		private void LoadTodayListItems()
		{
			//only loads up today's list items if it exists, and if the day has changed since the last start
            if (!doesCurrDateDirExist())
            {
                string todaysLog = CurrentInfoDir() + "/TodaysItemList.txt";
                string nextLine = "";
                if (System.IO.File.Exists(todaysLog))
                {
                    // BeginUpdate and EndUpdate keep the list from redrawing on every added line.
                    lstToday.BeginUpdate();
                    StreamReader sr = new StreamReader(todaysLog, true);
                    while ((nextLine = sr.ReadLine()) != null)
                        lstToday.Items.Add(nextLine);
                    sr.Close();
                    lstToday.EndUpdate();
                }
            }
            this.Refresh();
		}

        private void LoadToDoListItems()
        {
            string toDoItems = this.fileDirNameMain + "ToDoList.txt";
            string nextLine = "";
            if (System.IO.File.Exists(toDoItems))
            {
                lstToDo.BeginUpdate();
                StreamReader sr = new StreamReader(toDoItems, true);
                while ((nextLine = sr.ReadLine()) != null)
                    lstToDo.Items.Add(nextLine);
                sr.Close();
                lstToDo.EndUpdate();
            }
            this.Refresh();

        }

		/// <summary>
		/// Puts the last mood, location, activity and comment back in their boxes, under three
		/// conditions: today's dated folder does not exist, the field's log file exists in
		/// CurrentInfo, and its registry value is present. An empty stored value brings back the
		/// grey placeholder; a missing one leaves the box as the designer set it.
		/// </summary>
		private void LoadTodaysElements()
		{
			//only loads if the today's folder exists and the day has not changed since this start date
            if (!doesCurrDateDirExist())
            {
                string lastVal;
                string todaysMood = CurrentInfoDir() + "/TodaysMood.txt";
                if (System.IO.File.Exists(todaysMood))
                {
                    lastVal = (string)rKey.GetValue("lastMood");
                    if (lastVal != null)
                    {
                        if (lastVal == "")
                        {
                            this.txtMood.ForeColor = Color.Gray;
                            this.txtMood.Text = "click to enter mood";
                        }
                        else
                        {
                            this.txtMood.Text = lastVal;
                            this.txtMood.ForeColor = Color.Black;
                        }
                        this.txtMood.Refresh();
                    }
                }

                string todaysLocation = CurrentInfoDir() + "/TodaysLocation.txt";
                if (System.IO.File.Exists(todaysLocation))
                {
                    lastVal = (string)rKey.GetValue("lastLocation");
                    if (lastVal != null)
                    {
                        if (lastVal == "")
                        {
                            this.txtLocation.ForeColor = Color.Gray;
                            this.txtLocation.Text = "click to enter location";
                        }
                        else
                        {
                            this.txtLocation.Text = lastVal;
                            this.txtLocation.ForeColor = Color.Black;
                        }
                        this.txtLocation.Refresh();
                    }
                }
                string todaysActivity = CurrentInfoDir() + "/TodaysActivity.txt";
                if (System.IO.File.Exists(todaysActivity))
                {
                    lastVal = (string)rKey.GetValue("lastActivity");
                    if (lastVal != null)
                    {
                        if (lastVal == "")
                        {
                            this.txtActivity.ForeColor = Color.Gray;
                            this.txtActivity.Text = "click to enter activity";
                        }
                        else
                        {
                            this.txtActivity.Text = lastVal;
                            this.txtActivity.ForeColor = Color.Black;
                        }
                        this.txtActivity.Refresh();
                    }
                }
                string todaysComment = CurrentInfoDir() + "/TodaysComment.txt";
                if (System.IO.File.Exists(todaysComment))
                {
                    lastVal = (string)rKey.GetValue("lastComment");
                    if (lastVal != null)
                    {
                        if (lastVal == "")
                        {
                            this.rtxtComment.ForeColor = Color.Gray;
                            this.rtxtComment.Text = "click to enter personal comment";
                        }
                        else
                        {
                            this.rtxtComment.Text = lastVal;
                            this.rtxtComment.ForeColor = Color.Black;
                        }
                        this.rtxtComment.Refresh();
                    }
                }
               
			}
        }
		
		/// <summary>
		/// Rebuilds the link list from TodaysLinks.txt two lines at a time, title then URL, under
		/// the same dated-folder check. Items are appended in file order.
		/// </summary>
		private void LoadTodaysLinks()
		{
			//only loads if the today's folder exists and the day has not changed since this start date
            
            if (!doesCurrDateDirExist())
            {
                string todaysLinks = CurrentInfoDir() + "/TodaysLinks.txt";
                if (System.IO.File.Exists(todaysLinks))
                {
                    string nextLine1 = "";
                    string nextLine2 = "";
                    StreamReader sr = new StreamReader(todaysLinks, true);
                    while ((nextLine1 = sr.ReadLine()) != null)
                    {
                        // The second line of each pair is the URL that SaveLink wrote after the
                        // title.
                        nextLine2 = sr.ReadLine();
                        WebLabel newLink = new WebLabel();
                        newLink.Text = nextLine1;
                        newLink.Url = nextLine2;
                        lstLink.Items.Add(newLink);
                    }
                    this.lstLink.Refresh();
                    sr.Close();
                }
            }
		}

		/// <summary>
		/// Reloads the photo named by lastViewedPhoto into p, with the same size caps as a drop,
		/// when the dated-folder check passes and both the Photos folder and the file exist. After
		/// Clear Bar the stored path is empty, so nothing is loaded.
		/// </summary>
		private void LoadLastPhoto()
		{
			//only loads if the today's folder exists and the day has not changed since this start date
            if (!doesCurrDateDirExist())
            {
                string photoDir = CurrentInfoDir() + "/" + "Photos";
                string lastViewedFile = (string)rKey.GetValue("lastViewedPhoto");
                if ((lastViewedFile != null) && (lastViewedFile != "") && Directory.Exists(photoDir) && File.Exists(lastViewedFile))
                {
                    this.p.Load(lastViewedFile);
                    if ((p.Width > p.Height) && (p.Width > 1024))
                    {
                        double newHeight = (1024.0 / p.Width) * p.Height;
                        p.Resize(1024, (int)newHeight, true);
                    }
                    else if (p.Height > 1280)
                    {
                        /*
                         * Note: 1280 * 1024 is generally the screen resolution.  For a web page, I don't want a photo
                         * that is bigger because they would have to do a lot of shifting left and right or up and down.
                         */
                        double newWidth = (1280.0 / p.Height) * p.Width;
                        p.Resize((int)newWidth, 1280, true);
                    }
                    this.UpdatePhoto(p);
                }
            }
            this.PhotoBox.Refresh();
        }

        /// <summary>
        /// Limits the calendar to the range from MinimumDate to the last day of this month. Before
        /// any dated folder exists, the range starts on the first of this month. It then bolds
        /// every date listed in date.data.
        /// </summary>
        private void LoadCalendar()
        {
            //load up the dates from date.data, if they exist
            Object minimumDate = rKey.GetValue("MinimumDate");
            long minTicks;
            if (minimumDate == null)
                historyCalendar.MinDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            else
            {
                // The value comes back from the registry as a stored number, and Convert turns it
                // into the tick count written by CurrentDateFileDir.
                minTicks = System.Convert.ToInt64(minimumDate);
                historyCalendar.MinDate = new DateTime(minTicks);
            }
            // Example: in a month of 30 days, MaxDate becomes day 30 of that month, so later
            // months cannot be picked.
            int daysInMonth = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month);
            historyCalendar.MaxDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, daysInMonth);

            string dateFile = fileDirNameMain + "date.data";
            long dateTicks;
            if (File.Exists(dateFile))
            {
                System.Diagnostics.Debug.WriteLine("File Exists");

                FileStream fs = new FileStream(dateFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                BinaryReader brDate = new BinaryReader(fs);
                // date.data is a plain run of 8-byte tick counts with no header, so three dates
                // take 24 bytes. The loop reads until no byte is left.
                while (!brDate.PeekChar().Equals(-1))
                {
                    dateTicks = brDate.ReadInt64();
                    System.Diagnostics.Debug.WriteLine(dateTicks);
                    this.historyCalendar.AddBoldedDate(new DateTime(dateTicks));
                }
                brDate.Close();
                fs.Close();
                // One UpdateBoldedDates after the batch makes the bolding show.
                this.historyCalendar.UpdateBoldedDates();
            }
            this.historyCalendar.Refresh();
        }

        /// <summary>
        /// Bolds one date at once and appends its ticks to date.data, creating the file on first
        /// use. LoadCalendar reads the same 8-byte values back.
        /// </summary>
        private void AddDateToCalendar(long ticks)
        {
            historyCalendar.AddBoldedDate(new DateTime(ticks));
            historyCalendar.UpdateBoldedDates();
            this.historyCalendar.Refresh();
            string dateFile = fileDirNameMain + "date.data";
            if (File.Exists(dateFile))
            {
                FileStream fs = new FileStream(dateFile, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                BinaryWriter bwDate = new BinaryWriter(fs);
                bwDate.Write(ticks);
                bwDate.Close();
                fs.Close();
            }
            else
            {
                FileStream fs = new FileStream(dateFile, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
                BinaryWriter bwDate = new BinaryWriter(fs);
                bwDate.Write(ticks);
                bwDate.Close();
                fs.Close();
            }
        }
        #endregion

		#region Menu Event Handlers
        /// <summary>
        /// Asks whether to archive into the startDate folder and clears only on OK. With an empty
        /// bar, startDate is blank and clearBar only reports that the bar is empty.
        /// </summary>
        private void menuClearBar_Click(object sender, System.EventArgs e)
        {
            string startDate = (string) rKey.GetValue("startDate");
            this.archiveForm = new Archive ("Archive the bar content to the folder of \"" + startDate + "\"?");
            archiveForm.ShowDialog();

            if (archiveForm.DialogResult == DialogResult.OK)
                this.clearBar();
            archiveForm.Dispose();        
        }

		private void menuProfile_Click(object sender, System.EventArgs e)
		{
			// The dialog's result is not used here.
			updateProperties();
		}

		/// <summary>
		/// Shows the About dialog modally.
		/// </summary>
		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			aboutForm = new About();
			aboutForm.ShowDialog();
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Saves both lists and stops the timer so that no tick runs while the form closes. The
		/// closing day is kept in the registry as closingDate.
		/// </summary>
		private void BarContainer_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            StoreTodayListItems();
            StoreToDoListItems();
            this.timerSwitch.Enabled = false;
   			rKey.SetValue("closingDate", GetDateString(DateTime.Today));
		}
		#endregion		

		#region Blog Event Handler
		/// <summary>
		/// Opens a non-modal blog entry window for the main folder, so the bar stays usable while
		/// it is open.
		/// </summary>
		private void btnEntry_Click(object sender, System.EventArgs e)
		{
            this.blogForm = new BlogEntry (this.fileDirNameMain);
            blogForm.Show();
		}
		#endregion

        #region Generated Files Event Handling
        /// <summary>
        /// Always rebuilds tLife&lt;date&gt;.html in the folder info from the files in it, and
        /// returns its full path. A section appears only when its source file exists.
        /// </summary>
        private string GenerateHTML(string info, string dateString, string longDate)
        {
            // Both callers pass a folder with no trailing slash, so one is added here.
            string infoDir = info + "/";

            // Example: today's page in CurrentInfo is named tLife, then the year-month-day string,
            // then .html.
            string htmlFile = infoDir + "tLife" + dateString + ".html";
            if (File.Exists(htmlFile))
                File.Delete(htmlFile);

            // The file is deleted first and then opened for appending, so the writer starts from
            // an empty file. The whole page is built in one string and written at the end.
            StreamWriter sw = new StreamWriter(htmlFile, true);

            // The left column is a 560-pixel float. The mood, location, activity and comment boxes
            // go into a 190-pixel right column further down.
            string content = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=ISO-8859-1\" />";
            content += "<title>Today Message</title></head><body style=\"font-family:  Arial, Helvetica, sans-serif; font-size: 76%\">";
            content += "<div style=\"width:770px\"><div style=\"float:left; top:0; right: 200px; width: 560px\">";
            content += "<div style=\"margin: 0 0 0 20px;  border-bottom: 1px #a7512e solid; color: #a7512e; text-align: left\">";
            content += "<h1 style=\"font-size: 1.7em; font-weight:lighter; font-family: Arial, Helvetica, sans-serif\">About me today...</h1></div>";
            content += "<div style=\"margin: 0 0 0 20px;  color: #a7512e; text-align: left\">";
            content += "<h1 style=\"font-size: 1.5em; font-weight:lighter; font-family: Arial, Helvetica, sans-serif\">" + longDate + "</h1></div><div style=\"margin: 0 0 0 20px\">";

            //gets today items
            string todaysItems = infoDir + "TodaysItemList.txt";

            // Each list section is added only when its file exists. StoreTodayListItems and
            // StoreToDoListItems remove the files for empty lists.
            if (File.Exists(todaysItems))
            {
                content = content + "<div style=\"color: #8f8f8f; font-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\t" +
                         "font-weight: bold; margin: 30px 0 0 0; \">Today I ...</div>";
                content += "<div style=\"font-family:Arial, Helvetica, sans-serif \"><ul style = \"list-style: disc\">";

                string nextLine = "";
                StreamReader sr = new StreamReader(todaysItems, true);
                while ((nextLine = sr.ReadLine()) != null)
                {
                    // Item text goes through EncodeHtml, so a < or & typed into the bar shows as
                    // itself on the page.
                    content = content + "<li style = \"color: #4f4e3a; line-height: 1.8em\">" + EncodeHtml(nextLine) + "</li>";
                }
                sr.Close();
                content += "</ul></div>";
            }

            //gets today ToDo items
            string todaysToDo = infoDir + "TodaysToDoList.txt";
            if (File.Exists(todaysToDo))
            {
                content = content + "<div style=\"color: #8f8f8f; font-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\t" +
                         "font-weight: bold; margin: 30px 0 0 0; \">On my ToDo list ...</div>";
                content += "<div style=\"font-family:Arial, Helvetica, sans-serif \"><ul style = \"list-style: disc\">";

                string nextLine = "";
                StreamReader sr = new StreamReader(todaysToDo, true);
                while ((nextLine = sr.ReadLine()) != null)
                {
                    content = content + "<li style = \"color: #4f4e3a; line-height: 1.8em\">" + EncodeHtml(nextLine) + "</li>";
                }
                sr.Close();
                content += "</ul></div>";
            }
                        //gets today links
            string todaysLinks = infoDir + "TodaysLinks.txt";

            // Links are read two lines at a time, title then URL, in the order SaveLink wrote
            // them.
            if (File.Exists(todaysLinks))
            {
                content += "<div style=\"color: #8f8f8f;\tfont-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\t" +
                         "font-weight: bold; margin: 30px 0 0 0; \">Links I thought were interesting:</div>";
                content += "<div style=\"font-family:Arial, Helvetica, sans-serif\"><ul style = \"list-style: disc\">";
                string nextLine1 = "";
                string nextLine2 = "";
                StreamReader sr = new StreamReader(todaysLinks, true);
                while ((nextLine1 = sr.ReadLine()) != null)
                {
                    nextLine2 = sr.ReadLine();  //gets next line of file...a *must* for links
                    content = content + "<li style = \"color: #4f4e3a; line-height: 1.8em\"> <a href = \"" + EncodeHtml(nextLine2)
                        + "\"style = \"color: #b3684a; text-decoration: none\">" + EncodeHtml(nextLine1) + "</a></li>";
                }
                sr.Close();
                content += "</ul></div>";
            }
            // Photos/TodaysPhotos.txt lists the saved photo names, one per line, as StorePhoto
            // logged them.
            string todaysPhotos = infoDir + "Photos/" + "TodaysPhotos.txt";
           
			if(File.Exists (todaysPhotos))
			{
				content += "<div style=\"color: #8f8f8f;\tfont-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\t" +
						"font-weight: bold; margin: 30px 0 0 0; \">Pictures I ran across today:</div>";
                content += "<div style=\"padding-bottom: 30px; padding-top:30px\">";
				string photoline="";
				StreamReader phr = new StreamReader(todaysPhotos, true);
				while((photoline = phr.ReadLine()) != null)
				{
					string picFile = infoDir + "Photos/" + photoline;
					phtml.Load(picFile);	//grabs the photo from the photo directory
                    // Each photo is fitted into 240 by 180. A 1024 by 768 photo has ratio 0.75,
                    // and its width-led height of 180 is not below 180, so it is sized by height
                    // to 240 by 180.
                    ScalePhoto(new Size(240, 180), phtml);
					// The thumbnail is saved in Photos/ForHTML inside info, next to the page, so
					// the relative src below finds it.
					StoreHTMLPhoto(phtml, photoline, info);
                    // Relative to the folder the page is written in.
                    string htmlpicFile = "Photos/ForHTML/" + photoline;
                    content += "<img src=\"" + htmlpicFile + "\"border=\"0\" />&nbsp;&nbsp;";
				}
				phr.Close();
				content += "</div>";
			}

            //get blog information into this form
            string blogDir = infoDir + "BlogEntries/" + "TodaysBlogs.txt";
            System.Diagnostics.Debug.WriteLine("BlogDir: " + blogDir);
            // Lists each file named in BlogEntries/TodaysBlogs.txt, using the first two lines of
            // each file as its title and opening text. The section ends with a link to the
            // blogAddress registry value, shown under the blogName text.
            if (File.Exists (blogDir))
            {
                string blogSite = (string)rKey.GetValue("blogAddress");                
                string blogName = (string)rKey.GetValue("blogName");
                content += "<div style=\"color: #8f8f8f;\tfont-size: 1.9em; font-family:Arial, Helvetica, sans-serif;\t" +
                 "font-weight: bold; margin: 30px 0 0 0; \">Posted today on my blog:</div>";
                content += "<div style=\"font-family:Arial, Helvetica, sans-serif\"><ul style = \"list-style: disc\">";
                string nextLine = "";
                string title = "";
                string entryStart = "";
                string currBlogEntry;
                StreamReader sr = new StreamReader(blogDir, true);
                while ((nextLine = sr.ReadLine()) != null)
                {
                    currBlogEntry = infoDir + "BlogEntries/" + nextLine; //for each blog file name, read the two lines within;
                    StreamReader be = new StreamReader(currBlogEntry, true);
                        title = be.ReadLine();
                        entryStart = be.ReadLine();
                    content = content + "<p style = \"margin: 0.8em 0\"><li style = \"color: #4f4e3a; line-height: 1.8em\">";
                    content += title;
                    content = content + entryStart + " ... ";
                    content += "</li></p>";
                    be.Close();
                }
                sr.Close();
                content = content + "</ul><i>to continue, go to &nbsp;<a href=\"" + blogSite 
                    + "\"style = \"color: #b3684a; text-decoration: none\">" + blogName + "</a></i> <br /><br /></div>";                

            }
			// Closes the left column.
			content += "</div>";

		//add about column
			content += "<div style=\"float:left; top:50px; right: 200px; width: 560px\">";
            content += "<div style = \" border-top: 1px solid #a7512e; font-family:Arial, Helvetica, sans-serif; margin: 0 0 40px 20px\">";
            content += "<p style = \"padding: 0 0 3px 10px; color: #7a7b7b; font-size: .9em\">Today messages are emails outlining a person's activities throughout the day.";
            content += "This rich today message not only provides details on what has been done though out the day, but also personal status information and tidbits ";
			content += "about interesting things that are worth sharing.</p></div></div>";
			
			// Starts the right column, 100 pixels down.
			content += "</div><div style = \"float: right; width: 190px; margin: 100px 0 0 0  \">";            
            //today update message

            string todaysMood = infoDir + "TodaysMood.txt";
            string todaysLocation = infoDir + "TodaysLocation.txt";
            string todaysActivity = infoDir + "TodaysActivity.txt";
            string todaysComment = infoDir + "TodaysComment.txt";

            // The right column gets headed boxes only if at least one of the four status logs
            // exists. Each box lists its log line by line, with the times included.
            if (File.Exists(todaysMood) || File.Exists(todaysLocation) || File.Exists(todaysActivity) || File.Exists(todaysComment))
            {

                //add mood box
                if (File.Exists(todaysMood))
                {
                    content += "<div style =\"margin-bottom: 3px; padding: 0 20px 3px 20px; color: #a29d43; border-bottom: 1px #e6e0d0 solid; text-align: left; font-size:1.6em\"> Mood(s)\t</div>";
                    content += "<div style = \"font-family:Arial, Helvetica, sans-serif\"><ul style =\"list-style: none\"> ";
                    string nextLine = "";
                    StreamReader srmood = new StreamReader(todaysMood, true);
                    while ((nextLine = srmood.ReadLine()) != null)
                    {
                        content = content + "<li style = \"display: block; height: 19px; color: #7a7b7b;  font-size: 1em\">" + EncodeHtml(nextLine) + "</li>";
                    }
                    srmood.Close();
                    content += "</ul></div>";
                }

                //add location box
                if (File.Exists(todaysLocation))
                {
                    content += "<div style =\"margin-bottom: 3px; padding: 0 20px 3px 20px; color: #a29d43; border-bottom: 1px #e6e0d0 solid; text-align: left; font-size:1.6em\"> Location(s)\t</div>";
                    content += "<div style = \"font-family:Arial, Helvetica, sans-serif\"><ul style =\"list-style: none\">";
                    string nextLine = "";
                    StreamReader srloc = new StreamReader(todaysLocation, true);
         
                    while ((nextLine = srloc.ReadLine()) != null)
                    {
                        content = content + "<li style = \"display: block; height: 19px; color: #7a7b7b;  font-size: 1em\">" + EncodeHtml(nextLine) + "</li>";
                    }
                    srloc.Close();
                    content += "</ul></div>";
                }
                //add activity box
                if (File.Exists(todaysActivity))
                {
                    content += "<div style =\"margin-bottom: 3px; padding: 0 20px 3px 20px; color: #a29d43; border-bottom: 1px #e6e0d0 solid; text-align: left; font-size:1.6em\"> Activity(s)\t</div>";
                    content += "<div style = \"font-family:Arial, Helvetica, sans-serif\"><ul style =\"list-style: none\">";
                    string nextLine = "";
                    StreamReader sract = new StreamReader(todaysActivity, true);
                    while ((nextLine = sract.ReadLine()) != null)
                    {
                        content = content + "<li style = \"display: block; height: 19px; color: #7a7b7b;  font-size: 1em\">" + EncodeHtml(nextLine) + "</li>";
                    }
                    sract.Close();
                    content += "</ul></div>";
                }
                //add comment box
                if (File.Exists(todaysComment))
                {
                    content += "<div style =\"margin-bottom: 3px; padding: 0 20px 3px 20px; color: #a29d43; border-bottom: 1px #e6e0d0 solid; text-align: left; font-size:1.6em\"> Comment(s)\t</div>";
                    content += "<div style = \"font-family:Arial, Helvetica, sans-serif\"><ul style =\"list-style: none\">";
                    string nextLine = "";
                    StreamReader srcom = new StreamReader(todaysComment, true);
                    
                    while ((nextLine = srcom.ReadLine()) != null)
                    {
                        content = content + "<li style = \"display: block; height: 19px; color: #7a7b7b;  font-size: 1em\">" + EncodeHtml(nextLine) + "</li>";
                    }
                    srcom.Close();
                    content += "</ul></div>";
                }
            }
            // Closes the right column, the page wrapper and the document.
            content = content + "</div></div></body></html>";

			sw.Write(content);
			sw.Close();
			return htmlFile;

				
		}

        /// <summary>
        /// Escapes the four characters that matter in element text and in double-quoted attributes.
        /// &amp; goes first, so the &amp;lt;, &amp;gt; and &amp;quot; made by the later
        /// replacements are not escaped again. Example: a&lt;b &amp; "c" becomes a&amp;lt;b
        /// &amp;amp; &amp;quot;c&amp;quot;. Null passes through unchanged.
        /// </summary>
        private static string EncodeHtml(string text)
        {
            if (text == null)
                return text;
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

		#endregion
        #region Blog Password, Clear Bar and Day Change
        /// <summary>
        /// Moves a blog password set in the registry into pass.data in the main folder, then blanks
        /// the registry value. BinaryWriter.Write(string) stores the string with a length prefix.
        /// Once pass.data exists, a new registry value is only blanked and is not written to the
        /// file.
        /// </summary>
        private void CheckForBlogPassChange()
        {
            string blogPassFile = this.fileDirNameMain + "pass.data";
           
            string nextPass = (string)rKey.GetValue("blogPassword");
            if (!File.Exists(blogPassFile) && (nextPass != null))
                {
                    FileStream fs = new FileStream(blogPassFile, FileMode.CreateNew, System.IO.FileAccess.Write);
                    BinaryWriter bwPass = new BinaryWriter(fs);
                    bwPass.Write(nextPass);
                    bwPass.Close();
                    fs.Close();
                    this.rKey.SetValue("blogPassword", "");
                }
            else if (File.Exists(blogPassFile) && (nextPass != null))
                this.rKey.SetValue("blogPassword", "");
        }
        
        /// <summary>
        /// Empties the bar and archives CurrentInfo. The lists are written to their files before
        /// being cleared, so the archive holds them. The To Do list stays in the bar and in its
        /// main-folder copy.
        /// </summary>
        private void clearBar()
        {
            //clear the moods, locations, activities and personal comments,
            this.txtMood.ForeColor = Color.Gray;
            this.txtMood.Text = "click to enter mood";
            this.rKey.SetValue("lastMood", "");
            this.txtLocation.ForeColor = Color.Gray;
            this.txtLocation.Text = "click to enter location";
            this.rKey.SetValue("lastLocation", "");
            this.txtActivity.ForeColor = Color.Gray;
            this.txtActivity.Text = "click to enter activity";
            this.rKey.SetValue("lastActivity", "");
            this.rtxtComment.ForeColor = Color.Gray;
            this.rtxtComment.Text = "click to enter personal comment";
            this.rKey.SetValue("lastComment", "");
            //clear the lists for Today, To Do, and Links, and the Photo
            this.StoreToDoListItems();
            this.StoreTodayListItems();
            // Today items and links are emptied; their files stay in CurrentInfo until it is
            // archived below.
            lstToday.Items.Clear();
            lstLink.Items.Clear();
            // Removing the image and the stored path keeps LoadLastPhoto from showing the old
            // photo next time.
            this.PhotoBox.Image = null;
            this.rKey.SetValue("lastViewedPhoto", "");
            // barClear is true when nothing was recorded since the last clear, so there is nothing
            // to archive.
            if (((string) rKey.GetValue ("barClear")).Equals ("true"))
                MessageBox.Show ("Bar is empty!");
            else 
            {
                // startDate was set by the first entry after the last clear and has the same
                // year-month-day form as the dated folders. The archive therefore lands where the
                // history calendar looks for that day.
                string oldName = this.fileDirNameMain + (string) rKey.GetValue ("startDate");
                // Directory.Move fails if the target exists, so the files go one by one into an
                // earlier folder with the same date name. Its logs and lists run on with the new
                // lines; the to-do list, photos and pages of the same name are replaced.
                string infoDir = this.CurrentInfoDir();
                if (Directory.Exists(oldName))
                {
                    foreach (string file in Directory.GetFiles(infoDir, "*", SearchOption.AllDirectories))
                    {
                        // infoDir has no trailing slash, so the cut keeps the separator. Example:
                        // CurrentInfo/Photos/a.jpg maps to the old folder plus /Photos/a.jpg.
                        string target = oldName + file.Substring(infoDir.Length);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        if (file.EndsWith(".txt") && !file.EndsWith("TodaysToDoList.txt"))
                            File.AppendAllText(target, File.ReadAllText(file));
                        else
                            File.Copy(file, target, true);
                    }
                    // Once every file has been copied or merged, CurrentInfo is removed whole.
                    Directory.Delete(infoDir, true);
                }
                else
                    Directory.Move(infoDir, oldName);
                // Recreates an empty CurrentInfo for the next entries.
                this.CurrentInfoDir();
                // Returns the bar to the empty state. The next entry sets a new startDate.
                rKey.SetValue ("barClear", "true");
                rKey.SetValue ("startDate", "");
            }
        }

        /// <summary>
        /// Arms timerSwitch to tick at the next midnight.
        /// </summary>
        private void setTimer()
        {
            // Example: armed at 23:00, the interval is 3,600,000 ms. Math.Max keeps it at 1 or
            // more, since a Windows Forms timer does not accept a zero interval.
            startUpTime = DateTime.Now;
            changeOverTime = DateTime.Today.AddDays(1);
            this.timerSwitch.Interval = Math.Max(1, (int) (changeOverTime - startUpTime).TotalMilliseconds);
            this.timerSwitch.Enabled = true;
        }

        /// <summary>
        /// Once the day has changed, creates the new day's folder. Either way the timer is armed
        /// again for the next midnight.
        /// </summary>
        private void timerSwitch_Tick(object sender, System.EventArgs e)
        {
            // A tick can come before the expected midnight. In that case the day has not changed,
            // and setTimer arms the timer again for the same midnight.
            if (DateTime.Now >= changeOverTime)
                CurrentDateFileDir();
            setTimer();
        }
        #endregion    
    


        /// <summary>
        /// Opens blogPage with the shell's open verb. Any failure is shown in a message box rather
        /// than thrown.
        /// </summary>
        private void btnLaunch_Click(object sender, System.EventArgs e)
        {
                        try 
            {                            
                ProcessStartInfo startInfo = new ProcessStartInfo (blogPage);
                startInfo.UseShellExecute = true;
                startInfo.Verb = "open";
                startInfo.WindowStyle = ProcessWindowStyle.Normal;
                Process.Start (startInfo);                
                
            }
            catch (Exception exc)
            {
                string message = "There was a problem loading the web page:\n" + exc.Message;
                MessageBox.Show (message, "Error loading web page", MessageBoxButtons.OK);
            }
        }			            

	}
}
