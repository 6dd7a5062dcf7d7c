/*
 * Edits either the CANopen system settings or the COM port settings through the same four labelled
 * combo boxes, chosen by IsSystem. The constructor fills the lists and selects the current values,
 * from the passed struct in system mode or from module.comport in COM mode. WriteSetting maps the
 * selections back into a settings struct by the same index rules. In COM mode, OK hands the four
 * indexes to MainForm setters. A timer polls a module flag so that disconnect can close the COM
 * window, and closing that window clears its open count.
 */
using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    /// <summary>
    /// The CANopen system settings (IsSystem true, modal) or the COM port settings (false,
    /// modeless); the same four combo boxes serve both.
    /// </summary>
    public partial class CPSetting : Form
    {
        MainForm mainform;
        bool IsSystem;
        /// <summary>
        /// Order matches comboBox1 in COM mode; a baud not listed gives -1 from Array.IndexOf, and
        /// SetIndex then selects 2400.
        /// </summary>
        static readonly uint[] ComBaud = { 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        public CPSetting(ref STRUC_CANopenCommonParas setting, MainForm mainform, bool IsSystem)
        {
            InitializeComponent();
            this.mainform = mainform;
            this.IsSystem = IsSystem;
            CModule m = mainform.module;
            if (IsSystem)
            {
                Text = "CANopen System Setting";
                label1.Text = "Device Count";
                label2.Text = "CANopen Baud (kbps)";
                label3.Text = "Message Interval";
                label4.Text = "Boot-Up Delay";
                comboBox1.Items.AddRange(m.CANopen_Dev_name);
                // The eight CANopen rates in kbit/s, item i being GetCANopenBaud(i).
                for (byte i = 0; i < 8; i++)
                    comboBox2.Items.Add(mainform.GetCANopenBaud(i).ToString());
                comboBox3.Items.AddRange(m.CANopen_Timeout_name);
                comboBox4.Items.AddRange(m.CANopen_BootUpDelay_name);
                // Value v sits at index v - 1; 0 (unset) selects the first entry.
                SetIndex(comboBox1, setting.device_Cnt - 1);
                // The stored rate is matched by its text, so a rate missing from the list gives -1
                // and selects the first entry.
                SetIndex(comboBox2, comboBox2.Items.IndexOf(setting.baud.ToString()));
                SetIndex(comboBox3, setting.Timeoutval - 1);
                SetIndex(comboBox4, setting.BootUpDelayval - 1);
            }
            else
            {
                Text = "COM Port Setting";
                label1.Text = "Baud Rate";
                label2.Text = "Data Bits";
                label3.Text = "Stop Bits";
                label4.Text = "Parity";
                foreach (uint b in ComBaud)
                    comboBox1.Items.Add(b.ToString());
                comboBox2.Items.AddRange(new object[] { "7", "8" });
                comboBox3.Items.AddRange(new object[] { "1", "2" });
                comboBox4.Items.AddRange(new object[] { "None", "Odd", "Even" });
                SetIndex(comboBox1, Array.IndexOf(ComBaud, m.comport.baud));
                // Index is value minus the first option, e.g. 8 data bits gives 1 and 2 stop bits
                // gives 1; parity codes 0, 1 and 2 already follow the None, Odd, Even order.
                SetIndex(comboBox2, m.comport.databits - 7);
                SetIndex(comboBox3, m.comport.stopbits - 1);
                SetIndex(comboBox4, m.comport.parity);
            }
        }

        static void SetIndex(ComboBox box, int index)
        {
            // Any out-of-range index, including -1 from a failed lookup, falls back to the first
            // item.
            box.SelectedIndex = (index < 0 || index >= box.Items.Count) ? 0 : index;
        }

        public void WriteSetting(ref STRUC_CANopenCommonParas setting)
        {
            setting.device_Cnt = (byte)(comboBox1.SelectedIndex + 1);
            // Index i maps back through GetCANopenBaud(i), the same call that filled the list, so
            // the list and the stored rate stay in step.
            setting.baud = mainform.GetCANopenBaud((byte)comboBox2.SelectedIndex);
            setting.Timeoutval = (byte)(comboBox3.SelectedIndex + 1);
            setting.BootUpDelayval = (byte)(comboBox4.SelectedIndex + 1);
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            if (!IsSystem)
            {
                // COM choices go out as indexes, leaving MainForm to turn them into port values.
                mainform.BaudratecomboBoxSet(comboBox1.SelectedIndex);
                mainform.DatabitscomboBoxSet(comboBox2.SelectedIndex);
                mainform.StopbitscomboBoxSet(comboBox3.SelectedIndex);
                mainform.ParitycomboBoxSet(comboBox4.SelectedIndex);
            }
            // Lets a modal caller tell OK apart from Cancel, which closes without setting it.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Disconnect asks an open COM window to close through CPSettingClose; the system dialog,
        // modal and never disposed by its caller, leaves the flag to it.
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!IsSystem && mainform.module.CPSettingClose)
            {
                // Reset before closing, so that a COM window opened later is not closed at once by
                // the old request.
                mainform.module.CPSettingClose = false;
                Close();
            }
        }

        private void CPSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the COM window is counted by COMMenuItem_Click.
            if (!IsSystem)
                mainform.module.CPSettingOpenCnt = 0;
        }
    }
}
