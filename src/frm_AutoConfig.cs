/*
 * Builds the auto-configuration form for a slotted I/O backplane. At load it opens the serial
 * port, changes to each slot in turn, sends "$00M" and shows the module name each slot returns. A
 * per-slot button then lets the user pick an INI file, which is handed to OffLineIO.Config; the
 * slot status and per-command codes are mapped to text through two static tables. The constructor
 * subscribes to the static EventCenter events and the Closed handler unsubscribes them. The
 * activated flag, set on activation and cleared on exit or closing, gates the message and
 * config-event handlers.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.IO;
using Microsoft.Win32;
namespace LANNOTRA
{
	/// <summary>
	/// Summary description for frm_AutoConfig.
	/// </summary>
	public class frm_AutoConfig : System.Windows.Forms.Form
	{
        /// <summary>
        /// Define a constant
        /// </summary>
		String keyPathString = "SOFTWARE\\Apps\\Dcon_Utility"; 
		/// <summary>
		/// Set up by the designer code, but LoadConfigHandle declares a local dialog of the same
		/// name and uses that one instead.
		/// </summary>
		private OpenFileDialog opDlg;
		private SaveFileDialog svDlg;
        /// <summary>
        /// Port number passed to every uart and DCON call. It is chosen from Utility.OSPlatform in
        /// the constructor: platforms 1 and 5 give 0, platforms 2 to 4 give 1, and any other value
        /// leaves the default of 0.
        /// </summary>
        private short usePort;
        /// <summary>
        /// First slot number. It also serves as the array index of the first slot row, so when it
        /// is 1, index 0 of the per-slot arrays is never filled.
        /// </summary>
        private byte slotBase;
        /// <summary>
        /// Folder of the INI file last chosen in LoadConfigHandle, always ending in a backslash.
        /// </summary>
        private string savePath = String.Empty;
        private String pathString;
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;

        /// <summary>
        /// Define a configure status Information
        /// </summary>
        private static String[] SlotStatusStr = new String[20];
        /// <summary>
        /// Maps each command result code from OffLineIO.Config to text. SlotStatusStr has 20
        /// entries, but the constructor fills only 0 to 11; the rest stay null. Both tables are
        /// static and are refilled each time a form is built.
        /// </summary>
        private static String[] CmdStatusStr = new String[6];
        Microsoft.Win32.RegistryKey programKey;
        Microsoft.Win32.RegistryKey userKey;
        int slotCount;
        /// <summary>
        /// Stays false until the form is first activated. While it is false, OnExceptionMessage and
        /// OnConfigEvent drop the events they receive.
        /// </summary>
        private bool activated = false;

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.TabControl tabAutoConfig;
		private System.Windows.Forms.TabPage tbAutoConfig;
		private System.Windows.Forms.Button btnSetINIPath;
		private System.Windows.Forms.Label lbScaned;
		private System.Windows.Forms.Label lbConfigStatus;
		private System.Windows.Forms.Label lbSlot;
		private System.Windows.Forms.Label lbConfigIO;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ListBox lstComment;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.Button btnClear;
        /// <summary>
        /// Per-slot arrays sized for 8 slots and indexed by slot number rather than by row. The
        /// slot count plus slotBase must therefore not exceed 8.
        /// </summary>
        private short[] slotConfigStatus;
        private System.Windows.Forms.Button[] btnConfigID;
        private System.Windows.Forms.Label[] lbSlotIndex;
        private System.Windows.Forms.Label[] lbSlotStatus;
        private System.Windows.Forms.Label[] lbScanIO;
		

        /// <summary>
        /// The order matters here: the status tables and port are set first, then events are
        /// subscribed, then InitializeComponent runs, and InitUI comes last, because InitUI needs
        /// both slotBase and the designer-created tab and buttons.
        /// </summary>
        public frm_AutoConfig()
		{
            //
            // Define Slot Status Infomation
            //
            SlotStatusStr[0] = "OK";
            SlotStatusStr[1] = "Module scanned in empty slot";
            SlotStatusStr[2] = "Commands not compiable";
            SlotStatusStr[3] = "Configuration failed";
            SlotStatusStr[4] = "Configuration command wrong format";
            SlotStatusStr[5] = "Read configuration failed";
            SlotStatusStr[6] = "Can not find module";
            SlotStatusStr[7] = "Incorrect module name";
            SlotStatusStr[8] = "Internal INIT* pin failed";
            SlotStatusStr[9] = "Module address over 255 (FFh)";
            SlotStatusStr[10] = "Command count different";
            SlotStatusStr[11] = "Set response delay time failed";

            //
            // Define Command Status Infomation
            //
            CmdStatusStr[0] = "OK";
            CmdStatusStr[1] = "Failed";
            CmdStatusStr[2] = "No response";
            CmdStatusStr[3] = "Not executed";
            CmdStatusStr[4] = "Not supported";
            CmdStatusStr[5] = "Checksum error";
            // Platforms whose slots are numbered from 1 also use port 1; platforms that start at 0
            // use port 0.
            if (Utility.OSPlatform == 1)
            {
                usePort = 0;
                slotBase = 0;
            }
            else if (Utility.OSPlatform == 2)
            {
                usePort = 1;
                slotBase = 1;
            }
            else if (Utility.OSPlatform == 3)
            {
                usePort = 1;
                slotBase = 1;
            }
            else if (Utility.OSPlatform == 4)
            {
                usePort = 1;
                slotBase = 1;
            }
            else if (Utility.OSPlatform == 5)
            {
                usePort = 0;
                slotBase = 0;
            }

            //
            // Register a AutoConfig Result Event
            //
            EventCenter.AutoConfigEvent += new EventCenter.AutoConfigEventHandler(OnAutoConfigResult);
            // Subscribes to static events, so they keep a reference to this form until
            // frm_AutoConfig_Closed removes them. Removal works with fresh delegates because
            // delegates compare equal by target and method.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            //
            // Required designer variable.
            //
			InitializeComponent();

            //
            // Initial Slot Definition
            //
            slotCount = Platform.GetSlotCount();

            InitUI();
        }

        /// <summary>
        /// OnExceptionMessage for event handler(EventCenter.Raise)
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        private void OnExceptionMessage(String message, String title)
        {
            // Any message raised before activation, or after closing starts, is discarded instead
            // of shown.
            if (activated)
            {
                MessageBox.Show(message, title);
            }
        }
        /// <summary>
        /// Static, so one value is shared by every instance. It is the file name passed to Document
        /// for saving commands, loading comments, loading commands and logging events.
        /// </summary>
        private static String configFile = String.Empty;

        private void frm_AutoConfig_Load(object sender, System.EventArgs e)
        {
            // Remove the eventLog Tab if not in debug mode
            if (Utility.Debug == false)
            {
                // Counts the pages that come before tbEvent, so removeItem ends as tbEvent's
                // index. With the designer's page order, that index is 1.
                int removeItem = 0;
                foreach (TabPage t in tabAutoConfig.TabPages)
                {
                    if (t.Name == "tbEvent")
                    {
                        break;
                    }
                    else
                    {
                        removeItem++;
                    }
                }
                tabAutoConfig.TabPages.RemoveAt(removeItem);
            }

            // Open Regedit "HKCU:\SOFTWARE\Apps\Dcon_Utility"
            userKey = Microsoft.Win32.Registry.CurrentUser;
            // Opened read-only. A missing key leaves programKey null and the status bar shows the
            // fallback text.
            programKey = userKey.OpenSubKey(keyPathString);
            if (programKey != null)
            {
                // Shows the INI path saved by btnSetINIPath_Click. If the key exists but has no
                // Path value, GetValue returns null and the status bar text is set to null.
                this.statusBar.Text = (string)programKey.GetValue("Path");
                programKey.Close();
            }
            else
            {
                this.statusBar.Text = "Do not have value";
            }

            //
            // Scan Slot for Initial
            //
            // Open the port in 115200, n, 8, 1
            if (IOAPI.uart_Open(usePort, 115200, 8, 0, 1) == 0)
            {
                // Scans from slotBase to GetSlotCount() + slotBase - 1. For example, with 8 slots
                // and a base of 1 it covers slots 1 to 8, matching the rows InitUI built.
                for (byte i = slotBase; i < Platform.GetSlotCount() + slotBase; i++)
                {
                    try
                    {
                        CmdDebug runCmd = new CmdDebug("GetModuleName");
                        short respoLen = 0;
                        string respoStr = String.Empty;
                        short execResult = 0;
                        short result = 0;
                        // A fresh CIO is built for each slot, addressed by slotLocate and the
                        // chosen port, with one retry and a timeout of 100.
                        CIO cio = new CIO();
                        cio.useBaudrate = 10;
                        cio.useDataBit = 8;
                        cio.useParity = 0;
                        cio.useStopBit = 1;
                        cio.netAddress = 0;
                        cio.retry = 1;
                        cio.useTimeout = 100;
                        cio.slotLocate = i;
                        runCmd.cmdType = 100;
                        cio.usePort = usePort;
                        // Must change slot first
                        Platform.ChangeToSlot(i);
                        result = IOAPI.doDCONCmd(cio, runCmd, ref respoLen, "$00M", ref respoStr, ref execResult);

                        // Display Scaned Module Name
                        if (result == 0)
                        {
                            // Drops the first three characters of the reply. A reply of length n
                            // leaves n - 3 characters. A reply shorter than 3 throws, and the
                            // catch below reopens the port; the label then keeps "Empty".
                            lbScanIO[i].Text = respoStr.Substring(3);
                        }
                    }
                    catch (Exception)
                    {
                        // Resets the port, so the following slots are still scanned
                        IOAPI.uart_Close(usePort);
                        IOAPI.uart_Open(usePort, 115200, 8, 0, 1);
                    }
                }
            }
            // Runs whether or not the open succeeded, so the port is released before the user
            // starts configuring slots.
            IOAPI.uart_Close(usePort);
            LoadVer();
        }

        /// <summary>
        /// Fills the About tab with this assembly's name and version, plus the versions reported by
        /// the IOAPI, Platform and Utility libraries.
        /// </summary>
        private void LoadVer()
        {
            //
            // load about information
            //
            Assembly runningAssem = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = runningAssem.GetName();
            this.assemName = assemblyName.Name;
            assemVer = assemblyName.Version.ToString();
            lstAbout.Items.Add(this.assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("CommuIO.dll Version :" + IOAPI.GetVersion().ToString());
            lstAbout.Items.Add("Platform.dll Version :" + Platform.GetVersion().ToString());
            lstAbout.Items.Add("Utility.dll Version :" + Utility.GetVersion().ToString());

        }

        /// <summary>
        /// OnConfigEvent for event handler of AutoConfigWithINI
        /// </summary>
        /// <param name="grade"></param>
        /// <param name="title"></param>
        /// <param name="message"></param>
        private void OnConfigEvent(int grade, string title, string message)
        {
            // The grade selects the reaction. Grades 0 and 4 go to the status bar, and to the log
            // when "Log All Commands" is checked. Grade 1 shows a box and always logs. Grade 2
            // reports success and closes the form. Grade 3 shows the configuration error text.
            // Grade 5 shows the init-config hint. Any other grade is ignored.
            if (activated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (ckLogOption.Checked == true)
                            lstEvent.Items.Add(title + "==>" + message);
                        this.statusBar.Text = title + "==>" + message;
                        break;

                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;

                    case 2:
                        if (ckLogOption.Checked == true)
                            lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        // Closing raises the Closing event, which clears activated, so any later
                        // events are dropped.
                        this.Close();
                        break;
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5://Resp_delay not set
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    default:
                        break;
                }

                // Pumps pending window messages so the labels and status bar repaint while a long
                // configuration is still raising events.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Creates one row per slot: a Load Config button, a slot label, a status label and a
        /// scanned-module label. Each row is 35 pixels below the one before it, so y = 40 + (slot -
        /// slotBase) * 35; with a base of 1, slot 3 sits at y = 110. Each button's Tag holds the
        /// slot number that LoadConfigHandle reads back.
        /// </summary>
        private void InitUI()
        {
            // Define Slot Status UI
            
            int buttonHeight = 25;
            int slotOffset = 35;

            // Slot Config Information
            slotConfigStatus = new short[8];
            btnConfigID = new Button[8];
            lbSlotIndex = new Label[8];
            lbSlotStatus = new Label[8];
            lbScanIO = new Label[8];
            for (int i = slotBase; i < Platform.GetSlotCount() + slotBase; i++)
            {
                btnConfigID[i] = new Button();
                btnConfigID[i].Font = new System.Drawing.Font("Tahoma", 12F, this.Font.Style);
                btnConfigID[i].Width = 100;
                btnConfigID[i].Height = buttonHeight;
                btnConfigID[i].Tag = i;
                btnConfigID[i].Text = "Load Config.";
                btnConfigID[i].Name = "Config" + i.ToString();
                btnConfigID[i].Location = new Point(10, 40 + (i - slotBase) * slotOffset);
                btnConfigID[i].Click += new System.EventHandler(LoadConfigHandle);
                // TabPages[0] is tbAutoConfig. The Load handler removes only tbEvent, so index 0
                // stays the configuration page.
                tabAutoConfig.TabPages[0].Controls.Add(btnConfigID[i]);

                lbSlotIndex[i] = new Label();
                lbSlotIndex[i].Font = new System.Drawing.Font("Tahoma", 12F, this.Font.Style);
                lbSlotIndex[i].Width = 55;
                lbSlotIndex[i].Height = buttonHeight;
                lbSlotIndex[i].Name = "SlotIndex" + i.ToString();
                lbSlotIndex[i].Text = "Slot:" + i.ToString();
                lbSlotIndex[i].Location = new Point(130, 40 + (i - slotBase) * slotOffset);
                tabAutoConfig.TabPages[0].Controls.Add(lbSlotIndex[i]);

                lbSlotStatus[i] = new Label();
                lbSlotStatus[i].Font = new System.Drawing.Font("Tahoma", 12F, this.Font.Style);
                lbSlotStatus[i].Width = 280;
                lbSlotStatus[i].Height = buttonHeight;
                lbSlotStatus[i].TextAlign = ContentAlignment.TopCenter;
                lbSlotStatus[i].Name = "SlotStatus" + i.ToString();
                lbSlotStatus[i].Text = "-";
                lbSlotStatus[i].BackColor = Color.White;
                lbSlotStatus[i].Location = new Point(190, 40 + (i - slotBase) * slotOffset);
                tabAutoConfig.TabPages[0].Controls.Add(lbSlotStatus[i]);

                // Input Readback Value
                lbScanIO[i] = new Label();
                lbScanIO[i].Font = new System.Drawing.Font("Tahoma", 12F, this.Font.Style);
                lbScanIO[i].Width = 80;
                lbScanIO[i].Height = buttonHeight;
                lbScanIO[i].BackColor = Color.Aqua;
                lbScanIO[i].Name = "ScanIO" + i.ToString();
                // "Empty" is the marker LoadConfigHandle checks to refuse slots where the scan
                // found no module.
                lbScanIO[i].Text = "Empty";
                lbScanIO[i].ForeColor = Color.Black;
                lbScanIO[i].BackColor = Color.White;
                lbScanIO[i].Location = new Point(500, 40 + (i - slotBase) * slotOffset);
                tabAutoConfig.TabPages[0].Controls.Add(lbScanIO[i]);
            }

            // Sized from the Set INI Path button's position. With its Top of 342 this gives 312.
            lstComment.Height = this.btnSetINIPath.Top - 30;
        }

        /// <summary>
        /// Load a configuration INI file for the selected slot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadConfigHandle(object sender, EventArgs e)
        {
            // Tag holds a boxed int set in InitUI, so it is turned into a string and parsed back
            // as the slot index.
            short slotSelect = short.Parse(((Button)sender).Tag.ToString());
            short slotStatus = 0;
            short cmdCount = 0;
            short[] cmdStatus = new short[128];
            // Check for Message, the slot was without module will return

            string slotString = lbScanIO[slotSelect].Text;
            // A label shorter than 3 characters, null, or still "Empty" means no module name was
            // read at load, so no dialog is shown.
            if (slotString == null || slotString.Length < 3 || slotString == "Empty")
            {
                MessageBox.Show("No Module At Slot " + slotSelect.ToString(),"Configure Error");
                return;
            }

            OpenFileDialog opDlg = new OpenFileDialog();
            opDlg.Filter = "INI Files (*.ini)|*.INI";
            // "\\" is what btnSetINIPath_Click stores for an empty selection, so both values fall
            // back to the application's auto_Config folder.
            if (Document.autoConfigPath == String.Empty || Document.autoConfigPath == "\\")
            {
                opDlg.InitialDirectory = FileUtil.GetAppPath() + "auto_Config\\";
            }
            else
            {
                opDlg.InitialDirectory = Document.autoConfigPath;
            }
            String path = opDlg.InitialDirectory;
            // Makes sure the starting folder exists before the dialog opens on it.
            FileUtil.MKDir(path);
            if (opDlg.ShowDialog() == DialogResult.OK)  //open to browse ini file
            {
                try
                {
                    String fileName = opDlg.FileName;
                    // Splits the chosen path into a file name and a folder that keeps its trailing
                    // backslash. For example, "C:\cfg\a.ini" gives dirFile "a.ini" and path
                    // "C:\cfg\".
                    string[] arrString = fileName.Split('\\');
                    string dirFile = arrString[arrString.Length - 1];
                    path = String.Empty;
                    for (int i = 0; i < arrString.Length - 1; i++)
                    {
                        path += arrString[i] + "\\";
                    }
                    savePath = path;
                    // slotStatus indexes SlotStatusStr and each cmdStatus entry indexes
                    // CmdStatusStr. A value outside the filled entries (0..11 and 0..5) throws or
                    // yields null text, and an exception ends in the catch below, which shows the
                    // slot as "Configuration failed" and raises the exception event.
                    slotStatus = OffLineIO.Config(usePort, slotString, path, dirFile, (Byte)slotSelect, ref cmdCount, ref cmdStatus);

                    // Update from SlotStatus Object
                    lbSlotStatus[slotSelect].Text = SlotStatusStr[slotStatus];
                    //clear history and update to list
                    lstEvent.Items.Clear();
                    // Each entry shows the command index, the raw code and its text. For example,
                    // code 2 at index 4 prints "CmdStatus[4][2] = No response".
                    for (int i = 0; i < cmdCount; i++)
                        lstEvent.Items.Add(String.Format("CmdStatus[{0}][{1}] = {2}",
                                                              i, cmdStatus[i], CmdStatusStr[cmdStatus[i]]));
                }
                catch (Exception exp)
                {
                    // Index 3 is "Configuration failed". The Raise call reaches
                    // OnExceptionMessage, which shows a box only while the form is active.
                    lbSlotStatus[slotSelect].Text = SlotStatusStr[3];
                    EventCenter.Raise(exp.Message, "Exception at LoadConfig");
                }
            }
        }

        /// <summary>
        /// OnAutoConfigResult for event handler of AutoConfigWithINI
        /// </summary>
        /// <param name="slot"></param>
        /// <param name="configStruct"></param>
        private void OnAutoConfigResult(short slot, AutoConfigStruct configStruct)
        {
            // Not gated by activated. Any exception, including a slot index outside the 8-entry
            // arrays, is only written to the console.
            try
            {
                string slotStatusString = String.Empty;

                if (configStruct != null)
                {
                    // The slot number from the event is used directly as the array index, in the
                    // same way as the rows InitUI created.
                    lbScanIO[slot].Text = configStruct.ScanedID;
                    if (configStruct.ConfigCmd.Count > 0)
                    {
                        btnConfigID[slot].Text = configStruct.ConfigID;
                    }
                    // Shows the status as two hex digits and its text. For example, status 9 gives
                    // "[09h] Module address over 255 (FFh)".
                    lbSlotStatus[slot].Text = String.Format("[{0:X2}h] {1}", configStruct.SlotStatus, SlotStatusStr[configStruct.SlotStatus]);
                    // Scan all command status
                    if (configStruct.ConfigCmd.Count > 0)
                    {
                        for(int i = 0; i < configStruct.ConfigCmd.Count;i++)
                        {
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine("exception 444" + exp.Message);
            }
        }

        private void btnSaveConfig_Click(object sender, System.EventArgs e)
        {
            //Save document to configFile
            Document.SaveSlotAutoConfigCmd(configFile);
        }

        /// <summary>
        /// Stores the chosen folder with a trailing backslash, so it can be used directly as the
        /// dialog's starting folder. It is written to Document and to the registry Path value that
        /// the Load handler shows.
        /// </summary>
        private void btnSetINIPath_Click(object sender, System.EventArgs e)
        {
            // Select the auto configuration INI path
            try
            {
                FolderBrowserDialog folderDlg = new FolderBrowserDialog();
                if (folderDlg.ShowDialog() == DialogResult.OK)
                {
                    if (folderDlg.SelectedPath == "")
                        Document.autoConfigPath = "\\";
                    else
                        Document.autoConfigPath = folderDlg.SelectedPath + "\\";

                    Document.SetAutoConfigPath(Document.autoConfigPath);
                    // CreateSubKey opens the key for writing, creating it if absent. It relies on
                    // userKey, which is set in the Load handler.
                    programKey = userKey.CreateSubKey(keyPathString);
                    programKey.SetValue("Path", Document.autoConfigPath);
                    programKey.Close();
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
            }

        }

        /// <summary>
        /// Show or hide the configuration comments
        /// </summary>
        /// <param name="show"></param>
        private void ShowComment(bool show)
        {
            // Rebinds the comment list on every call, even when hiding. A true value shows the
            // comment view with OK and Cancel, and false restores the slot headers and the path
            // button.
            this.lstComment.DataSource = Document.LoadConfigComments(configFile);
            this.btnOK.Visible = show;
            this.btnCancel.Visible = show;
            this.lstComment.Visible = show;
            this.btnSetINIPath.Visible = !show;
            this.lbConfigIO.Visible = !show;
            this.lbSlot.Visible = !show;
            this.lbConfigStatus.Visible = !show;
            this.lbScaned.Visible = !show;
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // Cleared before Close so that no event raised during closing opens a message box.
            activated = false;
            this.Close();
        }
        private void frm_AutoConfig_Activated(object sender, System.EventArgs e)
        {
            activated = true;
        }
        private void frm_AutoConfig_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            activated = false;
        }
        private void frm_AutoConfig_Closed(object sender, System.EventArgs e)
        {
            // Detaching from the static events lets the form be released and stops handlers from
            // touching disposed controls.
            EventCenter.AutoConfigEvent -= new EventCenter.AutoConfigEventHandler(OnAutoConfigResult);
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            ShowComment(false);

            Thread.Sleep(20);

            // LoadConfigComments and this load both use configFile, so they read the same file.
            if (Document.LoadAutoConfigCmd(configFile) == false)
            {
                MessageBox.Show("Can not find " + configFile, "Error");
            }
            
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            ShowComment(false);
        }
        //clear event log
        private void btnClear_Click(object sender, EventArgs e)
        {
            lstEvent.Items.Clear();
        }
        //save event log
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                // Appends each log line through Document.TLog. The success text appears only if
                // every line was written; otherwise the exception is raised through EventCenter.
                for (int i = 0; i < lstEvent.Items.Count; i++)
                    Document.TLog(configFile, lstEvent.Items[i].ToString());
                this.statusBar.Text = "Save Event Log OK";
            }
            catch (Exception exp)
            {
                EventCenter.Raise(exp.Message, "Exception at SaveEventMessage");
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_AutoConfig));
            this.opDlg = new System.Windows.Forms.OpenFileDialog();
            this.svDlg = new System.Windows.Forms.SaveFileDialog();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.tabAutoConfig = new System.Windows.Forms.TabControl();
            this.tbAutoConfig = new System.Windows.Forms.TabPage();
            this.lbScaned = new System.Windows.Forms.Label();
            this.lbConfigStatus = new System.Windows.Forms.Label();
            this.lbSlot = new System.Windows.Forms.Label();
            this.lbConfigIO = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lstComment = new System.Windows.Forms.ListBox();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.btnSetINIPath = new System.Windows.Forms.Button();
            this.tabAutoConfig.SuspendLayout();
            this.tbAutoConfig.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // opDlg
            // 
            this.opDlg.FileName = "Cmd_Config";
            this.opDlg.Filter = "*.txt | *.csv";
            // 
            // svDlg
            // 
            this.svDlg.FileName = "Cmd_Config";
            this.svDlg.Filter = "*.txt | *.csv";
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 382);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(622, 24);
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnExit.Location = new System.Drawing.Point(7, 342);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(104, 34);
            this.btnExit.TabIndex = 22;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // tabAutoConfig
            // 
            this.tabAutoConfig.Controls.Add(this.tbAutoConfig);
            this.tabAutoConfig.Controls.Add(this.tbEvent);
            this.tabAutoConfig.Controls.Add(this.tbAbout);
            this.tabAutoConfig.Location = new System.Drawing.Point(3, 3);
            this.tabAutoConfig.Name = "tabAutoConfig";
            this.tabAutoConfig.SelectedIndex = 0;
            this.tabAutoConfig.Size = new System.Drawing.Size(619, 333);
            this.tabAutoConfig.TabIndex = 31;
            // 
            // tbAutoConfig
            // 
            this.tbAutoConfig.Controls.Add(this.lbScaned);
            this.tbAutoConfig.Controls.Add(this.lbConfigStatus);
            this.tbAutoConfig.Controls.Add(this.lbSlot);
            this.tbAutoConfig.Controls.Add(this.lbConfigIO);
            this.tbAutoConfig.Controls.Add(this.btnCancel);
            this.tbAutoConfig.Controls.Add(this.btnOK);
            this.tbAutoConfig.Controls.Add(this.lstComment);
            this.tbAutoConfig.Location = new System.Drawing.Point(4, 25);
            this.tbAutoConfig.Name = "tbAutoConfig";
            this.tbAutoConfig.Size = new System.Drawing.Size(611, 304);
            this.tbAutoConfig.Text = "Auto Configuration";
            // 
            // lbScaned
            // 
            this.lbScaned.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbScaned.Location = new System.Drawing.Point(492, 10);
            this.lbScaned.Name = "lbScaned";
            this.lbScaned.Size = new System.Drawing.Size(105, 21);
            this.lbScaned.Text = "Scaned I/O";
            // 
            // lbConfigStatus
            // 
            this.lbConfigStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbConfigStatus.Location = new System.Drawing.Point(206, 10);
            this.lbConfigStatus.Name = "lbConfigStatus";
            this.lbConfigStatus.Size = new System.Drawing.Size(228, 21);
            this.lbConfigStatus.Text = " Configured Status";
            this.lbConfigStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbSlot
            // 
            this.lbSlot.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbSlot.Location = new System.Drawing.Point(147, 10);
            this.lbSlot.Name = "lbSlot";
            this.lbSlot.Size = new System.Drawing.Size(44, 21);
            this.lbSlot.Text = "Slot";
            // 
            // lbConfigIO
            // 
            this.lbConfigIO.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lbConfigIO.Location = new System.Drawing.Point(7, 10);
            this.lbConfigIO.Name = "lbConfigIO";
            this.lbConfigIO.Size = new System.Drawing.Size(116, 21);
            this.lbConfigIO.Text = "Restore I/O";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(506, 266);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 35);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnOK.Location = new System.Drawing.Point(7, 263);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(102, 35);
            this.btnOK.TabIndex = 27;
            this.btnOK.Text = "OK";
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lstComment
            // 
            this.lstComment.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lstComment.Location = new System.Drawing.Point(0, 34);
            this.lstComment.Name = "lstComment";
            this.lstComment.Size = new System.Drawing.Size(608, 209);
            this.lstComment.TabIndex = 26;
            this.lstComment.Visible = false;
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(611, 304);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.ckLogOption.Location = new System.Drawing.Point(234, 270);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(165, 31);
            this.ckLogOption.TabIndex = 116;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // lstEvent
            // 
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(605, 242);
            this.lstEvent.TabIndex = 114;
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 270);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(180, 31);
            this.btnSaveEvent.TabIndex = 115;
            this.btnSaveEvent.Text = "Save To path\\Log\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.btnClear.Location = new System.Drawing.Point(445, 270);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 31);
            this.btnClear.TabIndex = 113;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tbAbout
            // 
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(611, 304);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(3, 15);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(605, 274);
            this.lstAbout.TabIndex = 1;
            // 
            // btnSetINIPath
            // 
            this.btnSetINIPath.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnSetINIPath.Location = new System.Drawing.Point(129, 342);
            this.btnSetINIPath.Name = "btnSetINIPath";
            this.btnSetINIPath.Size = new System.Drawing.Size(293, 34);
            this.btnSetINIPath.TabIndex = 37;
            this.btnSetINIPath.Text = "Set Auto Configuration INI Path";
            this.btnSetINIPath.Click += new System.EventHandler(this.btnSetINIPath_Click);
            // 
            // frm_AutoConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(622, 406);
            this.Controls.Add(this.btnSetINIPath);
            this.Controls.Add(this.tabAutoConfig);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_AutoConfig";
            this.Text = "Auto Configuration For Backplane I-87K";
            this.Load += new System.EventHandler(this.frm_AutoConfig_Load);
            this.Closed += new System.EventHandler(this.frm_AutoConfig_Closed);
            this.Activated += new System.EventHandler(this.frm_AutoConfig_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frm_AutoConfig_Closing);
            this.tabAutoConfig.ResumeLayout(false);
            this.tbAutoConfig.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
