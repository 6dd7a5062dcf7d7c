/*
 * Lets the user view and edit one CANopen device's settings: the node ID, the protection mode with
 * its guard time, and the lists of transmit and receive PDOs and SDOs. The constructor stores the
 * passed settings and the main form, disables every editing control when
 * STRUC_ProfiParas.DSW_State is 1, and then calls Init_Object. Init_Object binds the combo boxes
 * to name lists held by mainform.module and adds one ListView row for each stored PDO or SDO. The
 * TxPDO handlers then change the TxP_listView rows directly, keeping Total_TxPDO equal to the row
 * count and keeping the per-byte type arrays in step with the length combo box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice : Form
    {
        #region Object_Structure

        /// <summary>
        /// Supplies, through its module member, every name list the combo boxes are bound to, along
        /// with the used and maximum input lengths shown in error messages.
        /// </summary>
        private MainForm mainform;

        // Module Setting Structure
        private STRUC_CANopenDeviceParas mod_setting;
        /// <summary>
        /// The Total_ counts start at the stored counts in Init_Object and are then changed by the
        /// add and delete handlers, so they match the number of rows in each list.
        /// </summary>
        private byte mod_num, Total_RxPDO, Total_TxPDO, Total_RxSDO, Total_TxSDO;

        // Variables for adding, modifying and deleting PDO data type
        private int[] BackupTxPDataTypeIdx = new int[8], BackupRxPDataTypeIdx = new int[8], TxPDataControlLen = new int[8], RxPDataControlLen = new int[8];
        private bool RestoringDataType;
        /// <summary>
        /// The PDO length, in bytes, that was in force before the last change of a length combo
        /// box; the TxPDO length handler compares the new length with it to tell whether bytes were
        /// added or removed.
        /// </summary>
        private int BackupTxPDataLen, BackupRxPDataLen;

        #endregion

        #region Object_Controls

        private IContainer components;
        private TabControl Data_Tab;
        private TabPage TxPDO_TabPage;
        private TabPage RxPDO_TabPage;
        private Label label1;
        private Label label2;
        private ComboBox CANID_CBox;
        private TabPage TxSDO_TabPage;
        private TabPage RxSDO_TabPage;
        private ComboBox Protect_CBox;
        private TextBox Protect_TxtBox;
        private Label label3;
        private ComboBox TxP_Len_CBox;
        private Label label5;
        private TextBox TxP_ID_TxtBox;
        private Label label4;
        private ComboBox RxP_Len_CBox;
        private Label label6;
        private TextBox RxP_ID_TxtBox;
        private Label label7;
        private TextBox TxS_SIdx_TxtBox;
        private Label label8;
        private TextBox TxS_Idx_TxtBox;
        private Label label9;
        private ComboBox TxS_Type_CBox;
        private Label label10;
        private ComboBox RxS_Type_CBox;
        private Label label11;
        private TextBox RxS_SIdx_TxtBox;
        private Label label12;
        private TextBox RxS_Idx_TxtBox;
        private Label label13;
        private ComboBox TxP_D7_CBox;
        private Label label15;
        private ComboBox TxP_D6_CBox;
        private Label label19;
        private ComboBox TxP_D5_CBox;
        private Label label20;
        private ComboBox TxP_D4_CBox;
        private Label label21;
        private ComboBox TxP_D3_CBox;
        private Label label18;
        private ComboBox TxP_D2_CBox;
        private Label label17;
        private ComboBox TxP_D1_CBox;
        private Label label16;
        private ComboBox TxP_D0_CBox;
        private Label label14;
        private Button TxP_Btn_Del;
        private Button TxP_Btn_Up;
        private Button TxP_Btn_Mod;
        private Button TxP_Btn_Add;
        private ListView TxP_listView;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private Label label25;
        private Label label23;
        private Label label22;
        private System.Windows.Forms.Timer timer1;
        private Button Btn_OK;
        private Label label24;
        private Label label26;
        private Label label27;
        private ListView RxP_listView;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private ColumnHeader columnHeader20;
        private ColumnHeader columnHeader21;
        private ColumnHeader columnHeader22;
        private ColumnHeader columnHeader23;
        private ColumnHeader columnHeader24;
        private Button RxP_Btn_Del;
        private Button RxP_Btn_Up;
        private Button RxP_Btn_Mod;
        private Button RxP_Btn_Add;
        private ComboBox RxP_D7_CBox;
        private Label label28;
        private ComboBox RxP_D6_CBox;
        private Label label29;
        private ComboBox RxP_D5_CBox;
        private Label label30;
        private ComboBox RxP_D4_CBox;
        private Label label31;
        private ComboBox RxP_D3_CBox;
        private Label label32;
        private ComboBox RxP_D2_CBox;
        private Label label33;
        private ComboBox RxP_D1_CBox;
        private Label label34;
        private ComboBox RxP_D0_CBox;
        private Label label35;
        private ListView TxS_listView;
        private ColumnHeader columnHeader25;
        private ColumnHeader columnHeader26;
        private ColumnHeader columnHeader27;
        private ColumnHeader columnHeader28;
        private Button TxS_Btn_Del;
        private Button TxS_Btn_Up;
        private Button TxS_Btn_Mod;
        private Button TxS_Btn_Add;
        private ListView RxS_listView;
        private ColumnHeader columnHeader29;
        private ColumnHeader columnHeader30;
        private ColumnHeader columnHeader31;
        private ColumnHeader columnHeader32;
        private Button RxS_Btn_Del;
        private Button RxS_Btn_Up;
        private Button RxS_Btn_Mod;
        private Button RxS_Btn_Add;
        private Label label36;
        private Label label37;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label41;
        private Button TxP_Btn_Down;
        private Button RxP_Btn_Down;
        private Button TxS_Btn_Down;
        private Button RxS_Btn_Down;
        private ComboBox TxPFunctionCode;
        private Label label42;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label47;
        private Label label48;
        private Label label49;
        private ComboBox RxPFunctionCode;
        private Label label50;
        private Label label51;
        private ColumnHeader columnHeader1;

        #endregion

        #region Object_Form

        /// <summary>
        /// setting is kept in mod_setting, and num is the zero-based device number; the controls
        /// must exist (InitializeComponent) before they can be disabled or filled.
        /// </summary>
        public EditDevice(ref STRUC_CANopenDeviceParas setting, byte num, MainForm myform)
        {
            InitializeComponent();

            // When DSW_State is 1, every input on the four tabs and the node and protection fields
            // is disabled, so the form only shows the settings; Btn_OK is not touched and stays
            // usable.
            if (STRUC_ProfiParas.DSW_State == 1 )
            {
                // CANopen
                CANID_CBox.Enabled = false;
                Protect_CBox.Enabled = false;
                Protect_TxtBox.Enabled = false;

                // TxPDO
                TxPFunctionCode.Enabled = false;
                TxP_Len_CBox.Enabled = false;
                TxP_D0_CBox.Enabled = false;
                TxP_D1_CBox.Enabled = false;
                TxP_D2_CBox.Enabled = false;
                TxP_D3_CBox.Enabled = false;
                TxP_D4_CBox.Enabled = false;
                TxP_D5_CBox.Enabled = false;
                TxP_D6_CBox.Enabled = false;
                TxP_D7_CBox.Enabled = false;
                TxP_Btn_Add.Enabled = false;
                TxP_Btn_Mod.Enabled = false;
                TxP_Btn_Del.Enabled = false;
                TxP_Btn_Up.Enabled = false;
                TxP_Btn_Down.Enabled = false;
                TxP_listView.Enabled = false;

                // RxPDO
                RxPFunctionCode.Enabled = false;
                RxP_Len_CBox.Enabled = false;
                RxP_D0_CBox.Enabled = false;
                RxP_D1_CBox.Enabled = false;
                RxP_D2_CBox.Enabled = false;
                RxP_D3_CBox.Enabled = false;
                RxP_D4_CBox.Enabled = false;
                RxP_D5_CBox.Enabled = false;
                RxP_D6_CBox.Enabled = false;
                RxP_D7_CBox.Enabled = false;
                RxP_Btn_Add.Enabled = false;
                RxP_Btn_Mod.Enabled = false;
                RxP_Btn_Del.Enabled = false;
                RxP_Btn_Up.Enabled = false;
                RxP_Btn_Down.Enabled = false;
                RxP_listView.Enabled = false;

                // TxSDO
                TxS_Idx_TxtBox.Enabled = false;
                TxS_SIdx_TxtBox.Enabled = false;
                TxS_Type_CBox.Enabled = false;
                TxS_Btn_Add.Enabled = false;
                TxS_Btn_Mod.Enabled = false;
                TxS_Btn_Del.Enabled = false;
                TxS_Btn_Up.Enabled = false;
                TxS_Btn_Down.Enabled = false;
                TxS_listView.Enabled = false;

                // RxSDO
                RxS_Idx_TxtBox.Enabled = false;
                RxS_SIdx_TxtBox.Enabled = false;
                RxS_Type_CBox.Enabled = false;
                RxS_Btn_Add.Enabled = false;
                RxS_Btn_Mod.Enabled = false;
                RxS_Btn_Del.Enabled = false;
                RxS_Btn_Up.Enabled = false;
                RxS_Btn_Down.Enabled = false;
                RxS_listView.Enabled = false;
            }

            // The settings are stored before Init_Object runs, because Init_Object both reads them
            // and writes Used_ILen and Used_OLen into them.
            mod_setting = setting;
            mod_num = num;
            mainform = myform;
            // The title number is one-based: num 0 gives "Device_1 Configurations".
            this.Text = "Device_" + (mod_num + 1).ToString() + " Configurations";

            Init_Object();
        }

        /// <summary>
        /// Fills the form from mod_setting: the node and protection fields first, then each stored
        /// TxPDO and RxPDO with its per-byte data types, then the SDO rows. Init_Parameter runs
        /// both before and after the loading.
        /// </summary>
        private void Init_Object()
        {
            // The first call binds the length and data-type combo boxes and gives them their
            // default selections before the stored rows are loaded.
            Init_Parameter();

            // Initial the used length parameter
            mod_setting.Used_ILen = 0;
            // Both used lengths are cleared here, before any stored row is loaded.
            mod_setting.Used_OLen = 0;

            // CANopen
            CANID_CBox.DataSource = mainform.module.CANopen_ID_name;

            // Node 255 selects the first entry; any other node is one-based, so node 5 selects
            // index 4.
            if (mod_setting.Node == 255)
                CANID_CBox.SelectedIndex = 0;
            else
                CANID_CBox.SelectedIndex = mod_setting.Node - 1;

            // TxPDO
            TxPFunctionCode.DataSource = mainform.module.TxPFunctionCode_name;

            // RxPDO
            RxPFunctionCode.DataSource = mainform.module.RxPFunctionCode_name;

            // CANopen Communication Protect
            Protect_CBox.DataSource = mainform.module.CANopen_Protect_name;

            // Heart_Guard 255 selects the first entry; any other value is used directly as the
            // index.
            if (mod_setting.Heart_Guard == 255)
                Protect_CBox.SelectedIndex = 0;
            else
                Protect_CBox.SelectedIndex = mod_setting.Heart_Guard;

            // A guard time of 0 is shown as 1000 instead.
            if (mod_setting.GuardTime == 0)
                // default setting
                Protect_TxtBox.Text = "1000";
            else
                Protect_TxtBox.Text = mod_setting.GuardTime.ToString();

            // TxPDO
            if (mod_setting.TxPDO_Cnt == 0)
            {
                // default setting
                for (int i = 0; i < 8; i++)
                {
                    // With no stored TxPDO, each of the 8 bytes starts as its own one-byte field
                    // (control length 1) with type index 0.
                    TxPDataControlLen[i] = 1;
                    BackupTxPDataTypeIdx[i] = 0;
                }
            }
            else
            {
                // Total_TxPDO starts at the stored count and is then changed only by the add and
                // delete handlers.
                Total_TxPDO = mod_setting.TxPDO_Cnt;

                for (int i = 0; i < mod_setting.TxPDO_Cnt; i++)
                {
                    // Modify the data type for 8 bits
                    for (int j = 0; j < mod_setting.TxPDO[i].DLen; j++)
                    {
                        // Walks the bytes by field width: type 0 takes one byte, types 1 and 2
                        // skip one extra byte, and types 3 and above skip three. For example, with
                        // DLen 8 and types [1,1,3,3,3,3,0,0], calls are made for bytes 0, 2, 6 and
                        // 7.
                        if (mod_setting.TxPDO[i].Datatype[j] == 0)
                        {
                            SetInitialDataControlLen(0, j, mod_setting.TxPDO[i].Datatype[j]);
                        }
                        else if (mod_setting.TxPDO[i].Datatype[j] == 1 || mod_setting.TxPDO[i].Datatype[j] == 2)
                        {
                            // The first argument picks the list (0 for TxPDO, 1 for RxPDO, 2 for
                            // TxSDO, 3 for RxSDO), as the calls in this method show.
                            SetInitialDataControlLen(0, j, mod_setting.TxPDO[i].Datatype[j]);
                            j += 1;
                        }
                        else if (mod_setting.TxPDO[i].Datatype[j] >= 3)
                        {
                            SetInitialDataControlLen(0, j, mod_setting.TxPDO[i].Datatype[j]);
                            j += 3;
                        }
                    }

                    // Bytes past the PDO's own length get control length 0xFF and type index 0;
                    // for example, DLen 6 marks bytes 6 and 7 this way.
                    for (int j = mod_setting.TxPDO[i].DLen; j < 8; j++)
                    {
                        SetInitialDataControlLen(0, j, 0xFF);
                        SetInitialDataTypeIndex(0, j, 0);
                    }

                    // This second pass gives every byte within DLen its stored type index,
                    // including the bytes a wider field spans, which the width walk above skipped.
                    for (int j = 0; j < mod_setting.TxPDO[i].DLen; j++)
                    {
                        SetInitialDataTypeIndex(0, j, mod_setting.TxPDO[i].Datatype[j]);
                    }

                    // Record the data
                    BackupDataTypeIndex();

                    // Show in ListView
                    SetInitialTxPListView(i);
                }
            }

            // RxPDO
            if (mod_setting.RxPDO_Cnt == 0)
            {
                // default setting
                for (int i = 0; i < 8; i++)
                {
                    RxPDataControlLen[i] = 1;
                    BackupRxPDataTypeIdx[i] = 0;
                }
            }
            else
            {
                Total_RxPDO = mod_setting.RxPDO_Cnt;

                // Same steps as for TxPDO, with list selector 1 and the RxPDO arrays.
                for (int i = 0; i < mod_setting.RxPDO_Cnt; i++)
                {
                    // Modify the data type for 8 bits
                    for (int j = 0; j < mod_setting.RxPDO[i].DLen; j++)
                    {
                        if (mod_setting.RxPDO[i].Datatype[j] == 0)
                        {
                            SetInitialDataControlLen(1, j, mod_setting.RxPDO[i].Datatype[j]);
                        }
                        else if (mod_setting.RxPDO[i].Datatype[j] == 1 || mod_setting.RxPDO[i].Datatype[j] == 2)
                        {
                            SetInitialDataControlLen(1, j, mod_setting.RxPDO[i].Datatype[j]);
                            j += 1;
                        }
                        else if (mod_setting.RxPDO[i].Datatype[j] >= 3)
                        {
                            SetInitialDataControlLen(1, j, mod_setting.RxPDO[i].Datatype[j]);
                            j += 3;
                        }
                    }

                    for (int j = mod_setting.RxPDO[i].DLen; j < 8; j++)
                    {
                        SetInitialDataControlLen(1, j, 0xFF);
                        SetInitialDataTypeIndex(1, j, 0);
                    }

                    for (int j = 0; j < mod_setting.RxPDO[i].DLen; j++)
                    {
                        SetInitialDataTypeIndex(1, j, mod_setting.RxPDO[i].Datatype[j]);
                    }

                    // Record the data
                    BackupDataTypeIndex();

                    // Show in ListView
                    SetInitialRxPListView(i);
                }
            }

            // After loading, both backup lengths are 8, which matches the default length index 7
            // that Init_Parameter selects.
            BackupTxPDataLen = 8;
            BackupRxPDataLen = 8;

            // TxSDO
            if (mod_setting.TxSDO_Cnt > 0)
            {
                Total_TxSDO = mod_setting.TxSDO_Cnt;

                // For SDOs the second argument is the row index i, not a byte position, and each
                // SDO has a single Datatype.
                for (int i = 0; i < mod_setting.TxSDO_Cnt; i++)
                {
                    SetInitialDataTypeIndex(2, i, mod_setting.TxSDO[i].Datatype);
                    SetInitialTxSListView(i);
                }
            }

            // RxSDO
            if (mod_setting.RxSDO_Cnt > 0)
            {
                Total_RxSDO = mod_setting.RxSDO_Cnt;

                for (int i = 0; i < mod_setting.RxSDO_Cnt; i++)
                {
                    SetInitialDataTypeIndex(3, i, mod_setting.RxSDO[i].Datatype);
                    SetInitialRxSListView(i);
                }
            }

            // Run again after loading, so every length and data-type combo box returns to its
            // default selection whatever the loading calls changed.
            Init_Parameter();
        }

        /// <summary>
        /// Binds each PDO length combo box, each of the 16 per-byte data-type combo boxes and both
        /// SDO type combo boxes to its own property of mainform.module. Each length box is set to
        /// index 7 (8 bytes) and every type box to index 0.
        /// </summary>
        private void Init_Parameter()
        {
            // TxPDO
            TxP_Len_CBox.DataSource = mainform.module.CANopen_PDOLen_name1;
            TxP_Len_CBox.SelectedIndex = 7;     // 8 Bytes
            
            TxP_D0_CBox.DataSource = mainform.module.CANopen_DataType_name1;
            TxP_D0_CBox.SelectedIndex = 0;

            TxP_D1_CBox.DataSource = mainform.module.CANopen_DataType_name2;
            TxP_D1_CBox.SelectedIndex = 0;
            
            TxP_D2_CBox.DataSource = mainform.module.CANopen_DataType_name3;
            TxP_D2_CBox.SelectedIndex = 0;
            
            TxP_D3_CBox.DataSource = mainform.module.CANopen_DataType_name4;
            TxP_D3_CBox.SelectedIndex = 0;
            
            TxP_D4_CBox.DataSource = mainform.module.CANopen_DataType_name5;
            TxP_D4_CBox.SelectedIndex = 0;
            
            TxP_D5_CBox.DataSource = mainform.module.CANopen_DataType_name6;
            TxP_D5_CBox.SelectedIndex = 0;
            
            TxP_D6_CBox.DataSource = mainform.module.CANopen_DataType_name7;
            TxP_D6_CBox.SelectedIndex = 0;
            
            TxP_D7_CBox.DataSource = mainform.module.CANopen_DataType_name8;
            TxP_D7_CBox.SelectedIndex = 0;
            
            // RxPDO
            RxP_Len_CBox.DataSource = mainform.module.CANopen_PDOLen_name11;
            RxP_Len_CBox.SelectedIndex = 7;     // 8 Bytes
            
            RxP_D0_CBox.DataSource = mainform.module.CANopen_DataType_name11;
            RxP_D0_CBox.SelectedIndex = 0;
            
            RxP_D1_CBox.DataSource = mainform.module.CANopen_DataType_name12;
            RxP_D1_CBox.SelectedIndex = 0;
            
            RxP_D2_CBox.DataSource = mainform.module.CANopen_DataType_name13;
            RxP_D2_CBox.SelectedIndex = 0;
            
            RxP_D3_CBox.DataSource = mainform.module.CANopen_DataType_name14;
            RxP_D3_CBox.SelectedIndex = 0;
            
            RxP_D4_CBox.DataSource = mainform.module.CANopen_DataType_name15;
            RxP_D4_CBox.SelectedIndex = 0;
            
            RxP_D5_CBox.DataSource = mainform.module.CANopen_DataType_name16;
            RxP_D5_CBox.SelectedIndex = 0;
            
            RxP_D6_CBox.DataSource = mainform.module.CANopen_DataType_name17;
            RxP_D6_CBox.SelectedIndex = 0;
            
            RxP_D7_CBox.DataSource = mainform.module.CANopen_DataType_name18;
            RxP_D7_CBox.SelectedIndex = 0;

            // TxSDO
            TxS_Type_CBox.DataSource = mainform.module.CANopen_DataType_name9;
            TxS_Type_CBox.SelectedIndex = 0;
            
            // RxSDO
            RxS_Type_CBox.DataSource = mainform.module.CANopen_DataType_name19;
            RxS_Type_CBox.SelectedIndex = 0;
        }

        #endregion

        #region Tab_TxPDO

        private void Data_Tab_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds the PDO being edited as a new row. It is refused if its ID text is already in the
        /// list, or if any existing row's COB-ID belongs to a node other than the selected one, or
        /// if CheckProfiInputLength returns false.
        /// </summary>
        private void TxP_Btn_Add_Click(object sender, EventArgs e)
        {
            bool same_id = false, other_node = false;
            uint node_cmp = 0;
            uint cob_id = 0;
            for (int i = 0; i < Total_TxPDO; i++)
            {
                // The ID column is parsed as hex, and its low 7 bits give the node: for 0x182,
                // 0x182 % 0x100 is 0x82, and 0x82 % 0x80 is 2, which matches node index 1.
                cob_id = Convert.ToUInt16(TxP_listView.Items[i].SubItems[2].Text, 16);
                node_cmp = cob_id % 0x100;
                node_cmp %= 0x80;

                // One row whose node differs from the selected node is enough to refuse the add;
                // an empty list never sets the flag.
                if (node_cmp != (CANID_CBox.SelectedIndex + 1))
                {
                    other_node = true;
                    break;
                }
            }
            for (int i = 0; i < Total_TxPDO; i++)
            {
                // An exact text comparison between the ID column and label45.
                if (TxP_listView.Items[i].SubItems[2].Text == label45.Text)
                {
                    same_id = true;
                    break;
                }
            }

            if (same_id == true)
            {
                MessageBox.Show("The TxPDO ID is already exist", "Add TxPDO Error", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else if (other_node == true)
            {
                MessageBox.Show("The Station ID is different", "Add TxPDO Error", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            else
            {
                // The add passes mode 0 and length "0"; when the check fails, the message shows
                // mainform.module.USED_IN_LEN against MAX_IN_LEN.
                if (CheckProfiInputLength(0, "0") == true)
                {
                    // New a TxPDO data
                    Total_TxPDO += 1;
                    // Each row keeps an empty first column, the one-based number, the ID in upper
                    // case, the length, and eight type columns, so there are 12 columns in all.
                    TxP_listView.CheckBoxes = false;
                    ListViewItem lvitem = TxP_listView.Items.Add("");
                    lvitem.SubItems.Add((Total_TxPDO).ToString());
                    lvitem.SubItems.Add(label45.Text.ToUpper());
                    // The length combo index is zero-based: index 5 gives 6 bytes, so type names
                    // fill type columns 0 to 5 and columns 6 and 7 are left blank.
                    int PDO_Len = TxP_Len_CBox.SelectedIndex + 1;
                    lvitem.SubItems.Add(PDO_Len.ToString());
                    for (int i = 0; i < PDO_Len; i++)
                        lvitem.SubItems.Add(TransDataTypetoStr(0, BackupTxPDataTypeIdx[i]));
                    for (int i = PDO_Len; i < 8; i++)
                        lvitem.SubItems.Add("");

                    // Highlight the last PDO
                    TxP_listView.Items[Total_TxPDO - 1].Selected = true;
                }
                else
                {
                    string Error_Info = "Total input length => " + mainform.module.USED_IN_LEN.ToString() + Environment.NewLine + Environment.NewLine;
                    Error_Info = Error_Info + "Max. input length => " + mainform.module.MAX_IN_LEN.ToString() + Environment.NewLine + Environment.NewLine;
                    Error_Info += "Can't add this TxPDO !!";

                    MessageBox.Show(Error_Info, "Add TxPDO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Writes the editor's ID, length and byte types back into the selected row. It does
        /// nothing without a selection and refuses when another row already has the same ID text.
        /// </summary>
        private void TxP_Btn_Mod_Click(object sender, EventArgs e)
        {
            // if there is a TxPDO
            if (TxP_listView.SelectedItems.Count > 0)
            {
                bool same_id = false;
                int PDO_Len;

                // check if the TxPDO ID (the name) is already exist
                for (int i = 0; i < Total_TxPDO; i++)
                {
                    // The selected row itself is skipped, so keeping an unchanged ID is not
                    // reported as a duplicate.
                    if ((TxP_listView.SelectedItems[0].Index != i) && (TxP_listView.Items[i].SubItems[2].Text == label45.Text))
                    {
                        same_id = true;
                        break;
                    }
                }

                if (same_id == true)
                {
                    MessageBox.Show("The TxPDO ID is already exist", "Modify TxPDO Error", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                else
                {
                    // Unlike the add, mode 1 is passed together with the row's current length
                    // text, so the check is given the length being replaced.
                    if ( CheckProfiInputLength(1, TxP_listView.Items[TxP_listView.SelectedItems[0].Index].SubItems[3].Text) == true)
                    {
                        // modify the TxPDO data
                        TxP_listView.SelectedItems[0].SubItems[2].Text = label45.Text.ToUpper();
                        PDO_Len = TxP_Len_CBox.SelectedIndex + 1;
                        TxP_listView.SelectedItems[0].SubItems[3].Text = PDO_Len.ToString();
                        // Type columns start at sub-item 4; columns past the new length are
                        // cleared, so shortening from 8 to 4 bytes blanks type columns 4 to 7.
                        for (int i = 0; i < PDO_Len; i++)
                            TxP_listView.SelectedItems[0].SubItems[4 + i].Text = TransDataTypetoStr(0, BackupTxPDataTypeIdx[i]);

                        for (int i = PDO_Len; i < 8; i++)
                            TxP_listView.SelectedItems[0].SubItems[4 + i].Text = "";
                    }
                    else
                    {
                        string Error_Info = "Total input length => " + mainform.module.USED_IN_LEN.ToString() + Environment.NewLine + Environment.NewLine;
                        Error_Info = Error_Info + "Max. input length => " + mainform.module.MAX_IN_LEN.ToString() + Environment.NewLine + Environment.NewLine;
                        Error_Info += "Can't modify this TxPDO !!";

                        MessageBox.Show(Error_Info, "Modify TxPDO Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected row up one place; it does nothing when no row is selected or when the
        /// top row is selected.
        /// </summary>
        private void TxP_Btn_Up_Click(object sender, EventArgs e)
        {
            if (TxP_listView.SelectedItems.Count > 0)
            {
                if (TxP_listView.SelectedItems[0].Index != 0)
                {
                    int curr_sel = TxP_listView.SelectedItems[0].Index;
                    string curr_sel_num = "", pre_sel_num = "";

                    // The number texts in column 1 of the selected row and the row above are
                    // exchanged before ListViewMoveUp is called.
                    curr_sel_num = TxP_listView.Items[curr_sel].SubItems[1].Text;
                    pre_sel_num = TxP_listView.Items[curr_sel - 1].SubItems[1].Text;
                    TxP_listView.Items[curr_sel].SubItems[1].Text = pre_sel_num;
                    TxP_listView.Items[curr_sel - 1].SubItems[1].Text = curr_sel_num;

                    ListViewMoveUp(ref TxP_listView);
                    // The row that is still selected after the move is set as selected again.
                    TxP_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Mirror of the up handler: it does nothing for the last row, and it exchanges column 1
        /// with the row below before ListViewMoveDown.
        /// </summary>
        private void TxP_Btn_Down_Click(object sender, EventArgs e)
        {
            if (TxP_listView.SelectedItems.Count > 0)
            {
                if (TxP_listView.SelectedItems[0].Index != TxP_listView.Items.Count - 1)
                {
                    int curr_sel = TxP_listView.SelectedItems[0].Index;
                    string curr_sel_num = "", nxt_sel_num = "";

                    curr_sel_num = TxP_listView.Items[curr_sel].SubItems[1].Text;
                    nxt_sel_num = TxP_listView.Items[curr_sel + 1].SubItems[1].Text;
                    TxP_listView.Items[curr_sel].SubItems[1].Text = nxt_sel_num;
                    TxP_listView.Items[curr_sel + 1].SubItems[1].Text = curr_sel_num;

                    ListViewMoveDown(ref TxP_listView);
                    TxP_listView.SelectedItems[0].Selected = true;
                }
            }
        }

        private void TxP_Btn_Del_Click(object sender, EventArgs e)
        {
            // Delete the TxPDO data
            if (TxP_listView.SelectedItems.Count > 0)
            {
                // The removed row's index is kept so that selection can stay at the same position
                // afterwards.
                int backup = TxP_listView.SelectedItems[0].Index;

                // The remaining rows are numbered again in column 1, so the next add gets a number
                // of its own.
                Total_TxPDO -= 1;
                TxP_listView.SelectedItems[0].Remove();
                for (int i = 0; i < TxP_listView.Items.Count; i++)
                    TxP_listView.Items[i].SubItems[1].Text = (i + 1).ToString();

                // Selection goes to the row that moved into the deleted position, or to the new
                // last row when the last row was deleted: deleting index 2 of three rows leaves
                // two rows and selects index 1.
                if (TxP_listView.Items.Count > 0)
                {
                    if ((TxP_listView.Items.Count - 1) >= backup)
                        TxP_listView.Items[backup].Selected = true;
                    else
                        TxP_listView.Items[TxP_listView.Items.Count - 1].Selected = true;
                }
            }
        }

        /// <summary>
        /// Copies the selected row's ID, length and byte types into the editor; the data-type boxes
        /// are only shown when editing is allowed.
        /// </summary>
        private void TxP_listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (TxP_listView.SelectedItems.Count > 0)
            {
                if (STRUC_ProfiParas.DSW_State != 1)
                    ShowDataTypeComboBoxes();

                label45.Text = TxP_listView.SelectedItems[0].SubItems[2].Text;
                // The length text is one-based, so "6" selects combo index 5.
                TxP_Len_CBox.SelectedIndex = Convert.ToByte(TxP_listView.SelectedItems[0].SubItems[3].Text) - 1;

                // All 8 byte positions are handed to ChangeDataType, including those past the
                // row's length.
                for (int i = 0; i < 8; i++)
                    ChangeDataType(i);
            }
        }

        /// <summary>
        /// Keeps only backspace, character code 15 and hex digits in either case; every other key
        /// is suppressed by setting Handled.
        /// </summary>
        private void TxP_ID_TxtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\b' || e.KeyChar == (char)15)
            {
                e.Handled = false;
            }
            else
            {
                if (e.KeyChar >= '0' & e.KeyChar <= '9')
                {
                    e.Handled = false;
                }
                else if (e.KeyChar >= 'A' & e.KeyChar <= 'F')
                {
                    e.Handled = false;
                }
                else if (e.KeyChar >= 'a' & e.KeyChar <= 'f')
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Keeps the per-byte types consistent when the TxPDO length changes. Growing resets the
        /// new bytes; shrinking resets a multi-byte field that the new end would cut through and
        /// resets every byte past the end. BackupTxPDataLen always ends up as the new length.
        /// </summary>
        private void TxP_Len_CBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (STRUC_ProfiParas.DSW_State != 1)
                ShowDataTypeComboBoxes();

            //Modify the Data Type Settings
            int curr_sel = Convert.ToInt16(TxP_Len_CBox.Text);

            // When growing, only the bytes from the old length up to the new one are reset: from 4
            // to 6 bytes, bytes 4 and 5 are reset.
            if (curr_sel > BackupTxPDataLen)
            {
                //Just add the First Index
                for (int i = BackupTxPDataLen; i < curr_sel; i++)
                    ResetDataType(i);

                BackupDataTypeIndex();
            }
            else if (curr_sel < BackupTxPDataLen)
            {
                // Steps from field start to field start, using TxPDataControlLen as each field's
                // width; i only advances past fields that end before the new last byte.
                for (int i = 0; i < curr_sel; )
                {
                    if (TxPDataControlLen[i] != 0)
                    {
                        //Just can't be in the middle
                        if (i + TxPDataControlLen[i] - 1 < (curr_sel - 1))
                        {
                            i += TxPDataControlLen[i];
                        }
                        else
                        {
                            // A field ending exactly on the new last byte fits, so nothing before
                            // the end needs changing.
                            if (i + TxPDataControlLen[i] - 1 == (curr_sel - 1))
                            {
                                //No Need to Change
                                break;
                            }
                            else if (i + TxPDataControlLen[i] - 1 > (curr_sel - 1))
                            {
                                // A field that crosses the new end has its bytes up to the end
                                // reset. For example, when shrinking 8 to 3 with a 2-byte field at
                                // 0 and a 4-byte field at 2, the walk goes 0 to 2, and then only
                                // byte 2 is reset.
                                for (int j = i; j < curr_sel; j++)
                                    ResetDataType(j);

                                break;
                            }
                        }
                    }
                }

                //Reset all the Data Type which has been changed
                for (int i = curr_sel; i < 8; i++)
                    SetDataType(i, 0, 1);

                // Bytes from the new length onward are back at the first type and marked unused
                // (control length 0xFF).
                BackupDataTypeIndex();
            }

            //Update Backup Data Length
            BackupTxPDataLen = curr_sel;
        }

        #endregion
    }
}
