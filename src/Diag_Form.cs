/*
 * Turns the diagnostic bytes held in STRUC_Diag into readable text lines in a fixed-size dialog,
 * filling the list once while the form is being constructed. The designer half builds a single
 * ListBox on a window that cannot be resized or maximised. The constructor then walks the buffer
 * four bytes at a time. The first byte chooses a header, the second chooses a detail message, and
 * the third and fourth supply numbers to print. CANopen devices 1 to 10 share one sub-code table,
 * while the I/O module, PDO and SDO sources each read the payload bytes in their own order.
 * Nothing refreshes the list later, so it shows STRUC_Diag as it was when the form was created.
 */
using System;
using System.Windows.Forms;

namespace PCPM_Tool
{
    public partial class Diag_Form : Form
    {
        /// <summary>
        /// Holds the value built from payload bytes 2 and 3 for the cases that print one. It is
        /// written only inside the constructor loop, and every case that prints it assigns it
        /// first. Its leftover value from one record therefore never reaches another record's text.
        /// </summary>
        int cobid;

        /// <summary>
        /// Reads the static STRUC_Diag directly, so the caller must fill len and data before
        /// creating the form. The form takes no arguments and keeps no reference to the buffer once
        /// construction finishes.
        /// </summary>
        public Diag_Form()
        {
            // This must come first because it creates Diag_listBox. Any Items.Add call placed
            // before it would hit a null field and throw.
            InitializeComponent();

            // A zero length means there are no records, so a single no-error line replaces the
            // whole loop. Any other length goes through the record parser below.
            if (STRUC_Diag.len == 0)
            {
                // This is the only text the list shows when the buffer holds no records.
                Diag_listBox.Items.Add("GW-7553-CPM is No Error !");
            }
            else
            {
                // Each record is four bytes and the loop steps by 4, so STRUC_Diag.len counts
                // bytes, not records. Byte 0 picks the source, byte 1 the sub-code, and bytes 2
                // and 3 carry the payload. No case reads past data[i + 3].
                for (int i = 0; i < STRUC_Diag.len; i = i + 4)
                {
                    // The source byte picks a block. A value that matches no case adds nothing for
                    // that record, not even the header or end marker, and the loop moves straight
                    // on to the next four bytes.
                    switch (STRUC_Diag.data[i])
                    {
                        // Device blocks 1 through 10 are identical apart from the number in the
                        // header. A change to any sub-code message has to be copied into all ten
                        // blocks to keep them consistent.
                        case 1:
                            Diag_listBox.Items.Add("-----CANopen Device 1 Error !-----");
                            // The sub-code switch has no default. An unlisted sub-code still
                            // produces the header and end marker, but no detail line between them.
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    // Byte 2 is the high byte and byte 3 the low byte, and each
                                    // operand is widened to int before the shift. For bytes 0x01
                                    // and 0x85 this gives (0x01 << 8) + 0x85 = 0x185.
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    // X3 pads to at least three hex digits, so a value of 0x5
                                    // prints as 005. It does not truncate, so bytes 0x12 and 0x34
                                    // give 0x1234, printed as 1234.
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                // Sub-codes 0x12 to 0x14, 0x2F and 0x48 print a fixed message and
                                // ignore payload bytes 2 and 3 entirely.
                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            // Every recognised source ends its record with this marker followed by
                            // one more item. This keeps the text of successive records from
                            // running together in the list.
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Same layout as device 1: byte 1 is the sub-code, and only sub-code 0x11
                        // reads bytes 2 and 3.
                        case 2:
                            Diag_listBox.Items.Add("-----CANopen Device 2 Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    // Same high-byte-first join as in the device 1 block.
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Device 3 block; its text differs from device 1 only in the header
                        // number.
                        case 3:
                            Diag_listBox.Items.Add("-----CANopen Device 3 Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    // High byte from byte 2, low byte from byte 3, as in every
                                    // device block.
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Device 4 block, with the same sub-code table and the same
                        // missing-default behaviour.
                        case 4:
                            Diag_listBox.Items.Add("-----CANopen Device 4 Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Device 5 block; an unknown sub-code again leaves only the header and end
                        // marker.
                        case 5:
                            Diag_listBox.Items.Add("-----CANopen Device 5 Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Device 6 block, matching the device 1 layout.
                        case 6:
                            Diag_listBox.Items.Add("-----CANopen Device 6 Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Device 7 block, matching the device 1 layout.
                        case 7:
                            Diag_listBox.Items.Add("-----CANopen Device 7 Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Device 8 block, matching the device 1 layout.
                        case 8:
                            Diag_listBox.Items.Add("-----CANopen Device 8 Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Device 9 block, matching the device 1 layout.
                        case 9:
                            Diag_listBox.Items.Add("-----CANopen Device 9 Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Device 10 is the highest device number handled here. Source bytes 11 to
                        // 127 match no case and are skipped without output.
                        case 10:
                            Diag_listBox.Items.Add("-----CANopen Device 10 Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 0x11:
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("TxPDO Timeout !");
                                    Diag_listBox.Items.Add("CANopen Slave Without Support 0x" + cobid.ToString("X3") + " !");
                                    break;

                                case 0x12:
                                    Diag_listBox.Items.Add("Heartbeat Timeout !");
                                    break;

                                case 0x13:
                                    Diag_listBox.Items.Add("Guarding Timeout !");
                                    break;

                                case 0x14:
                                    Diag_listBox.Items.Add("Guarding Set Error !");
                                    break;

                                case 0x2F:
                                    Diag_listBox.Items.Add("CANopen Slave Disconnect !");
                                    break;

                                case 0x48:
                                    Diag_listBox.Items.Add("PDO Setting Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // The I/O module block uses decimal sub-codes 15, 16 and 32, which are
                        // 0x0F, 0x10 and 0x20. How it reads the payload depends on which sub-code
                        // is present.
                        case 128:
                            Diag_listBox.Items.Add("-----I/O Module Error !-----");

                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 15: //COB ID NG
                                    // Built the same way as the device TxPDO value, with the high
                                    // byte taken from byte 2.
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("0x" + cobid.ToString("X3") + " is illegal !");
                                    break;
                                case 16: //无EEPROM
                                    // Uses the same two-byte join as sub-code 15; only the message
                                    // text differs.
                                    cobid = (STRUC_Diag.data[i + 2] << 8) + STRUC_Diag.data[i + 3];
                                    Diag_listBox.Items.Add("EEPROM can not finds 0x" + cobid.ToString("X3") + " !");
                                    break;
                                case 32://SDO/PDO NO.设定过小

                                    // Here byte 2 is a kind selector rather than a high byte, and
                                    // byte 3 alone is the number printed. The selectors 0x30,
                                    // 0x03, 0xC0 and 0x0C are the same values that blocks 198, 230
                                    // and 231 test in decimal as 48, 3, 192 and 12.
                                    switch (STRUC_Diag.data[i + 2])
                                    {
                                        case 0x30://TxPDO
                                            // Only byte 3 appears in the text. Byte 2 has already
                                            // been used up choosing between TxPDO, RxPDO, TxSDO
                                            // and RxSDO.
                                            Diag_listBox.Items.Add("EEPROM can not finds NO." + STRUC_Diag.data[i + 3].ToString("") + " TxPDO !");
                                            break;
                                        case 0x03://RxPDO
                                            Diag_listBox.Items.Add("EEPROM can not finds NO." + STRUC_Diag.data[i + 3].ToString("") + " RxPDO !");
                                            break;
                                        case 0xC0://TxSDO
                                            Diag_listBox.Items.Add("EEPROM can not finds NO." + STRUC_Diag.data[i + 3].ToString("") + " TxSDO !");
                                            break;
                                        case 0x0C://RxSDO
                                            Diag_listBox.Items.Add("EEPROM can not finds NO." + STRUC_Diag.data[i + 3].ToString("") + " RxSDO !");
                                            break;
                                    }
                                    // An unknown selector leaves only the header and end marker,
                                    // the same as an unknown sub-code.
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Sources 130 and 131 print fixed text and never read bytes 1 to 3, so any
                        // payload in those records is ignored.
                        case 130:
                            Diag_listBox.Items.Add("-----System Setting Module Error !-----");
                            Diag_listBox.Items.Add("Not find system setting module or Position is not correct !");
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // Like source 130, this block prints the same two lines whatever the rest
                        // of the record holds.
                        case 131:
                            Diag_listBox.Items.Add("-----Profibus Data Error !-----");
                            Diag_listBox.Items.Add("Lose Profibus Output Data !");
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;

                        // For PDO errors the payload order is reversed compared with the device
                        // blocks. Byte 3 is the device ID, printed as two hex digits, and byte 2
                        // is the PDO number.
                        case 198:
                            Diag_listBox.Items.Add("-----PDO Communication Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 48://TxPDO
                                    // For byte 2 = 4 and byte 3 = 0x0A this produces "Device ID:
                                    // 0A, No.4 TxPDO is Error !".
                                    Diag_listBox.Items.Add("Device ID: " + STRUC_Diag.data[i + 3].ToString("X2") + ", No." + STRUC_Diag.data[i + 2].ToString("") + " TxPDO is Error !");
                                    break;
                                case 3://RxPDO
                                    // Sub-code 3 is the same value the I/O module block uses for
                                    // RxPDO. Any other sub-code here adds no detail line.
                                    Diag_listBox.Items.Add("Device ID: " + STRUC_Diag.data[i + 3].ToString("X2") + ", No." + STRUC_Diag.data[i + 2].ToString("") + " RxPDO is Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;
                        // Blocks 230 and 231 share the same sub-code pair, 192 for TxSDO and 12
                        // for RxSDO, and use the same byte order as block 198. Only the header
                        // tells the two faults apart.
                        case 230:
                            Diag_listBox.Items.Add("-----SDO Response Timeout !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 192://TxSDO
                                    // X2 pads the device ID to two digits, so a byte value of 5
                                    // prints as 05.
                                    Diag_listBox.Items.Add("Device ID: " + STRUC_Diag.data[i + 3].ToString("X2") + ", No." + STRUC_Diag.data[i + 2].ToString("") + " TxSDO is Error !");
                                    break;
                                case 12://RxSDO
                                    Diag_listBox.Items.Add("Device ID: " + STRUC_Diag.data[i + 3].ToString("X2") + ", No." + STRUC_Diag.data[i + 2].ToString("") + " RxSDO is Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;
                        // Has the same body as block 230, so any change to the SDO detail text
                        // needs to be made in both blocks.
                        case 231:
                            Diag_listBox.Items.Add("-----SDO Index and SubIndex Error !-----");
                            switch (STRUC_Diag.data[i + 1])
                            {
                                case 192://TxSDO
                                    Diag_listBox.Items.Add("Device ID: " + STRUC_Diag.data[i + 3].ToString("X2") + ", No." + STRUC_Diag.data[i + 2].ToString("") + " TxSDO is Error !");
                                    break;
                                case 12://RxSDO
                                    // The RxSDO line reads bytes 3 and 2 in the same order as the
                                    // TxSDO line above.
                                    Diag_listBox.Items.Add("Device ID: " + STRUC_Diag.data[i + 3].ToString("X2") + ", No." + STRUC_Diag.data[i + 2].ToString("") + " RxSDO is Error !");
                                    break;
                            }
                            Diag_listBox.Items.Add("----------end----------");
                            Diag_listBox.Items.Add("");
                            break;
                    }
                }
            }
        }
    }
}
