/*
 * Sets the clock of the selected RS485 transducer to the PC's current date and time. It builds a
 * fixed 23-byte write frame and appends a CRC from CRCStuff. The frame is sent through writePort
 * and the 8-byte reply is checked. The selected list item's Tag must hold a Module.Transducer, and
 * any other address type only gets an error message. The partial class also holds empty form event
 * handlers and the Dispose override that releases the designer components.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ZenmeFen
{
	public partial class frmList : WeifenLuo.WinFormsUI.Docking.DockContent
    {
		private void menu_syntime_Click(object sender, System.EventArgs e)
		{
            // The receive buffer is much larger than the 8-byte reply that writePort is asked to
            // collect.
            byte[] ReceiveBuffer = new byte[256];
            byte[] sendBuffer = new byte[23];
            byte[] crc = new byte[2];
            // Year is sent as an offset from 2000, so 2024 goes out as 24 (0x00, 0x18). The clock
            // is read once so every field comes from the same moment.
            DateTime now = DateTime.Now;
            ushort nian=(ushort)(now.Year-2000);
            ushort yue= (ushort)(now.Month);
            ushort ri = (ushort)(now.Day);
            ushort shi = (ushort)(now.Hour);
            ushort fen = (ushort)(now.Minute);
            ushort miao = (ushort)(now.Second);
            
            if (listView1.SelectedItems == null) return;
            if (listView1.SelectedItems.Count <= 0) return;
            if (listView1.SelectedItems[0].Tag==null)return;
            Module.Transducer trans = (Module.Transducer)listView1.SelectedItems[0].Tag;
            if (trans.AddrType == Program.RS485_TYPE)
            {
                // Frame layout: device address, 0x10, two-byte 0x0021, two-byte count 7, then 0x0E
                // (14) data bytes forming seven high-byte-first words. The words are a fixed
                // 0x0001 followed by year, month, day, hour, minute and second.
                sendBuffer[0] = (byte)trans.Param.Address;
                sendBuffer[1] = 0x10;
                sendBuffer[2] = 0x00;
                sendBuffer[3] = 0x21;
                sendBuffer[4] = 0x00;
                sendBuffer[5] = 0x07;
                sendBuffer[6] = 0x0E;
                sendBuffer[7] = 0x00;
                sendBuffer[8] = 0x01;

                // Every field fits in one byte, so each high byte is 0; for example, minute 45 is
                // sent as 0x00, 0x2D.
                sendBuffer[9] = (byte)(nian>>8);
                sendBuffer[10] = (byte)(nian&0xff);
                sendBuffer[11] = (byte)(yue>>8);
                sendBuffer[12] = (byte)(yue&0xff);
                sendBuffer[13] = (byte)(ri>>8);
                sendBuffer[14] = (byte)(ri&0xff);
                sendBuffer[15] = (byte)(shi>>8);
                sendBuffer[16] = (byte)(shi&0xff);
                sendBuffer[17] = (byte)(fen>>8);
                sendBuffer[18] = (byte)(fen&0xff);
                sendBuffer[19] = (byte)(miao>>8);
                sendBuffer[20] = (byte)(miao&0xff);
                 

                // The CRC covers indices 0 through 20, and its two bytes go into the last two
                // slots in the order calculateCRC returns them.
                crc = CRCStuff.calculateCRC(ref sendBuffer, 21);

                sendBuffer[21] = crc[0];
                sendBuffer[22] = crc[1];

                // A return of 8 means a full reply arrived within DelayTime_485. The success box
                // then appears only if that reply's own CRC also checks out.
                int ret = writePort(sendBuffer, ref ReceiveBuffer, 8, DelayTime_485);

                if (ret == 8)
                {
                    if (CRCStuff.checkCRC(ref ReceiveBuffer, 8))
                    {
                        MessageBox.Show("时间同步成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("设备通信超时请检查通信设置！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                
            }
            else
            {
                MessageBox.Show("所选的设备不支持指令请重新选择RS485型设备", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

		}

		private void rdi_type_433_CheckedChanged(object sender, System.EventArgs e)
		{
				
		}

		private void frmList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
				
		}

		private void frmList_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
				   
		}

		/// <summary>
		/// Designer components are disposed only when disposing is true, and always before the base
		/// DockContent cleanup runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
