/*
 * Finds attached storage devices, identifies each one by running command-line tools from the
 * startup and Plugin folders, and shows the chosen device's data in panels hosted inside one
 * display area of a borderless window. MainForm_Shown hosts the panels, loads the model list and
 * starts timer1, whose ticks lead to scan_active, which runs scan_Devices on a background thread.
 * That thread reads disks from WMI, probes new ones, filters them against the model list and hands
 * results to the device list, changeDevice and the alert code through Invoke. The function buttons
 * are rebuilt from one row of funs_name and active_index each time the active device changes.
 * changeFunctionState(true) and changeFunctionState(false) bracket each scan and panel operation,
 * locking and then restoring the buttons.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Diagnostics;


namespace BrinoMex
{
   
    public partial class MainForm : Form
    {
        /// <summary>
        /// Chosen in the constructor and passed to the diagnostic, performance, erase and alert
        /// panels and to alert_info; every button label is read through its readString.
        /// </summary>
        public Language language = null;
        /// <summary>
        /// Loaded in MainForm_Shown from model.enc or model.txt. A scan drops each non-SD device
        /// whose model and firmware scan_model cannot match, and funs_type depends on its
        /// isCommercial result.
        /// </summary>
        public ModelInfo modelinfo = new ModelInfo();

        /// <summary>
        /// One instance handed to every panel in MainForm_Shown, so all of them work on the same
        /// object.
        /// </summary>
        public Library library = new Library();
        /// <summary>
        /// funs, funs_state and funs_image are parallel by position: funs holds the seven button
        /// slots, funs_state the isEnable values saved by changeFunctionState(true), and funs_image
        /// the seven images in function-number order.
        /// </summary>
        List<PictureBoxClass> funs = new List<PictureBoxClass>();
        List<bool> funs_state = new List<bool>();
        List<Bitmap> funs_image = new List<Bitmap>();
        /// <summary>
        /// Devices found so far. Entries persist across scans and are matched by name, so a disk
        /// that is already listed is not probed again.
        /// </summary>
        List<DeviceData> device_data = new List<DeviceData>();

        /// <summary>
        /// Each panel is created once and reused; function_chnage moves the selected one into
        /// pictureBox_display.
        /// </summary>
        DeviceForm devices = new DeviceForm();
        DeviceInfo device_info = new DeviceInfo();
        Health health_info = new Health();
        SmartForm smart_info = new SmartForm();
        WearOutForm wear_out = new WearOutForm();
        WearOutForm_SD wear_out_sd = new WearOutForm_SD();
        DiagnosticForm diagnostic = new DiagnosticForm();
        SPeedForm performance = new SPeedForm();
        SecurityEraseForm security_erase = new SecurityEraseForm();
        AlertNotifyForm alert_notify = new AlertNotifyForm();
        AlertInfo alert_info = new AlertInfo();

        /// <summary>
        /// Device whose data the panels show. It is set only by changeDevice and reset to null when
        /// a scan finds no devices.
        /// </summary>
        DeviceData data_active = null;
        /// <summary>
        /// Waiting dialog shown during scans; a non-null value means one is already open, so
        /// scan_active does not open a second.
        /// </summary>
        WaittingForm msgForm = null;
        /// <summary>
        /// Serial numbers listed in the alert icon's tooltip, rebuilt after each scan and edited by
        /// update_call.
        /// </summary>
        List<string> enable_list = new List<string>();
        /// <summary>
        /// Counts timer1 ticks up to scanTime; with a 500 ms interval and scanTime 4, a scan starts
        /// about two seconds after timer1 starts.
        /// </summary>
        int iTimeCount;
        int scanTime = 4;

        /// <summary>
        /// scan_stop is true while a scan or panel operation holds the buttons locked. scan_enable
        /// is true only while the device info function (or no function yet) is shown. Both gate the
        /// refresh icon and the minute timer.
        /// </summary>
        bool scan_stop = false;
        bool scan_enable = true;
        /// <summary>
        /// Records whether the last changeDevice call succeeded; initial_screen clears it.
        /// </summary>
        bool swap_function = false;
        /// <summary>
        /// rd_mode comes from a marker file beside the executable; alert_mode comes from a file
        /// named Mail in the same folder.
        /// </summary>
        bool rd_mode = false;
        bool mouse_down = false;
        bool alert_mode = false;

        /// <summary>
        /// Cursor position inside the form when the left button went down; MouseMove keeps this
        /// offset constant while dragging.
        /// </summary>
        int pos_x;
        int pos_y;
        string identify_OSName = "";
        string identify_OSVersions = "";
        Thread scan_thread = null;
       
        ToolTip tooltip = new ToolTip(); 

        /// <summary>
        /// funs_type selects the row, and each column is a function number from 0 to 6 in
        /// funs_image order; an empty string marks a function that row lacks. Row 2 is used for
        /// SD-family devices, row 0 when modelinfo.isCommercial is true, and row 1 otherwise.
        /// </summary>
        string[,] funs_name = new string[3, 7] { 
            { "DEVICE INFO", "HEALTH", "WEAR OUT COUNT", "DIAGNOSTICS SCAN", "PERFORMANCE TEST", "SECURE ERASE", "" }, 
            { "DEVICE INFO", "HEALTH", "WEAR OUT COUNT", "DIAGNOSTICS SCAN", "PERFORMANCE TEST", "SECURE ERASE", "ALERT NOTIFY" }, 
            { "DEVICE INFO", "", "WEAR OUT COUNT", "DIAGNOSTICS SCAN", "PERFORMANCE TEST", "", "" } };
        /// <summary>
        /// Maps each button column to a function number for every funs_type row, with -1 marking
        /// unused columns. Example: row 2, column 1 holds 2, so the second button shows the
        /// wear-out image and opens function 2.
        /// </summary>
        int[,] active_index = new int[3, 7] { 
            { 0, 1, 2, 3, 4, 5, -1}, 
            { 0, 1, 2, 3, 4, 5, 6}, 
            { 0, 2, 3, 4, -1, -1, -1} };
        /// <summary>
        /// Starts at 1, so the first build of the buttons uses the full seven-function row.
        /// </summary>
        int funs_type = 1;
        /// <summary>
        /// Number of button slots created; it must not exceed the seven columns of the two tables.
        /// </summary>
        int funs_count = 7;
        
        /// <summary>
        /// Reads marker files, picks the language and fills funs_image. Buttons and panels are set
        /// up later in MainForm_Shown, once the form is shown.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            label_version.Text = "V" + Application.ProductVersion;

            // Every file in the startup folder is checked by its lower-cased name without
            // extension. For example, RD.flag becomes rd and turns on rd_mode, and cdm.txt sets
            // the performance panel's cdm flag.
            foreach (string fileName in Directory.GetFiles(Application.StartupPath))
            {
                string file_name = Path.GetFileName(fileName).ToLower();
                // Strips the extension by length; GetExtension returns an empty string for a name
                // without a dot, so such names stay whole.
                file_name = file_name.Substring(0, file_name.Length-Path.GetExtension(file_name).Length);

                if (file_name == "rd")
                    rd_mode = true;
                else if (file_name == "cdm")
                    performance.cdm = true;
            }
            // The info icon is shown only in rd_mode, where clicking it opens the model editor
            // instead of the about box.
            pictureBox_Info.Visible = rd_mode;

            //set language
            if (Thread.CurrentThread.CurrentCulture.Name == "ja-JP")
                language = new Language(1);
            else
                language = new Language(0);

            // The order here fixes the function numbering used by active_index and
            // function_chnage: 0 is device info and 6 is alert notify, matching the columns of
            // funs_name row 1.
            funs_image.Add(Properties.Resources.SP_SSD_Lifeguard_drive_info);
            funs_image.Add(Properties.Resources.SP_SSD_Lifeguard_health);
            funs_image.Add(Properties.Resources.SP_SSD_Lifeguard_wear_out);
            funs_image.Add(Properties.Resources.Diagnostics1);
            funs_image.Add(Properties.Resources.SP_SSD_Lifeguard_per_test);
            funs_image.Add(Properties.Resources.SP_SSD_Lifeguard__erase);
            funs_image.Add(Properties.Resources.SP_SSD_Lifeguard_alert);
        }

        /// <summary>
        /// Runs once when the form first appears. It builds the buttons, hosts every panel,
        /// prepares alerts, loads the model list and starts both timers. If no model file loads,
        /// the form closes before any scan.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Alert features depend only on a file named Mail in the startup folder; without it
            // the alert icon is hidden and the alert button stays disabled.
            alert_mode = File.Exists(Path.Combine(Application.StartupPath, "Mail"));
            pictureBox_alert.Visible = alert_mode;

            //background
            this.BackColor = System.Drawing.Color.Lime;
            // Pixels drawn in lime, including back color showing through the background image,
            // become see-through, so the borderless window takes the shape of its image.
            this.TransparencyKey = this.BackColor;
            OperatingSystem osInfo = Environment.OSVersion;
            identify_OSName = GetOSName();
            identify_OSVersions = osInfo.ToString();
            // All seven slots are created with row 1 labels at fixed positions;
            // initial_function_button then relabels, repacks and hides them for the current
            // funs_type.
            for (int i = 0; i < funs_count; i++)
            {
                funs.Add(new PictureBoxClass());
                createFunction(language.readString(funs_name[1,i]), funs_image[i], i);
            }
            // funs_type is still 1 here, so only the OS checks and alert_mode can hide a button.
            initial_function_button(true, true, true);
            // The device list calls back into this form when the user picks a device, toggles
            // button availability or asks for a rescan of the active device.
            devices.change_device = new changeDevice(changeDevice);
            devices.change_state = new changeState(changeState);
            devices.scan_manual = new scanDeviceManual(scan_Device_Manual);
            // The device list sits directly on the main form. The panels below are non-top-level
            // forms, each shown once at (5, 5) and later placed inside pictureBox_display by
            // function_chnage.
            devices.Location = new Point(33, 140);
            devices.TopLevel = false;
            devices.Show();
            this.Controls.Add(devices);

            device_info.library = library;
            device_info.Location = new Point(5, 5);
            device_info.TopLevel = false;
            device_info.Show();
            devices.BringToFront();

            health_info.library = library;
            // health_info and smart_info each get a callback that swaps the other panel into the
            // display area.
            health_info.smart_info = new display_smart(display_smart_info);
            health_info.Location = new Point(5, 5);
            health_info.TopLevel = false;
            health_info.Show();
            health_info.BringToFront();

            smart_info.library = library;
            smart_info.health_info = new display_health(display_health_info);
            smart_info.rd_mode = rd_mode;
            smart_info.Location = new Point(5, 5);
            smart_info.TopLevel = false;
            smart_info.Show();
            smart_info.BringToFront();

            wear_out.library = library;
            wear_out.Location = new Point(5, 5);
            wear_out.TopLevel = false;
            wear_out.Show();
            wear_out.BringToFront();


            wear_out_sd.library = library;
            wear_out_sd.Location = new Point(5, 5);
            wear_out_sd.TopLevel = false;
            wear_out_sd.Show();
            wear_out_sd.BringToFront();

            diagnostic.library = library;
            diagnostic.language = language;
            // Panels that run long operations call changeFunctionState through this delegate to
            // lock and later restore the buttons and the close and info icons.
            diagnostic.change_state = new change_main_state(changeFunctionState);
            diagnostic.Location = new Point(5, 5);
            diagnostic.TopLevel = false;
            diagnostic.Show();
            diagnostic.BringToFront();

            performance.library = library;
            performance.language = language;
            performance.change_state = new change_main_state(changeFunctionState);
            performance.Location = new Point(5, 5);
            performance.TopLevel = false;
            performance.Show();
            performance.BringToFront();

            security_erase.library = library;
            security_erase.language = language;
            security_erase.change_state = new change_main_state(changeFunctionState);
            security_erase.Location = new Point(5, 5);
            security_erase.TopLevel = false;
            security_erase.Show();
            security_erase.BringToFront();

            alert_notify.library = library;
            alert_notify.language = language;
            alert_notify.alert_info = alert_info;
            // The alert panel reports serial numbers to add or remove through update_call, which
            // keeps the tooltip list current.
            alert_notify.update_call = new alert_update(update_call);
            alert_notify.Location = new Point(5, 5);
            alert_notify.TopLevel = false;
            alert_notify.Show();
            alert_notify.BringToFront();

            alert_info.language = language;
            // Alert logs go to a Log folder beside the executable; the folder is created below if
            // it is missing.
            alert_info.log_folder = Path.Combine(Application.StartupPath, "Log");
            alert_info.alert_scan(Path.Combine(Application.StartupPath, "alert.txt"));
            if (!Directory.Exists(alert_info.log_folder))
                Directory.CreateDirectory(alert_info.log_folder);
            // Lets pending paint messages run, so the hosted panels appear before the model file
            // is read.
            Application.DoEvents();

            //loading info 
            string file_enc = Path.Combine(Path.Combine(Application.StartupPath, "Info"), "model.enc");
            string file_txt = Path.Combine(Path.Combine(Application.StartupPath, "Info"), "model.txt");
            timer2.Start();

            // model.enc is tried first, with read_info's second argument true, then model.txt with
            // false. The first file that exists and reads successfully appends its version to the
            // label, for example " D5" when modelinfo.version is 5.
            if (File.Exists(file_enc) && modelinfo.read_info(file_enc, true))
            {
                label_version.Text += string.Format(" D{0}", modelinfo.version);
                // Starting timer1 schedules the first automatic scan about two seconds later.
                timer1.Start();
            }
            else if (File.Exists(file_txt) && modelinfo.read_info(file_txt, false))
            {
                label_version.Text += string.Format(" D{0}", modelinfo.version);
                timer1.Start();
            }
            else
            {
                MessageBox.Show("Model file not exist");
                this.Close();
            }
        }

        /// <summary>
        /// Returns the Caption of the first Win32_OperatingSystem instance from WMI, or an empty
        /// string if the query yields none.
        /// </summary>
        private string GetOSName()
        {
            string windowsProductName = String.Empty;
            ManagementObjectSearcher searcher = new
                    ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem");
            foreach (ManagementObject os in searcher.Get())
            {
                windowsProductName = os["Caption"].ToString();
                break;
            }
            return windowsProductName;
        }

        /// <summary>
        /// Rebuilds the visible buttons for funs_type. It walks the row's columns, skips -1 entries
        /// and disabled functions, and packs the rest into the first slots so no gaps appear;
        /// leftover slots are hidden. security and speed come from the active device, and alert
        /// from the caller.
        /// </summary>
        private void initial_function_button(bool security, bool speed, bool alert)
        {
            int active_index_temp;
            int count = 0;
            for (int i = 0; i < funs.Count; i++)
            {
                // Column i of the current row gives the function number, which selects both the
                // image and the name.
                active_index_temp = active_index[funs_type, i];
                if (active_index_temp != -1)
                {
                    funs[count].InitialImage = funs_image[active_index_temp];
                    funs[count].Image = funs_image[active_index_temp];
                    bool enable = true;
                    if (funs_name[funs_type,active_index_temp] == "SECURE ERASE")
                    {
                        // Secure erase is hidden when the OS version string contains 10 or 6.2
                        // (for example "Microsoft Windows NT 6.2.9200.0"), when the build is 22000
                        // or higher, or when security is false. Otherwise, an active device whose
                        // pATA is true also hides it.
                        if ((identify_OSVersions.IndexOf("10")>-1) || (identify_OSVersions.IndexOf("6.2") > -1) || !security ||
                            Environment.OSVersion.Version.Build >= 22000)//Win11
                            enable = false;
                        else if (data_active != null)
                            if (data_active.pATA == true)
                                enable = false;
                    }
                    else if (funs_name[funs_type, active_index_temp] == "PERFORMANCE TEST")
                        enable = speed;
                    else if (funs_name[funs_type, active_index_temp] == "ALERT NOTIFY")
                        if (alert_mode)
                            enable = alert;
                        else
                            enable =false;

                    // Performance test follows speed; alert notify also needs alert_mode. Each
                    // enabled function takes the next free slot and stores its column i, which
                    // funs_Click maps back to a function number. Example: row 2 with speed false
                    // fills slots 0 to 2 with device info, wear out and diagnostics.
                    if (enable)
                    {
                        funs[count].text = language.readString(funs_name[funs_type, active_index_temp]);
                        funs[count].Visible = true;
                        funs[count].index = i;
                        funs[count].Update();
                        count++;
                    }                                                
                }
            }
            // Slots left over after packing are hidden, so buttons from a longer row do not remain
            // on screen.
            for (; count < funs.Count; count++)
                funs[count].Visible = false;
        }

        /// <summary>
        /// Ignores clicks on disabled or already selected buttons. Otherwise it selects the clicked
        /// button, deselects and redraws all the others, and opens the function its stored column
        /// maps to in the current row.
        /// </summary>
        private void funs_Click(object sender, EventArgs e)
        {
            PictureBoxClass active = sender as PictureBoxClass;

            if (active.isEnable && !active.isSelect)
            {
                active.isSelect = !active.isSelect;
                for (int i = 0; i < funs.Count; i++)
                {
                    if (active != funs[i])
                        funs[i].isSelect = false;
                    funs[i].updateState();
                }
                function_chnage(active_index[funs_type, active.index]);
            }
        }

        /// <summary>
        /// Fills the pre-created slot at index and adds it to the form. Slots stack 58 pixels apart
        /// from y = 182, so index 6 sits at y = 530, and each button takes its bitmap's size.
        /// </summary>
        private void createFunction(String text, Bitmap bmp, int index)
        {
            PictureBoxClass button = funs[index];

            button.index = index;
            button.text = text;
            button.InitialImage = bmp;
            button.Image = bmp;
            button.Location = new System.Drawing.Point(32, 182+index*58);
            button.Size = bmp.Size;
            button.type = 1;
            button.isEnable = true;
            button.font = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.Pixel);
            // Every slot shares funs_Click; the handler uses the slot's index, which
            // initial_function_button rewrites on each rebuild.
            button.Click += funs_Click;
            Controls.Add(button);
        }

        /// <summary>
        /// true locks the UI: it saves each button's isEnable into funs_state, disables every
        /// button and the close and info icons, and sets scan_stop so scans and timers back off.
        /// false restores the saved values by position, so a false call must follow a true call
        /// made with the same number of buttons.
        /// </summary>
        public void changeFunctionState(bool state)
        {
            scan_stop = state;
            if (state)
            {
                // Cleared so that the list holds exactly one entry per button.
                funs_state.Clear();
                for (int i = 0; i < funs.Count; i++)
                {
                    funs_state.Add(funs[i].isEnable);
                    funs[i].isEnable = false;
                }
                pictureBox_Close.Enabled = false;
                pictureBox_Info.Enabled = false;
            }
            else
            {
                for (int i = 0; i < funs.Count; i++)
                    funs[i].isEnable = funs_state[i];

                pictureBox_Close.Enabled = true;
                pictureBox_Info.Enabled = true;
            }
        }

        /// <summary>
        /// Re-probes only the active device on the UI thread when the device list asks for a manual
        /// scan, then refreshes its panels. It is skipped while scan_stop is set, and data_active
        /// must already be set.
        /// </summary>
        private void scan_Device_Manual()
        {
            if (!scan_stop)
            {
                changeFunctionState(true);
                msgForm = new WaittingForm();
                // Centers the waiting dialog on the form. Example: a form at X = 100 with width
                // 800 and a dialog 300 wide gives X = 100 + 250 = 350.
                msgForm.startPos = new Point(this.Location.X + ((this.Size.Width - msgForm.Size.Width) / 2),
                                                this.Location.Y + ((this.Size.Height - msgForm.Height) / 2));
                msgForm.displayStr = language.readString("Scanning");
                msgForm.Show();
                devices.close_Expand();
                // Lets the waiting dialog and the collapsed device list paint before the blocking
                // tool runs.
                Application.DoEvents();

                bool get_id = false;

                // Each device type has its own probe. Plain SD has no case here, so get_id stays
                // false and its panels are not refreshed.
                switch (data_active.type)
                {
                    case (int)TypeDef.ESD:
                        get_id = IsEmbestorSD(data_active.name);
                        break;
                    case (int)TypeDef.PhisonSD:
                        get_id = DoPhisonCommand(data_active.iIndex, ref data_active);
                        break;
                    case (int)TypeDef.HYSD:
                        get_id = DoHyperCommand(data_active.iIndex, ref data_active);
                        break;
                    case (int)TypeDef.NVME:
                        get_id = DoPCIeCommand(data_active.iIndex);
                        break;
                    case (int)TypeDef.NVME_JM:
                        get_id = DoJM_SCSICommand(data_active.iIndex);
                        break;
                    case (int)TypeDef.NVME_ASMedia:
                        get_id = DoASMedia_SCSICommand(data_active.iIndex);
                        break;
                    case (int)TypeDef.USB:
                        get_id = DoATACommand(data_active.iIndex, true);
                        break;
                    case (int)TypeDef.ATA:
                        get_id = DoATACommand(data_active.iIndex, false);
                        break;
                }
                // SD-family types fill the device info and SD wear panels, and only HYSD takes the
                // update_info_hy path. Drive types fill the info, health, SMART and wear panels.
                if (get_id)
                {
                    switch (data_active.type)
                    {
                        case (int)TypeDef.SD:
                        case (int)TypeDef.ESD:
                        case (int)TypeDef.HYSD:
                        case (int)TypeDef.PhisonSD:
                            data_active.getSmart(modelinfo);
                            device_info.update_info_esd(data_active, language);
                            if (data_active.type == (int)TypeDef.ESD || data_active.type == (int)TypeDef.SD || data_active.type == (int)TypeDef.PhisonSD)
                                wear_out_sd.update_info(data_active, language);
                            else
                                wear_out_sd.update_info_hy(data_active, language);
                            break;
                        case (int)TypeDef.USB:
                        case (int)TypeDef.ATA:
                        case (int)TypeDef.NVME:
                        case (int)TypeDef.NVME_JM:
                        case (int)TypeDef.NVME_ASMedia:
                            data_active.getSmart(modelinfo);
                            device_info.update_info(data_active, language);
                            health_info.update_info(data_active, language);
                            smart_info.update_info(data_active, language);
                            wear_out.update_info(data_active, language);
                            break;
                    }
                }
                // The dialog is disposed and set to null before unlocking, so a later scan_active
                // opens a new one.
                msgForm.Dispose();
                msgForm = null;
                changeFunctionState(false);
            }
        }

        /// <summary>
        /// Makes the device whose model and serial both match the active device, optionally
        /// re-probes it, refreshes the panels, chooses funs_type, rebuilds the buttons and opens
        /// device info. If no entry matches, data_active keeps its previous device. A failed probe
        /// only shows the localized Failed message.
        /// </summary>
        private void changeDevice(String device, String sn, bool scan)
        {
            bool status = false;

            for (int i = 0; i < device_data.Count; i++)
                if (device_data[i].model == device && device_data[i].SN == sn)
                {
                    data_active = device_data[i];
                    break;
                }

            // Every type first clears security_erase and speed_test; getSmart runs later, before
            // the buttons are rebuilt. With scan false no tool runs and the stored data is used;
            // plain SD is never probed here.
            switch (data_active.type)
            {
                case (int)TypeDef.SD:
                    data_active.security_erase = false;
                    data_active.speed_test = false;
                    status = true;
                    break;
                case (int)TypeDef.ESD:
                    data_active.security_erase = false;
                    data_active.speed_test = false;
                    if (scan)
                        status = IsEmbestorSD(data_active.name);
                    else
                        status = true;
                    break;
                case (int)TypeDef.PhisonSD:
                    data_active.security_erase = false;
                    data_active.speed_test = false;
                    if (scan)
                        status = DoPhisonCommand(data_active.iIndex, ref data_active);
                    else
                        status = true;
                    break;
                case (int)TypeDef.HYSD:
                    data_active.security_erase = false;
                    data_active.speed_test = false;
                    if (scan)
                        status = DoHyperCommand(data_active.iIndex, ref data_active);
                    else
                        status = true;
                    break;
                case (int)TypeDef.NVME:
                    data_active.security_erase = false;
                    data_active.speed_test = false;
                    if (scan)
                        status = DoPCIeCommand(data_active.iIndex);
                    else
                        status = true;
                    break;
                case (int)TypeDef.NVME_JM:
                    data_active.security_erase = false;
                    data_active.speed_test = false;
                    if (scan)
                        status = DoJM_SCSICommand(data_active.iIndex);
                    else
                        status = true;
                    break;
                case (int)TypeDef.NVME_ASMedia:
                    data_active.security_erase = false;
                    data_active.speed_test = false;
                    if (scan)
                        status = DoASMedia_SCSICommand(data_active.iIndex);
                    else
                        status = true;
                    break;
                case (int)TypeDef.USB:
                    data_active.security_erase = false;
                    data_active.speed_test = false;
                    if (scan)
                        status = DoATACommand(data_active.iIndex, true);
                    else
                        status = true;
                    break;
                case (int)TypeDef.ATA:
                    data_active.security_erase = false;
                    data_active.speed_test = false; 
                    if (scan)
                        status = DoATACommand(data_active.iIndex, false);
                    else
                        status = true;
                    break;
            }
            // Records whether this change succeeded; initial_screen resets it.
            swap_function = status;
            if (status)
            {
                switch (data_active.type)
                { 
                    case (int)TypeDef.SD:
                    case (int)TypeDef.ESD:
                    case (int)TypeDef.HYSD:
                    case (int)TypeDef.PhisonSD:
                        data_active.getSmart(modelinfo);
                        device_info.update_info_esd(data_active, language);
                        if (data_active.type == (int)TypeDef.ESD || data_active.type == (int)TypeDef.SD || data_active.type == (int)TypeDef.PhisonSD)
                            wear_out_sd.update_info(data_active, language);
                        else
                            wear_out_sd.update_info_hy(data_active, language);
                        // SD-family devices use row 2, which has no health, erase or alert
                        // functions.
                        funs_type = 2;
                        break;
                    case (int)TypeDef.USB:
                    case (int)TypeDef.ATA:
                    case (int)TypeDef.NVME:
                    case (int)TypeDef.NVME_JM:
                    case (int)TypeDef.NVME_ASMedia:
                        data_active.getSmart(modelinfo);
                        device_info.update_info(data_active, language);
                        health_info.update_info(data_active, language);
                        smart_info.update_info(data_active, language);
                        wear_out.update_info(data_active, language);
                        alert_notify.update_info(data_active);
                        // Drive types use row 0 when modelinfo.isCommercial reports true for the
                        // matched model, and row 1 otherwise; the alert panel is also given the
                        // device here.
                        funs_type = modelinfo.isCommercial(data_active.model_index) ? 0 : 1;
                        break;
                      
                }

                // alert is passed as false for row 0, which also has no alert column in either
                // table.
                initial_function_button(data_active.security_erase, 
                                        data_active.speed_test,
                                        (funs_type==0)?false:true);

                // Selects the first slot, which holds device info because column 0 of every row
                // maps to function 0, and then shows that function.
                for (int i = 0; i < funs.Count; i++)
                {
                    funs[i].isSelect = (i == 0) ? true : false;
                    funs[i].updateState();
                }
                function_chnage(0);
            }
            else
                MessageBox.Show(language.readString("Failed"));
        }

        /// <summary>
        /// Sets the WinForms Enabled property of every slot. This is separate from the isEnable
        /// flag that changeFunctionState saves and restores.
        /// </summary>
        private void changeState(bool state)
        {
            for (int i = 0; i < funs.Count; i++)
            {
                funs[i].Enabled = state;
            }
        }

        private void pictureBox_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hovering swaps in the highlighted image and leaving restores it; the hide, info and
        /// refresh icons follow the same pattern.
        /// </summary>
        private void pictureBox_Close_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_Close.Image = Properties.Resources.close_button1;
        }

        private void pictureBox_Close_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_Close.Image = Properties.Resources.Close_button;
        }

        /// <summary>
        /// Clicking the tray icon restores and shows the window and hides the icon again;
        /// pictureBox_hide_Click does the reverse.
        /// </summary>
        private void notifyIcon_active_MouseClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Normal;
            Show();
            notifyIcon_active.Visible = false;
        }

        private void pictureBox_hide_Click(object sender, EventArgs e)
        {
            this.Hide();
            notifyIcon_active.Visible = true;
        }

        private void pictureBox_hide_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_hide.Image = Properties.Resources.Hide_button1;
        }

        private void pictureBox_hide_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_hide.Image = Properties.Resources.Hide_button;
        }

        /// <summary>
        /// In rd_mode, opens the model editor modally on the shared modelinfo and closes the main
        /// form once the editor returns. Otherwise, shows the about box in the current language.
        /// </summary>
        private void pictureBox_Info_Click(object sender, EventArgs e)
        {
            if (rd_mode)
            {
                DataForm model_editor = new DataForm();
                model_editor.model_info = modelinfo;
                model_editor.ShowDialog();
                this.Close();
            }
            else
            {
                InformationForm about = new InformationForm();
                about.languag = language;
                about.ShowDialog();
            }
        }

        private void pictureBox_Info_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_Info.Image = Properties.Resources.info_button1;
        }

        private void pictureBox_Info_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_Info.Image = Properties.Resources.info_button;
        }

        /// <summary>
        /// Counts 500 ms ticks and starts a scan when the count reaches scanTime. The refresh icon
        /// and timer2 set the count to scanTime - 1, so the scan starts on the next tick;
        /// scan_active resets the count to 0.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            iTimeCount++;
            if (iTimeCount == scanTime)
            {
                timer1.Stop();
                scan_active();
            }
        }

        /// <summary>
        /// Locks the buttons, shows the waiting dialog if none is open, collapses the device list
        /// and runs scan_Devices on a background thread. scan_Devices itself releases the lock
        /// through Invoke when it ends.
        /// </summary>
        private void scan_active()
        {            
            changeFunctionState(true);

            if (msgForm == null)
            {
                msgForm = new WaittingForm();
                msgForm.startPos = new Point(this.Location.X + ((this.Size.Width - msgForm.Size.Width) / 2),
                                                this.Location.Y + ((this.Size.Height - msgForm.Height) / 2));
                msgForm.displayStr = language.readString("Scanning");
                msgForm.Show();
            }
            devices.close_Expand();
            Application.DoEvents();
            scan_thread = new Thread(scan_Devices);
            // A background thread does not keep the process alive after the window closes.
            scan_thread.IsBackground = true;
            scan_thread.Start();
            
            iTimeCount = 0;
        }

        /// <summary>
        /// Removes earlier tool output from the Plugin folder before a full scan, because several
        /// probes judge success by whether a file such as &lt;index&gt;_smart.txt,
        /// &lt;index&gt;.bin or &lt;index&gt;_smart.bin exists. Matching is by substring, so any
        /// name containing .bin, .id or .txt is removed, test.txt included. A file that cannot be
        /// deleted is skipped.
        /// </summary>
        public void deleteBinFile()
        {
            string folder = Application.StartupPath + "\\Plugin";
            DirectoryInfo dir = new DirectoryInfo(folder);
            foreach (FileInfo fileItem in dir.GetFiles())
            {
                if (fileItem.Name.IndexOf(".bin") > -1 || fileItem.Name.IndexOf(".id") > -1 || fileItem.Name.IndexOf(".txt") > -1)
                {
                    try
                    {
                        fileItem.Delete();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Re-reads one disk from WMI, chosen by the index already stored in data, and rewrites its
        /// name and partition count. scan_Devices calls it after the SD probe and its three-second
        /// wait, so the stored name and partition count are those WMI reports at that point.
        /// </summary>
        private void second_scan(ref DeviceData data)
        {
            using (ManagementClass mc = new ManagementClass("Win32_Diskdrive"))
            {
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    try
                    {
                        string deviceName = "";
                        decimal deviceSize;
                        String pathRef = mo["DeviceId"].ToString();
                        int strLen = "\\\\.\\PHYSICALDRIVE".Length;
                        // DeviceId has the form \\.\PHYSICALDRIVE3; skipping the 17-character
                        // prefix leaves 3.
                        int iIndex = Int32.Parse(pathRef.Substring(strLen, pathRef.Length - strLen));
                        if (iIndex == data.iIndex)
                        {
                            if (mo["TotalSectors"] != null)
                                deviceSize = decimal.Parse(mo["TotalSectors"].ToString()) * 512;

                            // The name is the disk index followed by each logical drive name
                            // reached through the disk's partitions, for example "3 E: F:". A disk
                            // with no lettered volumes is just "3".
                            deviceName += iIndex;
                            ManagementObjectCollection disk_partitions = mo.GetRelated("Win32_DiskPartition");
                            foreach (ManagementObject partition in disk_partitions)
                            {
                                ManagementObjectCollection logical_disks = partition.GetRelated("Win32_LogicalDisk");
                                foreach (ManagementBaseObject logical_disk in logical_disks)
                                {
                                    deviceName += " ";
                                    deviceName += logical_disk["Name"].ToString();
                                }
                            }
                            data.name = deviceName;
                            data.iPartition = Int32.Parse(mo["Partitions"].ToString());
                        }
                   }
                    catch
                    { 
                    }
                }                
            }
        }
        
        /// <summary>
        /// Runs on the background scan thread. It unmarks all known devices, enumerates WMI disks,
        /// re-marks known ones by name and classifies new ones with probes. It then drops vanished
        /// or unmatched devices, writes info.txt and passes the list to the device panel. Selection
        /// refresh, the empty screen, alert updates and unlocking run through Invoke, which waits
        /// for the UI thread.
        /// </summary>
        private void scan_Devices()
        {
            string file_info = Path.Combine(Application.StartupPath, "info.txt");
            string data_info = "";
            // Each device still present is re-marked during enumeration; clear_device_data later
            // removes those left false.
            for (int i = 0; i < device_data.Count; i++)
                device_data[i].check = false;

            deleteBinFile();

            using (ManagementClass mc = new ManagementClass("Win32_Diskdrive"))
            {
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    try
                    {
                        string deviceName = "";

                        String pathRef = mo["DeviceId"].ToString();
                        int strLen = "\\\\.\\PHYSICALDRIVE".Length;
                        int iIndex = Int32.Parse(pathRef.Substring(strLen, pathRef.Length - strLen));
                        decimal deviceSize = 0;

                        if (mo["TotalSectors"] != null)
                            deviceSize = decimal.Parse(mo["TotalSectors"].ToString()) * 512;
                        deviceName += iIndex;

                        ManagementObjectCollection disk_partitions = mo.GetRelated("Win32_DiskPartition");
                        foreach (ManagementObject partition in disk_partitions)
                        {
                            ManagementObjectCollection logical_disks = partition.GetRelated("Win32_LogicalDisk");
                            foreach (ManagementBaseObject logical_disk in logical_disks)
                            {
                                deviceName += " ";
                                deviceName += logical_disk["Name"].ToString();
                            }
                        }

                        // A known name means the same disk with the same letters is still present,
                        // so it is kept without running any probe. A disk whose letters changed
                        // gets a new name and is probed as new.
                        bool check = false;
                        for (int i = 0; i < device_data.Count; i++)
                            if (device_data[i].name == deviceName)
                            {
                                device_data[i].check = true;
                                check = true;
                                break;
                            }

                        if (check)
                            continue;

                        // -1 means unclassified; the probes below set a TypeDef value, and only
                        // classified disks are kept.
                        DeviceData data = new DeviceData();
                        data.type = -1;
                        data.check = true;
                        data.dTotalBytes = deviceSize;
                        data.iIndex = iIndex;
                        data.iPartition = Int32.Parse(mo["Partitions"].ToString());
                        data.root = Application.StartupPath + "\\Plugin";
                        data.identify_OSVersions = identify_OSVersions;
                        data.name = deviceName;
                        data.id_get = false;
                        data.model_info = modelinfo;

                        // Classification is one else-if chain on WMI InterfaceType, MediaType and
                        // Model. Branches whose probes run inside the block (this one, fixed SCSI
                        // and removable USB) end the chain even when their probes fail; branches
                        // with the probe in the condition fall through. Here a USB disk with the
                        // fixed model marker runs the SD probe, waits 3 seconds and is re-read.
                        if (mo["InterfaceType"].ToString() == "USB" && 
                            mo["Model"].ToString().IndexOf("SMI SM333") != -1)
                        {
                            if (SCSI_SM333(iIndex))
                            {                            
                                data.type = (int)TypeDef.SD;
                                Thread.Sleep(3000);
                                second_scan(ref data);
                            }
                        }
                        else if (mo["InterfaceType"].ToString() == "SCSI" &&
                            (mo["MediaType"].ToString() == "Fixed hard disk media") )
                        {
                            // Fixed SCSI disks try the PCIe tool first, then the ATA tool.
                            if (DoPCIeCommand(iIndex))
                                data.type = (int)TypeDef.NVME;
                            else if (DoATACommand(iIndex, false))
                                data.type = (int)TypeDef.ATA;
                        }
                        else if (mo["InterfaceType"].ToString() == "USB" && 
                                 mo["MediaType"].ToString() == "Removable Media")
                        {
                            // The letter-based SD check runs only when WMI reports partitions,
                            // because it reads the drive letter from the name. The other two
                            // probes then run in turn while type is still -1.
                            int partitions = 0;
                            if (mo["Partitions"] != null)
                                partitions = Int32.Parse(mo["Partitions"].ToString());
                            if (partitions != 0)
                            {
                                try
                                {                                    
                                    // The try keeps a failure of this probe, such as a name
                                    // without a letter, from skipping the probes that follow.
                                    if (IsEmbestorSD(deviceName))
                                        data.type = (int)TypeDef.ESD;
                                }
                                catch { }
                            }
                            if (data.type == -1 && DoPhisonCommand(iIndex, ref data))
                                data.type = (int)TypeDef.PhisonSD;
                            // DoDriveCheck can take about five seconds while it waits for its
                            // output files.
                            if (data.type == -1 && DoDriveCheck(iIndex))
                                data.type = (int)TypeDef.HYSD;
                        }
                        else if (mo["InterfaceType"].ToString() == "SCSI" && 
                                 mo["MediaType"].ToString() == "External hard disk media" && 
                                 DoJM_SCSICommand(iIndex))
                            data.type = (int)TypeDef.NVME_JM;
                        else if (mo["InterfaceType"].ToString() == "SCSI" && 
                                 mo["MediaType"].ToString() == "External hard disk media" &&
                                 DoASMedia_SCSICommand(iIndex))
                            data.type = (int)TypeDef.NVME_ASMedia;
                        else if (mo["MediaType"].ToString().IndexOf("Removable Media") == -1 &&
                                 DoATACommand(iIndex, false))
                            data.type = (int)TypeDef.ATA;
                        else if (mo["MediaType"].ToString().IndexOf("Removable Media") == -1 &&
                                 DoATACommand(iIndex, true))
                            data.type = (int)TypeDef.USB;
                        else if (mo["InterfaceType"].ToString() == "USB" &&
                                 mo["MediaType"].ToString() == "External hard disk media")
                        {
                            // Reached only by USB external disks that failed the ATA and SCSI
                            // smart probes above. The USB hub listing returns a comma-separated
                            // string for the disk, and the bridge probe runs only when its first
                            // field equals the fixed value here.
                            usb_hub_info[] hub_info = null;
                            USBIO usbio = new USBIO();
                            string vid_pid = usbio.DeviceList(ref hub_info, iIndex);
                            if (vid_pid != "")
                            {
                                string[] vid_and_pid = vid_pid.Split(new Char[] { ',' });
                                if (vid_and_pid[0] == "152D")
                                    if (DoJM_SCSICommand(iIndex))
                                        data.type = (int)TypeDef.NVME_JM;
                            }
                        }

                        // Unclassified disks are not stored, so they are enumerated and probed
                        // again on every scan.
                        if (data.type != -1)
                            device_data.Add(data);
                    }
                    catch
                    {
                    }
                }
            }

            // Entries whose id_get is still false get getInfo.
            if (device_data.Count > 0)
            {
                for (int i = 0; i < device_data.Count; i++)
                {
                    if (!device_data[i].id_get)
                        device_data[i].getInfo();
                }

                // Removes devices that did not appear in this enumeration.
                clear_device_data();            
                if (device_data.Count > 0)
                {
                    Action refresh_view = null;
                    // Walks backward so RemoveAt(i) never shifts an entry not yet visited. Each
                    // info line is appended before the model check, so info.txt also lists devices
                    // that are then dropped, in reverse list order.
                    for (int i = (device_data.Count - 1); i >= 0; --i)
                    {
                        data_info += String.Format("{0},{1},{2},{3}",
                                            device_data[i].name,
                                            device_data[i].model,
                                            device_data[i].FW,
                                            device_data[i].SN) + Environment.NewLine;
                        // The three SD types tested here skip the model list. Every other type,
                        // HYSD included, must match a model and firmware or is removed.
                        if (device_data[i].type != (int)TypeDef.SD && device_data[i].type != (int)TypeDef.ESD && device_data[i].type != (int)TypeDef.PhisonSD )
                        {
                            int model_index = modelinfo.scan_model(device_data[i].model, device_data[i].FW);

                            if (model_index != -1)
                            {
                                device_data[i].model_index = model_index;
                                // display is taken from the model table's Display column for that
                                // row; getSmart runs only for the drive types, not for HYSD.
                                device_data[i].display = modelinfo.model_data.Tables[0].Rows[model_index][(int)ColumnsValue.Display].ToString();
                                switch (device_data[i].type)
                                {
                                    case (int)TypeDef.USB:
                                    case (int)TypeDef.ATA:
                                    case (int)TypeDef.NVME:
                                    case (int)TypeDef.NVME_JM:
                                    case (int)TypeDef.NVME_ASMedia:
                                        device_data[i].getSmart(modelinfo);
                                        break;
                                }
                            }
                            else
                                device_data.RemoveAt(i);
                        }                       
                    }

                    List<string> temp_model = new List<string>();
                    List<string> temp_display = new List<string>();
                    List<string> temp_sn = new List<string>();

                    for (int i = 0; i < device_data.Count; i++)
                    {
                        temp_model.Add(device_data[i].model);
                        // An empty or null display name falls back to the model string.
                        if (device_data[i].display != null && device_data[i].display != "")
                            temp_display.Add(device_data[i].display);
                        else
                            temp_display.Add(device_data[i].model);
                        temp_sn.Add(device_data[i].SN);
                    }
                       
                    // The device panel receives the new lists. A result below 2 triggers a UI
                    // refresh, and a result of 1 also re-selects the panel's current device with a
                    // fresh probe.
                    int status = devices.updateNames(temp_model, temp_display, temp_sn);

                    if (status < 2)
                    {
                        if (refresh_view == null)
                        {
                            refresh_view = delegate ()
                            {
                                pictureBox_display.Controls.Clear();
                                for (int i = 0; i < funs.Count; i++)
                                {
                                    funs[i].isSelect = false;
                                    funs[i].updateState();
                                }
                                // changeDevice runs on the UI thread here because the delegate is
                                // passed to Invoke.
                                if (status == 1)
                                    this.changeDevice(devices.current, devices.sn, true);
                            };
                        }
                        this.Invoke(refresh_view);
                    }
                }
            }
            // info.txt is rewritten on every scan, with one "name,model,FW,SN" line per device;
            // when no devices were found it becomes empty.
            File.WriteAllText(file_info, data_info);
            enable_list.Clear();
            // With no devices left, the active device is cleared, the device list and display are
            // reset, and the alert scroll bar is hidden.
            if (device_data.Count == 0)
            {
                data_active = null;
                Action show_initial_screen = delegate ()
                {
                    initial_screen();
                };
                this.Invoke(show_initial_screen);
                
                Action hide_alert_scroll = delegate ()
                {
                    vScrollBar_alert.Visible = false;
                };
                this.Invoke(hide_alert_scroll);
            }
            else
            {
                // On the UI thread, each device whose alert_compare result is non-empty adds its
                // serial to enable_list. Then every serial queued in alert_info.active_list is
                // processed against the matching devices, and the queue is cleared.
                Action update_alerts = delegate ()
                {
                    for (int i = 0; i < device_data.Count; i++)
                        if (alert_info.alert_compare(device_data[i]) != "")
                            enable_list.Add(device_data[i].SN);

                    if (alert_info.active_list.Count > 0)
                    {
                        for (int i = 0; i < alert_info.active_list.Count; i++)
                        {
                            for (int j = 0; j < device_data.Count; j++)
                            {
                                if (alert_info.active_list[i] == device_data[j].SN)
                                {
                                    alert_info.process_alert(device_data[j]);
                                }
                            }
                        }
                        alert_info.active_list.Clear();
                    }
                        
                };
                this.Invoke(update_alerts);
            }

            // Runs last in every case: it closes the waiting dialog and releases the lock taken by
            // scan_active, even when no devices were found.
            this.Invoke(new Action(() =>
            {
                if (msgForm != null)
                {
                    msgForm.Dispose();
                    msgForm = null;
                }
                changeFunctionState(false);
            }));
        }

        /// <summary>
        /// Removes, working backward from the end, each device whose check flag stayed false during
        /// this scan.
        /// </summary>
        private void clear_device_data()
        {
            if (device_data.Count > 0)
                for (int i = (device_data.Count - 1); i >= 0; --i)
                {
                    if (!device_data[i].check)
                        device_data.RemoveAt(i);
                }
        }

        /// <summary>
        /// Empties the device list and the display, deselects every button and clears
        /// swap_function; used when a scan finds nothing.
        /// </summary>
        private void initial_screen()
        {
            List<string> empty = new List<string>();
            devices.updateNames(empty, empty, empty);
            pictureBox_display.Controls.Clear();
            for (int i = 0; i < funs.Count; i++)
            {
                funs[i].isSelect = false;
                funs[i].updateState();
            }
            swap_function = false;
        }

        /// <summary>
        /// Shows function index, from 0 (device info) to 6 (alert notify), in pictureBox_display,
        /// replacing what was there. Only function 0 sets scan_enable, so automatic and manual
        /// rescans are allowed only while device info is shown; the alert icon is then updated to
        /// match.
        /// </summary>
        private void function_chnage(int index)
        {
            vScrollBar_alert.Visible = false;
            pictureBox_display.Controls.Clear();
            switch (index)
            {
                case 0:
                    pictureBox_display.Controls.Add(device_info);
                    // With no active device, functions 0 to 2 show their initial state; functions
                    // 3 to 5 receive data_active even when it is null.
                    if (data_active == null)
                        device_info.initial(language);
                    scan_enable = true;
                    break;
                case 1:
                    pictureBox_display.Controls.Add(health_info);
                    if (data_active == null)
                        health_info.initial(language);

                    scan_enable = false;
                    break;
                // Drive types use wear_out and the four SD-family types use wear_out_sd; with no
                // device, wear_out shows its initial state.
                case 2:                    
                    scan_enable = false;
                    if (data_active == null)
                    {
                        pictureBox_display.Controls.Add(wear_out);
                        wear_out.initial(language);
                    }
                    else if (data_active.type != (int)TypeDef.SD && data_active.type != (int)TypeDef.ESD && data_active.type != (int)TypeDef.HYSD && data_active.type != (int)TypeDef.PhisonSD)
                        pictureBox_display.Controls.Add(wear_out);
                    else
                        pictureBox_display.Controls.Add(wear_out_sd);
                    break;
                case 3:
                    scan_enable = false;
                    pictureBox_display.Controls.Add(diagnostic);
                    diagnostic.initial(data_active);
                    break;
                case 4:
                    scan_enable = false;
                    pictureBox_display.Controls.Add(performance);
                    performance.initial(data_active);
                    break;
                case 5:
                    scan_enable = false;
                    pictureBox_display.Controls.Add(security_erase);
                    security_erase.initial(data_active);
                    break;
                case 6:
                    scan_enable = false;
                    pictureBox_display.Controls.Add(alert_notify);
                    // The scroll range is the panel height minus the bar height: an 800-pixel
                    // panel with the 419-pixel bar gives a maximum of 381.
                    vScrollBar_alert.Maximum = alert_notify.Size.Height - vScrollBar_alert.Size.Height;
                    vScrollBar_alert.Visible = true;
                    break;
            }
            alert_state();
            pictureBox_display.Update();
        }

        /// <summary>
        /// The lit alert icon means rescans are currently allowed.
        /// </summary>
        private void alert_state()
        {
            pictureBox_alert.BackgroundImage = scan_enable ? Properties.Resources.Alert_light : Properties.Resources.Alert_gray;
        }
        //SM33X
        private bool SCSI_SM333(int iIndex)
        {
            // Runs the SCSI tool with -SD on the disk; success means non-empty output without the
            // lowercase word error.
            string folder = Application.StartupPath + "\\Plugin";

            Process process = new Process();
            process.StartInfo.FileName = folder + "\\SCSICmd.exe";
            process.StartInfo.Arguments = "-dsk " + iIndex + " -SD";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Verb = "runas";
            process.Start();
            // Output is read to the end before WaitForExit, so a full pipe cannot stall the tool
            // while this side waits for it to exit.
            string read = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            if (read != "" && read.IndexOf("error") == -1)
                return true;
            return false;
        }

        /// <summary>
        /// Requests SMART data with "-dsk &lt;index&gt; -smart", through the SCSI tool for USB or
        /// the ATA tool otherwise. USB succeeds on non-empty output without error; ATA succeeds on
        /// non-empty output without "HDD ID failed".
        /// </summary>
        private bool DoATACommand(int iIndex, bool IsUSB)
        {
            string folder = Application.StartupPath + "\\Plugin";

            Process process = new Process();
            if (IsUSB)
                process.StartInfo.FileName = folder + "\\SCSICmd.exe";
            else
                process.StartInfo.FileName = folder + "\\ATATest.exe";
            process.StartInfo.Arguments = "-dsk " + iIndex + " -smart";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Verb = "runas";
            process.Start();
            string read = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            if (IsUSB)
            {
                if (read != "" && read.IndexOf("error") == -1)
                    return true;
            }
            else
            {
                if (read != "" && read.IndexOf("HDD ID failed")==-1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// device_name is the scan's deviceName, such as "3 E:". names[0] names the saved output file and names[1]
        /// is passed to the tool. Success saves the output as "&lt;index&gt;.txt", or
        /// "&lt;index&gt;-i.txt" from the second tool, which needs "MP" in its output.
        /// </summary>
        private bool IsEmbestorSD(String device_name)
        {
            // A name with no drive letter, such as "3", has no names[1] and makes this throw;
            // scan_Devices calls it only for partitioned disks and inside a try.
            string[] names = device_name.Split(new Char[] { ' ' });
            bool status = false;
            string folder = Application.StartupPath + "\\Plugin";

            Process process = new Process();
            process.StartInfo.FileName = folder + "\\EmbestorSD.exe";
            process.StartInfo.Arguments = names[1] + " -c";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Verb = "runas";
            process.Start();
            string read = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            if (read.IndexOf("Error Message") == -1 && read != "")
            {
                File.WriteAllText(Path.Combine(folder, names[0] + ".txt"), read);
                status = true;
            }
            else
            {
                // The second tool reuses the same Process and StartInfo, so the hidden-window and
                // redirected-output settings carry over.
                process.StartInfo.FileName = folder + "\\IT1232\\EmbestorIT1232.exe";
                process.StartInfo.Arguments = names[1] + " -c";
                process.Start();
                read = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                process.Close();
                // Here success needs the output to contain MP, whereas the first tool's output
                // must lack "Error Message".
                if (read.IndexOf("MP") > -1 && read != "")
                {
                    File.WriteAllText(Path.Combine(folder, names[0] + "-i.txt"), read);
                    status = true;
                }
            }
            return status;
        }
        //PCIe
        private bool DoPCIeCommand(int iIndex)
        {
            // Requests SMART and identify data. The only failure sign checked is GetLastError in
            // the output, so empty output counts as success.
            string folder = Application.StartupPath + "\\Plugin";

            Process process = new Process();
            process.StartInfo.FileName = folder + "\\PCIECMD.exe";
            process.StartInfo.Arguments = "-dsk " + iIndex + " -getsmart -getid";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Verb = "runas";
            process.Start();
            string read = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            if (read.IndexOf("GetLastError") == -1)
                return true;
            return false;
        }

        /// <summary>
        /// Launches DriveCheck from the startup folder, not Plugin, and judges success by files
        /// rather than output: both Plugin\&lt;index&gt;_smart.bin and Plugin\&lt;index&gt;.bin
        /// must appear within ten checks 500 ms apart, about five seconds in all.
        /// </summary>
        private bool DoDriveCheck(int iIndex)
        {
            string smart_file = string.Format("{0}\\Plugin\\{1}_smart.bin", Application.StartupPath, iIndex);
            string id_file = string.Format("{0}\\Plugin\\{1}.bin", Application.StartupPath, iIndex);

            Process process = new Process();
            process.StartInfo.FileName = Application.StartupPath + "\\DriveCheck.exe";
            process.StartInfo.Arguments = string.Format("Drive={0}", iIndex);
            process.EnableRaisingEvents = true;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;
            process.Start();
            bool status = false;
            for (int i = 10; i > 0; --i)
            {
                Thread.Sleep(500);
                if (File.Exists(smart_file) && File.Exists(id_file))
                {
                    status = true;
                    break;
                }
            }
            // A checker still running after the wait is killed, along with any process whose name
            // contains hyLifeTimeInfo, the tool DoHyperCommand also launches.
            if (!process.HasExited)
            {
                process.Kill();
                process.Dispose();
                Process[] ps = Process.GetProcesses();
                foreach (Process p in ps)
                {
                    if (p.ProcessName.IndexOf("hyLifeTimeInfo") > -1)
                    {
                        p.Kill();
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Passes the first character of the drive letter and the disk index, for example "-disk=E
        /// -device=3", waits for the tool, and succeeds only if Plugin\&lt;index&gt;_smart.txt then
        /// exists; deleteBinFile clears that file before each full scan.
        /// </summary>
        private bool DoPhisonCommand(int iIndex, ref DeviceData device)
        {
            String[] name = device.name.Split(new Char[] { ' ' });
            string folder = Application.StartupPath + "\\Plugin";
            // A drive without a letter has nothing to pass, so the next probe gets it.
            if (name.Length < 2)
                return false;

            Process process = new Process();
            process.StartInfo.FileName = folder + "\\Phison_Smart.exe";
            process.StartInfo.Arguments = "-disk=" + name[1].Substring(0,1)+ " -device=" + iIndex;
            process.StartInfo.Verb = "runas";
            process.Start();
            process.WaitForExit();
            process.Close();
            string output_file = Path.Combine(folder, String.Format("{0}_smart.txt", iIndex));
            if (File.Exists(output_file))
                return true;
            return false;
        }

        /// <summary>
        /// Appends text to Plugin\test.txt, with a blank line between entries, by reading and
        /// rewriting the whole file; deleteBinFile removes the file at each full scan.
        /// </summary>
        private void write_report(string text)
        {
            string data = "";
            string folder = Application.StartupPath + "\\Plugin" ;
            string report = Path.Combine(folder, "test.txt");
            if (File.Exists(report))
            {
                data = File.ReadAllText(report);
                data += "\r\n\r\n";
            }
            data += text;
            File.WriteAllText(report, data);
        }

        //To Get Smart of hyper Controller
        private bool DoHyperCommand(int iIndex, ref DeviceData device)
        {
            // Two tool runs in sequence: lifeTimeInfo writes <index>_smart.bin, and only if its
            // output contains neither "failed to open" nor "Runtime Version" does firmwareVersion
            // write <index>.bin. Success then needs the second output to lack "failed to". Both
            // outputs go to test.txt, and the files are the ones DoDriveCheck waits for.
            string folder = Application.StartupPath + "\\Plugin" ;

            Process process = new Process();
            process.StartInfo.FileName = folder + "\\hyLifeTimeInfo.exe";
            // -file gets the quoted full path, for example ...\Plugin\3_smart.bin for disk 3.
            process.StartInfo.Arguments = String.Format("-device={0} -cmd=lifeTimeInfo -file=\"{1}\\{0}_smart.bin\" -b", iIndex, folder);//write smart to file
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Verb = "runas";
            process.Start();
            string read = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            write_report(read);
            string[] read_line = read.Replace("\r", "").Split('\n');
            if (read.IndexOf("failed to open") == -1 && read.IndexOf("Runtime Version")==-1)
            {
                //To get FW and Model
                process = new Process();
                process.StartInfo.FileName = folder + "\\hyLifeTimeInfo.exe";
                process.StartInfo.Arguments = String.Format("-device={0} -cmd=firmwareVersion -file=\"{1}\\{0}.bin\" -b", iIndex, folder);
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.Verb = "runas";
                process.Start();
                string read_get_id = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                process.Close();
                write_report(read_get_id);
                read_line = read_get_id.Replace("\r", "").Split('\n');
                if ( read_get_id.IndexOf("failed to")==-1)
                    return true;
                return false;
            }
            return false;            
        }

        //JM 20353
        private bool DoJM_SCSICommand(int iIndex)
        {
            // Runs the SCSI tool with the switch shown; any output without error, empty output
            // included, counts as success. scan_Devices uses it to mark NVME_JM.
            string folder = Application.StartupPath + "\\Plugin";

            Process process = new Process();
            process.StartInfo.FileName = folder + "\\SCSICmd.exe";
            process.StartInfo.Arguments = "-dsk " + iIndex + " -pcieJMicron";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Verb = "runas";
            process.Start();
            string read = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            if ( read.IndexOf("error") == -1)
                return true;
            return false;
        }

        //AS2115/2117
        private bool DoASMedia_SCSICommand(int iIndex)
        {
            // Same check as the previous probe with a different switch; success marks the other
            // bridge NVMe type in scan_Devices.
            string folder = Application.StartupPath + "\\Plugin";

            Process process = new Process();
            process.StartInfo.FileName = folder + "\\SCSICmd.exe";
            process.StartInfo.Arguments = "-dsk " + iIndex + " -pcieASMedia";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.Verb = "runas";
            process.Start();
            string read = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            if (read.IndexOf("error") == -1)
                return true;
            return false;
        }

        /// <summary>
        /// Callback given to health_info; it replaces the display content with the SMART panel.
        /// </summary>
        private void display_smart_info()
        {
            pictureBox_display.Controls.Clear();
            pictureBox_display.Controls.Add(smart_info);
            pictureBox_display.Update();
        }

        /// <summary>
        /// Callback given to smart_info; it switches the display back to the health panel.
        /// </summary>
        private void display_health_info()
        {
            pictureBox_display.Controls.Clear();
            pictureBox_display.Controls.Add(health_info);
            pictureBox_display.Update();
        }

        /// <summary>
        /// A left-button press starts a window drag and records the cursor offset within the form.
        /// </summary>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                pos_x = e.X;
                pos_y = e.Y;
                mouse_down = true;
            }
        }

        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                mouse_down = false;
        }

        /// <summary>
        /// Moves the form so the grab point stays under the cursor. Example: with Left 200 and Top
        /// 50, a grab at (100, 20) and the cursor now at (130, 25), the form moves to (230, 55).
        /// </summary>
        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouse_down)
            {
                int X = this.Left + e.X - pos_x;
                int Y = this.Top + e.Y - pos_y;
                this.Location = new Point(X, Y);
            }
        }

        /// <summary>
        /// Schedules a scan on the next timer1 tick, about 500 ms later, only while device info is
        /// shown and no scan or operation is running.
        /// </summary>
        private void pictureBox_refresh_Click(object sender, EventArgs e)
        {
            if (scan_enable && !scan_stop)
            {
                iTimeCount = scanTime - 1;
                timer1.Start();
            }
        }

        /// <summary>
        /// Scrolls by moving the alert panel up by the bar's value inside the display area.
        /// </summary>
        private void vScrollBar_alert_ValueChanged(object sender, EventArgs e)
        {
            alert_notify.Location = new Point(alert_notify.Location.X, -vScrollBar_alert.Value);
        }

        /// <summary>
        /// Every 60 seconds, when alerts are on, rescans are allowed and alert_info.scan_check
        /// returns true, schedules a scan on the next timer1 tick.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (scan_enable && !scan_stop && alert_mode && alert_info.scan_check())
            {
                iTimeCount = scanTime - 1;
                timer1.Start();
            }
        }

        /// <summary>
        /// Adds sn when add is true and it is missing, or removes it when add is false and it is
        /// present; after the search, i equals Count when sn was not found. This path never adds
        /// duplicates.
        /// </summary>
        private void update_call(bool add, string sn)
        {
            int i = 0;
            for (; i < enable_list.Count; i++)
            {
                if (sn == enable_list[i])
                    break;
            }
            if (add && (i == enable_list.Count))
                enable_list.Add(sn);
            else if( !add && (i != enable_list.Count))
                enable_list.RemoveAt(i);
        }

        /// <summary>
        /// The tooltip shows for 4 seconds; while rescans are allowed it lists each serial in
        /// enable_list on its own line.
        /// </summary>
        private void pictureBox_alert_MouseEnter(object sender, EventArgs e)
        {
            string tip_text = scan_enable ? language.readString("Alert enable") : language.readString("Alert disable");
            if (scan_enable)
                for (int i = 0; i < enable_list.Count; i++)
                {
                    tip_text += Environment.NewLine + enable_list[i];
                }

            tooltip.Show(tip_text, pictureBox_alert, 4000);
        }

        private void pictureBox_refresh_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_refresh.BackgroundImage = Properties.Resources.SP_SSD_Scan1;
        }

        private void pictureBox_refresh_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_refresh.BackgroundImage = Properties.Resources.SP_SSD_Scan;
        }

    }
}
