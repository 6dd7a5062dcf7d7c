using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class EditDevice
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Data_Tab = new System.Windows.Forms.TabControl();
            this.TxPDO_TabPage = new System.Windows.Forms.TabPage();
            this.RxPDO_TabPage = new System.Windows.Forms.TabPage();
            this.TxSDO_TabPage = new System.Windows.Forms.TabPage();
            this.RxSDO_TabPage = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.CANID_CBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Protect_CBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.Protect_TxtBox = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.TxPFunctionCode = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.TxP_ID_TxtBox = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.TxP_Len_CBox = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.TxP_D0_CBox = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.TxP_D1_CBox = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.TxP_D2_CBox = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.TxP_D3_CBox = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.TxP_D4_CBox = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.TxP_D5_CBox = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.TxP_D6_CBox = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.TxP_D7_CBox = new System.Windows.Forms.ComboBox();
            this.TxP_Btn_Add = new System.Windows.Forms.Button();
            this.TxP_Btn_Mod = new System.Windows.Forms.Button();
            this.TxP_Btn_Del = new System.Windows.Forms.Button();
            this.TxP_Btn_Up = new System.Windows.Forms.Button();
            this.TxP_Btn_Down = new System.Windows.Forms.Button();
            this.TxP_listView = new System.Windows.Forms.ListView();
            this.label48 = new System.Windows.Forms.Label();
            this.RxPFunctionCode = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.RxP_ID_TxtBox = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.RxP_Len_CBox = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.RxP_D0_CBox = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.RxP_D1_CBox = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.RxP_D2_CBox = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.RxP_D3_CBox = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.RxP_D4_CBox = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.RxP_D5_CBox = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.RxP_D6_CBox = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.RxP_D7_CBox = new System.Windows.Forms.ComboBox();
            this.RxP_Btn_Add = new System.Windows.Forms.Button();
            this.RxP_Btn_Mod = new System.Windows.Forms.Button();
            this.RxP_Btn_Del = new System.Windows.Forms.Button();
            this.RxP_Btn_Up = new System.Windows.Forms.Button();
            this.RxP_Btn_Down = new System.Windows.Forms.Button();
            this.RxP_listView = new System.Windows.Forms.ListView();
            this.label9 = new System.Windows.Forms.Label();
            this.TxS_Idx_TxtBox = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.TxS_SIdx_TxtBox = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.TxS_Type_CBox = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.TxS_Btn_Add = new System.Windows.Forms.Button();
            this.TxS_Btn_Mod = new System.Windows.Forms.Button();
            this.TxS_Btn_Del = new System.Windows.Forms.Button();
            this.TxS_Btn_Up = new System.Windows.Forms.Button();
            this.TxS_Btn_Down = new System.Windows.Forms.Button();
            this.TxS_listView = new System.Windows.Forms.ListView();
            this.label13 = new System.Windows.Forms.Label();
            this.RxS_Idx_TxtBox = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.RxS_SIdx_TxtBox = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.RxS_Type_CBox = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.RxS_Btn_Add = new System.Windows.Forms.Button();
            this.RxS_Btn_Mod = new System.Windows.Forms.Button();
            this.RxS_Btn_Del = new System.Windows.Forms.Button();
            this.RxS_Btn_Up = new System.Windows.Forms.Button();
            this.RxS_Btn_Down = new System.Windows.Forms.Button();
            this.RxS_listView = new System.Windows.Forms.ListView();
            this.label51 = new System.Windows.Forms.Label();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Data_Tab.SuspendLayout();
            this.TxPDO_TabPage.SuspendLayout();
            this.RxPDO_TabPage.SuspendLayout();
            this.TxSDO_TabPage.SuspendLayout();
            this.RxSDO_TabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // Data_Tab
            // 
            this.Data_Tab.Controls.Add(this.TxPDO_TabPage);
            this.Data_Tab.Controls.Add(this.RxPDO_TabPage);
            this.Data_Tab.Controls.Add(this.TxSDO_TabPage);
            this.Data_Tab.Controls.Add(this.RxSDO_TabPage);
            this.Data_Tab.Location = new System.Drawing.Point(12, 45);
            this.Data_Tab.Size = new System.Drawing.Size(750, 420);
            this.Data_Tab.SelectedIndexChanged += new System.EventHandler(this.Data_Tab_SelectedIndexChanged);
            // 
            // TxPDO_TabPage
            // 
            this.TxPDO_TabPage.Controls.Add(this.label43);
            this.TxPDO_TabPage.Controls.Add(this.TxPFunctionCode);
            this.TxPDO_TabPage.Controls.Add(this.label44);
            this.TxPDO_TabPage.Controls.Add(this.label42);
            this.TxPDO_TabPage.Controls.Add(this.label45);
            this.TxPDO_TabPage.Controls.Add(this.label4);
            this.TxPDO_TabPage.Controls.Add(this.TxP_ID_TxtBox);
            this.TxPDO_TabPage.Controls.Add(this.label25);
            this.TxPDO_TabPage.Controls.Add(this.label5);
            this.TxPDO_TabPage.Controls.Add(this.TxP_Len_CBox);
            this.TxPDO_TabPage.Controls.Add(this.label23);
            this.TxPDO_TabPage.Controls.Add(this.label22);
            this.TxPDO_TabPage.Controls.Add(this.label14);
            this.TxPDO_TabPage.Controls.Add(this.TxP_D0_CBox);
            this.TxPDO_TabPage.Controls.Add(this.label16);
            this.TxPDO_TabPage.Controls.Add(this.TxP_D1_CBox);
            this.TxPDO_TabPage.Controls.Add(this.label17);
            this.TxPDO_TabPage.Controls.Add(this.TxP_D2_CBox);
            this.TxPDO_TabPage.Controls.Add(this.label18);
            this.TxPDO_TabPage.Controls.Add(this.TxP_D3_CBox);
            this.TxPDO_TabPage.Controls.Add(this.label21);
            this.TxPDO_TabPage.Controls.Add(this.TxP_D4_CBox);
            this.TxPDO_TabPage.Controls.Add(this.label20);
            this.TxPDO_TabPage.Controls.Add(this.TxP_D5_CBox);
            this.TxPDO_TabPage.Controls.Add(this.label19);
            this.TxPDO_TabPage.Controls.Add(this.TxP_D6_CBox);
            this.TxPDO_TabPage.Controls.Add(this.label15);
            this.TxPDO_TabPage.Controls.Add(this.TxP_D7_CBox);
            this.TxPDO_TabPage.Controls.Add(this.TxP_Btn_Add);
            this.TxPDO_TabPage.Controls.Add(this.TxP_Btn_Mod);
            this.TxPDO_TabPage.Controls.Add(this.TxP_Btn_Del);
            this.TxPDO_TabPage.Controls.Add(this.TxP_Btn_Up);
            this.TxPDO_TabPage.Controls.Add(this.TxP_Btn_Down);
            this.TxPDO_TabPage.Controls.Add(this.TxP_listView);
            this.TxPDO_TabPage.Location = new System.Drawing.Point(4, 22);
            this.TxPDO_TabPage.Size = new System.Drawing.Size(742, 394);
            this.TxPDO_TabPage.Text = "TxPDO";
            // 
            // RxPDO_TabPage
            // 
            this.RxPDO_TabPage.Controls.Add(this.label48);
            this.RxPDO_TabPage.Controls.Add(this.RxPFunctionCode);
            this.RxPDO_TabPage.Controls.Add(this.label47);
            this.RxPDO_TabPage.Controls.Add(this.label49);
            this.RxPDO_TabPage.Controls.Add(this.label46);
            this.RxPDO_TabPage.Controls.Add(this.label7);
            this.RxPDO_TabPage.Controls.Add(this.RxP_ID_TxtBox);
            this.RxPDO_TabPage.Controls.Add(this.label27);
            this.RxPDO_TabPage.Controls.Add(this.label6);
            this.RxPDO_TabPage.Controls.Add(this.RxP_Len_CBox);
            this.RxPDO_TabPage.Controls.Add(this.label26);
            this.RxPDO_TabPage.Controls.Add(this.label24);
            this.RxPDO_TabPage.Controls.Add(this.label35);
            this.RxPDO_TabPage.Controls.Add(this.RxP_D0_CBox);
            this.RxPDO_TabPage.Controls.Add(this.label34);
            this.RxPDO_TabPage.Controls.Add(this.RxP_D1_CBox);
            this.RxPDO_TabPage.Controls.Add(this.label33);
            this.RxPDO_TabPage.Controls.Add(this.RxP_D2_CBox);
            this.RxPDO_TabPage.Controls.Add(this.label32);
            this.RxPDO_TabPage.Controls.Add(this.RxP_D3_CBox);
            this.RxPDO_TabPage.Controls.Add(this.label31);
            this.RxPDO_TabPage.Controls.Add(this.RxP_D4_CBox);
            this.RxPDO_TabPage.Controls.Add(this.label30);
            this.RxPDO_TabPage.Controls.Add(this.RxP_D5_CBox);
            this.RxPDO_TabPage.Controls.Add(this.label29);
            this.RxPDO_TabPage.Controls.Add(this.RxP_D6_CBox);
            this.RxPDO_TabPage.Controls.Add(this.label28);
            this.RxPDO_TabPage.Controls.Add(this.RxP_D7_CBox);
            this.RxPDO_TabPage.Controls.Add(this.RxP_Btn_Add);
            this.RxPDO_TabPage.Controls.Add(this.RxP_Btn_Mod);
            this.RxPDO_TabPage.Controls.Add(this.RxP_Btn_Del);
            this.RxPDO_TabPage.Controls.Add(this.RxP_Btn_Up);
            this.RxPDO_TabPage.Controls.Add(this.RxP_Btn_Down);
            this.RxPDO_TabPage.Controls.Add(this.RxP_listView);
            this.RxPDO_TabPage.Controls.Add(this.label51);
            this.RxPDO_TabPage.Location = new System.Drawing.Point(4, 22);
            this.RxPDO_TabPage.Size = new System.Drawing.Size(742, 394);
            this.RxPDO_TabPage.Text = "RxPDO";
            // 
            // TxSDO_TabPage
            // 
            this.TxSDO_TabPage.Controls.Add(this.label9);
            this.TxSDO_TabPage.Controls.Add(this.TxS_Idx_TxtBox);
            this.TxSDO_TabPage.Controls.Add(this.label36);
            this.TxSDO_TabPage.Controls.Add(this.label8);
            this.TxSDO_TabPage.Controls.Add(this.TxS_SIdx_TxtBox);
            this.TxSDO_TabPage.Controls.Add(this.label37);
            this.TxSDO_TabPage.Controls.Add(this.label10);
            this.TxSDO_TabPage.Controls.Add(this.TxS_Type_CBox);
            this.TxSDO_TabPage.Controls.Add(this.label38);
            this.TxSDO_TabPage.Controls.Add(this.TxS_Btn_Add);
            this.TxSDO_TabPage.Controls.Add(this.TxS_Btn_Mod);
            this.TxSDO_TabPage.Controls.Add(this.TxS_Btn_Del);
            this.TxSDO_TabPage.Controls.Add(this.TxS_Btn_Up);
            this.TxSDO_TabPage.Controls.Add(this.TxS_Btn_Down);
            this.TxSDO_TabPage.Controls.Add(this.TxS_listView);
            this.TxSDO_TabPage.Location = new System.Drawing.Point(4, 22);
            this.TxSDO_TabPage.Size = new System.Drawing.Size(742, 394);
            this.TxSDO_TabPage.Text = "TxSDO";
            // 
            // RxSDO_TabPage
            // 
            this.RxSDO_TabPage.Controls.Add(this.label13);
            this.RxSDO_TabPage.Controls.Add(this.RxS_Idx_TxtBox);
            this.RxSDO_TabPage.Controls.Add(this.label39);
            this.RxSDO_TabPage.Controls.Add(this.label12);
            this.RxSDO_TabPage.Controls.Add(this.RxS_SIdx_TxtBox);
            this.RxSDO_TabPage.Controls.Add(this.label40);
            this.RxSDO_TabPage.Controls.Add(this.label11);
            this.RxSDO_TabPage.Controls.Add(this.RxS_Type_CBox);
            this.RxSDO_TabPage.Controls.Add(this.label41);
            this.RxSDO_TabPage.Controls.Add(this.RxS_Btn_Add);
            this.RxSDO_TabPage.Controls.Add(this.RxS_Btn_Mod);
            this.RxSDO_TabPage.Controls.Add(this.RxS_Btn_Del);
            this.RxSDO_TabPage.Controls.Add(this.RxS_Btn_Up);
            this.RxSDO_TabPage.Controls.Add(this.RxS_Btn_Down);
            this.RxSDO_TabPage.Controls.Add(this.RxS_listView);
            this.RxSDO_TabPage.Location = new System.Drawing.Point(4, 22);
            this.RxSDO_TabPage.Size = new System.Drawing.Size(742, 394);
            this.RxSDO_TabPage.Text = "RxSDO";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "Node ID";
            // 
            // CANID_CBox
            // 
            this.CANID_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CANID_CBox.Location = new System.Drawing.Point(80, 12);
            this.CANID_CBox.Size = new System.Drawing.Size(60, 21);
            this.CANID_CBox.SelectedIndexChanged += new System.EventHandler(this.CANID_CBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 15);
            this.label2.Text = "Protection";
            // 
            // Protect_CBox
            // 
            this.Protect_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Protect_CBox.Location = new System.Drawing.Point(240, 12);
            this.Protect_CBox.Size = new System.Drawing.Size(120, 21);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(380, 15);
            this.label3.Text = "Time";
            // 
            // Protect_TxtBox
            // 
            this.Protect_TxtBox.Location = new System.Drawing.Point(420, 12);
            this.Protect_TxtBox.Size = new System.Drawing.Size(60, 20);
            this.Protect_TxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Protect_TxtBox_KeyPress);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(485, 15);
            this.label50.Text = "ms";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(10, 13);
            this.label43.Text = "Function Code";
            // 
            // TxPFunctionCode
            // 
            this.TxPFunctionCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxPFunctionCode.Location = new System.Drawing.Point(100, 10);
            this.TxPFunctionCode.Size = new System.Drawing.Size(80, 21);
            this.TxPFunctionCode.SelectedIndexChanged += new System.EventHandler(this.CANID_CBox_SelectedIndexChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(200, 13);
            this.label44.Text = "Station ID_0x01";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(330, 13);
            this.label42.Text = "COB-ID 0x";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(400, 13);
            this.label45.Text = "000";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(460, 13);
            this.label4.Text = "ID";
            // 
            // TxP_ID_TxtBox
            // 
            this.TxP_ID_TxtBox.Location = new System.Drawing.Point(490, 10);
            this.TxP_ID_TxtBox.Size = new System.Drawing.Size(50, 20);
            this.TxP_ID_TxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxP_ID_TxtBox_KeyPress);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(545, 13);
            this.label25.Text = "(hex)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 43);
            this.label5.Text = "Length";
            // 
            // TxP_Len_CBox
            // 
            this.TxP_Len_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxP_Len_CBox.Location = new System.Drawing.Point(100, 40);
            this.TxP_Len_CBox.Size = new System.Drawing.Size(50, 21);
            this.TxP_Len_CBox.SelectedIndexChanged += new System.EventHandler(this.TxP_Len_CBox_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(155, 43);
            this.label23.Text = "Bytes";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(200, 43);
            this.label22.Text = "Data format";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 75);
            this.label14.Text = "Byte 0";
            // 
            // TxP_D0_CBox
            // 
            this.TxP_D0_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxP_D0_CBox.Location = new System.Drawing.Point(60, 72);
            this.TxP_D0_CBox.Size = new System.Drawing.Size(85, 21);
            this.TxP_D0_CBox.SelectedIndexChanged += new System.EventHandler(this.TxP_D0_CBox_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(160, 75);
            this.label16.Text = "Byte 1";
            // 
            // TxP_D1_CBox
            // 
            this.TxP_D1_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxP_D1_CBox.Location = new System.Drawing.Point(210, 72);
            this.TxP_D1_CBox.Size = new System.Drawing.Size(85, 21);
            this.TxP_D1_CBox.SelectedIndexChanged += new System.EventHandler(this.TxP_D1_CBox_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(310, 75);
            this.label17.Text = "Byte 2";
            // 
            // TxP_D2_CBox
            // 
            this.TxP_D2_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxP_D2_CBox.Location = new System.Drawing.Point(360, 72);
            this.TxP_D2_CBox.Size = new System.Drawing.Size(85, 21);
            this.TxP_D2_CBox.SelectedIndexChanged += new System.EventHandler(this.TxP_D2_CBox_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(460, 75);
            this.label18.Text = "Byte 3";
            // 
            // TxP_D3_CBox
            // 
            this.TxP_D3_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxP_D3_CBox.Location = new System.Drawing.Point(510, 72);
            this.TxP_D3_CBox.Size = new System.Drawing.Size(85, 21);
            this.TxP_D3_CBox.SelectedIndexChanged += new System.EventHandler(this.TxP_D3_CBox_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 105);
            this.label21.Text = "Byte 4";
            // 
            // TxP_D4_CBox
            // 
            this.TxP_D4_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxP_D4_CBox.Location = new System.Drawing.Point(60, 102);
            this.TxP_D4_CBox.Size = new System.Drawing.Size(85, 21);
            this.TxP_D4_CBox.SelectedIndexChanged += new System.EventHandler(this.TxP_D4_CBox_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(160, 105);
            this.label20.Text = "Byte 5";
            // 
            // TxP_D5_CBox
            // 
            this.TxP_D5_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxP_D5_CBox.Location = new System.Drawing.Point(210, 102);
            this.TxP_D5_CBox.Size = new System.Drawing.Size(85, 21);
            this.TxP_D5_CBox.SelectedIndexChanged += new System.EventHandler(this.TxP_D5_CBox_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(310, 105);
            this.label19.Text = "Byte 6";
            // 
            // TxP_D6_CBox
            // 
            this.TxP_D6_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxP_D6_CBox.Location = new System.Drawing.Point(360, 102);
            this.TxP_D6_CBox.Size = new System.Drawing.Size(85, 21);
            this.TxP_D6_CBox.SelectedIndexChanged += new System.EventHandler(this.TxP_D6_CBox_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(460, 105);
            this.label15.Text = "Byte 7";
            // 
            // TxP_D7_CBox
            // 
            this.TxP_D7_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxP_D7_CBox.Location = new System.Drawing.Point(510, 102);
            this.TxP_D7_CBox.Size = new System.Drawing.Size(85, 21);
            this.TxP_D7_CBox.SelectedIndexChanged += new System.EventHandler(this.TxP_D7_CBox_SelectedIndexChanged);
            // 
            // TxP_Btn_Add
            // 
            this.TxP_Btn_Add.Location = new System.Drawing.Point(650, 10);
            this.TxP_Btn_Add.Size = new System.Drawing.Size(75, 23);
            this.TxP_Btn_Add.Text = "Add";
            this.TxP_Btn_Add.Click += new System.EventHandler(this.TxP_Btn_Add_Click);
            // 
            // TxP_Btn_Mod
            // 
            this.TxP_Btn_Mod.Location = new System.Drawing.Point(650, 40);
            this.TxP_Btn_Mod.Size = new System.Drawing.Size(75, 23);
            this.TxP_Btn_Mod.Text = "Modify";
            this.TxP_Btn_Mod.Click += new System.EventHandler(this.TxP_Btn_Mod_Click);
            // 
            // TxP_Btn_Del
            // 
            this.TxP_Btn_Del.Location = new System.Drawing.Point(650, 70);
            this.TxP_Btn_Del.Size = new System.Drawing.Size(75, 23);
            this.TxP_Btn_Del.Text = "Delete";
            this.TxP_Btn_Del.Click += new System.EventHandler(this.TxP_Btn_Del_Click);
            // 
            // TxP_Btn_Up
            // 
            this.TxP_Btn_Up.Location = new System.Drawing.Point(650, 100);
            this.TxP_Btn_Up.Size = new System.Drawing.Size(75, 23);
            this.TxP_Btn_Up.Text = "Up";
            this.TxP_Btn_Up.Click += new System.EventHandler(this.TxP_Btn_Up_Click);
            // 
            // TxP_Btn_Down
            // 
            this.TxP_Btn_Down.Location = new System.Drawing.Point(650, 130);
            this.TxP_Btn_Down.Size = new System.Drawing.Size(75, 23);
            this.TxP_Btn_Down.Text = "Down";
            this.TxP_Btn_Down.Click += new System.EventHandler(this.TxP_Btn_Down_Click);
            // 
            // TxP_listView
            // 
            this.TxP_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.TxP_listView.FullRowSelect = true;
            this.TxP_listView.MultiSelect = false;
            this.TxP_listView.Location = new System.Drawing.Point(10, 160);
            this.TxP_listView.Size = new System.Drawing.Size(720, 225);
            this.TxP_listView.View = System.Windows.Forms.View.Details;
            this.TxP_listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.TxP_listView_ItemSelectionChanged);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(10, 13);
            this.label48.Text = "Function Code";
            // 
            // RxPFunctionCode
            // 
            this.RxPFunctionCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxPFunctionCode.Location = new System.Drawing.Point(100, 10);
            this.RxPFunctionCode.Size = new System.Drawing.Size(80, 21);
            this.RxPFunctionCode.SelectedIndexChanged += new System.EventHandler(this.RxPFunctionCode_SelectedIndexChanged);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(200, 13);
            this.label47.Text = "Station ID_0x01";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(330, 13);
            this.label49.Text = "COB-ID 0x";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(400, 13);
            this.label46.Text = "000";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(460, 13);
            this.label7.Text = "ID";
            // 
            // RxP_ID_TxtBox
            // 
            this.RxP_ID_TxtBox.Location = new System.Drawing.Point(490, 10);
            this.RxP_ID_TxtBox.Size = new System.Drawing.Size(50, 20);
            this.RxP_ID_TxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RxP_ID_TxtBox_KeyPress);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(545, 13);
            this.label27.Text = "(hex)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 43);
            this.label6.Text = "Length";
            // 
            // RxP_Len_CBox
            // 
            this.RxP_Len_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxP_Len_CBox.Location = new System.Drawing.Point(100, 40);
            this.RxP_Len_CBox.Size = new System.Drawing.Size(50, 21);
            this.RxP_Len_CBox.SelectedIndexChanged += new System.EventHandler(this.RxP_Len_CBox_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(155, 43);
            this.label26.Text = "Bytes";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(200, 43);
            this.label24.Text = "Data format";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(10, 75);
            this.label35.Text = "Byte 0";
            // 
            // RxP_D0_CBox
            // 
            this.RxP_D0_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxP_D0_CBox.Location = new System.Drawing.Point(60, 72);
            this.RxP_D0_CBox.Size = new System.Drawing.Size(85, 21);
            this.RxP_D0_CBox.SelectedIndexChanged += new System.EventHandler(this.RxP_D0_CBox_SelectedIndexChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(160, 75);
            this.label34.Text = "Byte 1";
            // 
            // RxP_D1_CBox
            // 
            this.RxP_D1_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxP_D1_CBox.Location = new System.Drawing.Point(210, 72);
            this.RxP_D1_CBox.Size = new System.Drawing.Size(85, 21);
            this.RxP_D1_CBox.SelectedIndexChanged += new System.EventHandler(this.RxP_D1_CBox_SelectedIndexChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(310, 75);
            this.label33.Text = "Byte 2";
            // 
            // RxP_D2_CBox
            // 
            this.RxP_D2_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxP_D2_CBox.Location = new System.Drawing.Point(360, 72);
            this.RxP_D2_CBox.Size = new System.Drawing.Size(85, 21);
            this.RxP_D2_CBox.SelectedIndexChanged += new System.EventHandler(this.RxP_D2_CBox_SelectedIndexChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(460, 75);
            this.label32.Text = "Byte 3";
            // 
            // RxP_D3_CBox
            // 
            this.RxP_D3_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxP_D3_CBox.Location = new System.Drawing.Point(510, 72);
            this.RxP_D3_CBox.Size = new System.Drawing.Size(85, 21);
            this.RxP_D3_CBox.SelectedIndexChanged += new System.EventHandler(this.RxP_D3_CBox_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(10, 105);
            this.label31.Text = "Byte 4";
            // 
            // RxP_D4_CBox
            // 
            this.RxP_D4_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxP_D4_CBox.Location = new System.Drawing.Point(60, 102);
            this.RxP_D4_CBox.Size = new System.Drawing.Size(85, 21);
            this.RxP_D4_CBox.SelectedIndexChanged += new System.EventHandler(this.RxP_D4_CBox_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(160, 105);
            this.label30.Text = "Byte 5";
            // 
            // RxP_D5_CBox
            // 
            this.RxP_D5_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxP_D5_CBox.Location = new System.Drawing.Point(210, 102);
            this.RxP_D5_CBox.Size = new System.Drawing.Size(85, 21);
            this.RxP_D5_CBox.SelectedIndexChanged += new System.EventHandler(this.RxP_D5_CBox_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(310, 105);
            this.label29.Text = "Byte 6";
            // 
            // RxP_D6_CBox
            // 
            this.RxP_D6_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxP_D6_CBox.Location = new System.Drawing.Point(360, 102);
            this.RxP_D6_CBox.Size = new System.Drawing.Size(85, 21);
            this.RxP_D6_CBox.SelectedIndexChanged += new System.EventHandler(this.RxP_D6_CBox_SelectedIndexChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(460, 105);
            this.label28.Text = "Byte 7";
            // 
            // RxP_D7_CBox
            // 
            this.RxP_D7_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxP_D7_CBox.Location = new System.Drawing.Point(510, 102);
            this.RxP_D7_CBox.Size = new System.Drawing.Size(85, 21);
            this.RxP_D7_CBox.SelectedIndexChanged += new System.EventHandler(this.RxP_D7_CBox_SelectedIndexChanged);
            // 
            // RxP_Btn_Add
            // 
            this.RxP_Btn_Add.Location = new System.Drawing.Point(650, 10);
            this.RxP_Btn_Add.Size = new System.Drawing.Size(75, 23);
            this.RxP_Btn_Add.Text = "Add";
            this.RxP_Btn_Add.Click += new System.EventHandler(this.RxP_Btn_Add_Click);
            // 
            // RxP_Btn_Mod
            // 
            this.RxP_Btn_Mod.Location = new System.Drawing.Point(650, 40);
            this.RxP_Btn_Mod.Size = new System.Drawing.Size(75, 23);
            this.RxP_Btn_Mod.Text = "Modify";
            this.RxP_Btn_Mod.Click += new System.EventHandler(this.RxP_Btn_Mod_Click);
            // 
            // RxP_Btn_Del
            // 
            this.RxP_Btn_Del.Location = new System.Drawing.Point(650, 70);
            this.RxP_Btn_Del.Size = new System.Drawing.Size(75, 23);
            this.RxP_Btn_Del.Text = "Delete";
            this.RxP_Btn_Del.Click += new System.EventHandler(this.RxP_Btn_Del_Click);
            // 
            // RxP_Btn_Up
            // 
            this.RxP_Btn_Up.Location = new System.Drawing.Point(650, 100);
            this.RxP_Btn_Up.Size = new System.Drawing.Size(75, 23);
            this.RxP_Btn_Up.Text = "Up";
            this.RxP_Btn_Up.Click += new System.EventHandler(this.RxP_Btn_Up_Click);
            // 
            // RxP_Btn_Down
            // 
            this.RxP_Btn_Down.Location = new System.Drawing.Point(650, 130);
            this.RxP_Btn_Down.Size = new System.Drawing.Size(75, 23);
            this.RxP_Btn_Down.Text = "Down";
            this.RxP_Btn_Down.Click += new System.EventHandler(this.RxP_Btn_Down_Click);
            // 
            // RxP_listView
            // 
            this.RxP_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader20,
            this.columnHeader21,
            this.columnHeader22,
            this.columnHeader23,
            this.columnHeader24});
            this.RxP_listView.FullRowSelect = true;
            this.RxP_listView.MultiSelect = false;
            this.RxP_listView.Location = new System.Drawing.Point(10, 160);
            this.RxP_listView.Size = new System.Drawing.Size(720, 225);
            this.RxP_listView.View = System.Windows.Forms.View.Details;
            this.RxP_listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.RxP_listView_ItemSelectionChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 13);
            this.label9.Text = "Index 0x";
            // 
            // TxS_Idx_TxtBox
            // 
            this.TxS_Idx_TxtBox.Location = new System.Drawing.Point(90, 10);
            this.TxS_Idx_TxtBox.Size = new System.Drawing.Size(60, 20);
            this.TxS_Idx_TxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxS_Idx_TxtBox_KeyPress);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(155, 13);
            this.label36.Text = "(4 hex digits)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 43);
            this.label8.Text = "Subindex 0x";
            // 
            // TxS_SIdx_TxtBox
            // 
            this.TxS_SIdx_TxtBox.Location = new System.Drawing.Point(90, 40);
            this.TxS_SIdx_TxtBox.Size = new System.Drawing.Size(60, 20);
            this.TxS_SIdx_TxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxS_SIdx_TxtBox_KeyPress);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(155, 43);
            this.label37.Text = "(2 hex digits)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 73);
            this.label10.Text = "Data type";
            // 
            // TxS_Type_CBox
            // 
            this.TxS_Type_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TxS_Type_CBox.Location = new System.Drawing.Point(90, 70);
            this.TxS_Type_CBox.Size = new System.Drawing.Size(100, 21);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(10, 110);
            this.label38.Text = "TxSDO list";
            // 
            // TxS_Btn_Add
            // 
            this.TxS_Btn_Add.Location = new System.Drawing.Point(650, 10);
            this.TxS_Btn_Add.Size = new System.Drawing.Size(75, 23);
            this.TxS_Btn_Add.Text = "Add";
            this.TxS_Btn_Add.Click += new System.EventHandler(this.TxS_Btn_Add_Click);
            // 
            // TxS_Btn_Mod
            // 
            this.TxS_Btn_Mod.Location = new System.Drawing.Point(650, 40);
            this.TxS_Btn_Mod.Size = new System.Drawing.Size(75, 23);
            this.TxS_Btn_Mod.Text = "Modify";
            this.TxS_Btn_Mod.Click += new System.EventHandler(this.TxS_Btn_Mod_Click);
            // 
            // TxS_Btn_Del
            // 
            this.TxS_Btn_Del.Location = new System.Drawing.Point(650, 70);
            this.TxS_Btn_Del.Size = new System.Drawing.Size(75, 23);
            this.TxS_Btn_Del.Text = "Delete";
            this.TxS_Btn_Del.Click += new System.EventHandler(this.TxS_Btn_Del_Click);
            // 
            // TxS_Btn_Up
            // 
            this.TxS_Btn_Up.Location = new System.Drawing.Point(650, 100);
            this.TxS_Btn_Up.Size = new System.Drawing.Size(75, 23);
            this.TxS_Btn_Up.Text = "Up";
            this.TxS_Btn_Up.Click += new System.EventHandler(this.TxS_Btn_Up_Click);
            // 
            // TxS_Btn_Down
            // 
            this.TxS_Btn_Down.Location = new System.Drawing.Point(650, 130);
            this.TxS_Btn_Down.Size = new System.Drawing.Size(75, 23);
            this.TxS_Btn_Down.Text = "Down";
            this.TxS_Btn_Down.Click += new System.EventHandler(this.TxS_Btn_Down_Click);
            // 
            // TxS_listView
            // 
            this.TxS_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader25,
            this.columnHeader26,
            this.columnHeader27,
            this.columnHeader28});
            this.TxS_listView.FullRowSelect = true;
            this.TxS_listView.MultiSelect = false;
            this.TxS_listView.Location = new System.Drawing.Point(10, 130);
            this.TxS_listView.Size = new System.Drawing.Size(620, 250);
            this.TxS_listView.View = System.Windows.Forms.View.Details;
            this.TxS_listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.TxS_listView_ItemSelectionChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 13);
            this.label13.Text = "Index 0x";
            // 
            // RxS_Idx_TxtBox
            // 
            this.RxS_Idx_TxtBox.Location = new System.Drawing.Point(90, 10);
            this.RxS_Idx_TxtBox.Size = new System.Drawing.Size(60, 20);
            this.RxS_Idx_TxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RxS_Idx_TxtBox_KeyPress);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(155, 13);
            this.label39.Text = "(4 hex digits)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 43);
            this.label12.Text = "Subindex 0x";
            // 
            // RxS_SIdx_TxtBox
            // 
            this.RxS_SIdx_TxtBox.Location = new System.Drawing.Point(90, 40);
            this.RxS_SIdx_TxtBox.Size = new System.Drawing.Size(60, 20);
            this.RxS_SIdx_TxtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RxS_SIdx_TxtBox_KeyPress);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(155, 43);
            this.label40.Text = "(2 hex digits)";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 73);
            this.label11.Text = "Data type";
            // 
            // RxS_Type_CBox
            // 
            this.RxS_Type_CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RxS_Type_CBox.Location = new System.Drawing.Point(90, 70);
            this.RxS_Type_CBox.Size = new System.Drawing.Size(100, 21);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(10, 110);
            this.label41.Text = "RxSDO list";
            // 
            // RxS_Btn_Add
            // 
            this.RxS_Btn_Add.Location = new System.Drawing.Point(650, 10);
            this.RxS_Btn_Add.Size = new System.Drawing.Size(75, 23);
            this.RxS_Btn_Add.Text = "Add";
            this.RxS_Btn_Add.Click += new System.EventHandler(this.RxS_Btn_Add_Click);
            // 
            // RxS_Btn_Mod
            // 
            this.RxS_Btn_Mod.Location = new System.Drawing.Point(650, 40);
            this.RxS_Btn_Mod.Size = new System.Drawing.Size(75, 23);
            this.RxS_Btn_Mod.Text = "Modify";
            this.RxS_Btn_Mod.Click += new System.EventHandler(this.RxS_Btn_Mod_Click);
            // 
            // RxS_Btn_Del
            // 
            this.RxS_Btn_Del.Location = new System.Drawing.Point(650, 70);
            this.RxS_Btn_Del.Size = new System.Drawing.Size(75, 23);
            this.RxS_Btn_Del.Text = "Delete";
            this.RxS_Btn_Del.Click += new System.EventHandler(this.RxS_Btn_Del_Click);
            // 
            // RxS_Btn_Up
            // 
            this.RxS_Btn_Up.Location = new System.Drawing.Point(650, 100);
            this.RxS_Btn_Up.Size = new System.Drawing.Size(75, 23);
            this.RxS_Btn_Up.Text = "Up";
            this.RxS_Btn_Up.Click += new System.EventHandler(this.RxS_Btn_Up_Click);
            // 
            // RxS_Btn_Down
            // 
            this.RxS_Btn_Down.Location = new System.Drawing.Point(650, 130);
            this.RxS_Btn_Down.Size = new System.Drawing.Size(75, 23);
            this.RxS_Btn_Down.Text = "Down";
            this.RxS_Btn_Down.Click += new System.EventHandler(this.RxS_Btn_Down_Click);
            // 
            // RxS_listView
            // 
            this.RxS_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader29,
            this.columnHeader30,
            this.columnHeader31,
            this.columnHeader32});
            this.RxS_listView.FullRowSelect = true;
            this.RxS_listView.MultiSelect = false;
            this.RxS_listView.Location = new System.Drawing.Point(10, 130);
            this.RxS_listView.Size = new System.Drawing.Size(620, 250);
            this.RxS_listView.View = System.Windows.Forms.View.Details;
            this.RxS_listView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.RxS_listView_ItemSelectionChanged);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(460, 43);
            this.label51.Text = "Checked rows: Cyc_Rtr";
            // 
            // Btn_OK
            // 
            this.Btn_OK.Location = new System.Drawing.Point(687, 475);
            this.Btn_OK.Size = new System.Drawing.Size(75, 23);
            this.Btn_OK.Text = "OK";
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 25;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "No.";
            this.columnHeader2.Width = 40;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "ID";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Length";
            this.columnHeader4.Width = 50;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "D0";
            this.columnHeader5.Width = 55;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "D1";
            this.columnHeader6.Width = 55;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "D2";
            this.columnHeader7.Width = 55;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "D3";
            this.columnHeader8.Width = 55;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "D4";
            this.columnHeader9.Width = 55;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "D5";
            this.columnHeader10.Width = 55;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "D6";
            this.columnHeader11.Width = 55;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "D7";
            this.columnHeader12.Width = 55;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "";
            this.columnHeader13.Width = 25;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "No.";
            this.columnHeader14.Width = 40;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "ID";
            this.columnHeader15.Width = 50;
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "Length";
            this.columnHeader16.Width = 50;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "D0";
            this.columnHeader17.Width = 55;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "D1";
            this.columnHeader18.Width = 55;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "D2";
            this.columnHeader19.Width = 55;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "D3";
            this.columnHeader20.Width = 55;
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "D4";
            this.columnHeader21.Width = 55;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "D5";
            this.columnHeader22.Width = 55;
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "D6";
            this.columnHeader23.Width = 55;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "D7";
            this.columnHeader24.Width = 55;
            // 
            // columnHeader25
            // 
            this.columnHeader25.Text = "No.";
            this.columnHeader25.Width = 50;
            // 
            // columnHeader26
            // 
            this.columnHeader26.Text = "Index";
            this.columnHeader26.Width = 80;
            // 
            // columnHeader27
            // 
            this.columnHeader27.Text = "Subindex";
            this.columnHeader27.Width = 80;
            // 
            // columnHeader28
            // 
            this.columnHeader28.Text = "Data type";
            this.columnHeader28.Width = 100;
            // 
            // columnHeader29
            // 
            this.columnHeader29.Text = "No.";
            this.columnHeader29.Width = 50;
            // 
            // columnHeader30
            // 
            this.columnHeader30.Text = "Index";
            this.columnHeader30.Width = 80;
            // 
            // columnHeader31
            // 
            this.columnHeader31.Text = "Subindex";
            this.columnHeader31.Width = 80;
            // 
            // columnHeader32
            // 
            this.columnHeader32.Text = "Data type";
            this.columnHeader32.Width = 100;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // EditDevice
            // 
            this.ClientSize = new System.Drawing.Size(774, 510);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CANID_CBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Protect_CBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.Protect_TxtBox);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.Btn_OK);
            this.Controls.Add(this.Data_Tab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditDevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EditDevice";
            this.Data_Tab.ResumeLayout(false);
            this.TxPDO_TabPage.ResumeLayout(false);
            this.TxPDO_TabPage.PerformLayout();
            this.RxPDO_TabPage.ResumeLayout(false);
            this.RxPDO_TabPage.PerformLayout();
            this.TxSDO_TabPage.ResumeLayout(false);
            this.TxSDO_TabPage.PerformLayout();
            this.RxSDO_TabPage.ResumeLayout(false);
            this.RxSDO_TabPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
