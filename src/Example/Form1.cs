/*
 * A Windows Forms window drives a serial-port ActiveX control. On load it fills the port list from
 * the control and selects default settings, and each settings combo pushes its value into a
 * control property. The Open button opens or closes the chosen port, and on opening it also sends
 * a settings string built from the combo texts. Keystrokes in the terminal box go out one byte at
 * a time. Received bytes are read in the receive handler and echoed, while the other control
 * events only add timestamped log lines.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using AxSPortLib;
using SerialPortAx;

namespace Example
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox Logging;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.ComboBox ComboBaudrate;
		private System.Windows.Forms.ComboBox ComboDatabits;
		private System.Windows.Forms.ComboBox ComboParity;
		private System.Windows.Forms.ComboBox ComboStopbits;
		private System.Windows.Forms.ListBox ListLog;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox ComboFC;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ComboBox ComboPort;
		private System.Windows.Forms.CheckBox checkLog;
		private System.Windows.Forms.CheckBox checkTerminal;
		private AxSPortLib.AxSPortAx axSPortAx1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.CheckBox checkPortChange;
		private System.Windows.Forms.Button buttonWait;
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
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
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkPortChange = new System.Windows.Forms.CheckBox();
            this.ComboPort = new System.Windows.Forms.ComboBox();
            this.ComboFC = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.ComboBaudrate = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ComboParity = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ComboStopbits = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ComboDatabits = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Logging = new System.Windows.Forms.GroupBox();
            this.checkTerminal = new System.Windows.Forms.CheckBox();
            this.checkLog = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.ListLog = new System.Windows.Forms.ListBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.axSPortAx1 = new AxSPortLib.AxSPortAx();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.buttonWait = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.Logging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axSPortAx1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkPortChange);
            this.groupBox1.Controls.Add(this.ComboPort);
            this.groupBox1.Controls.Add(this.ComboFC);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.btnOpen);
            this.groupBox1.Controls.Add(this.ComboBaudrate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.ComboParity);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.ComboStopbits);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.ComboDatabits);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(8, 102);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(576, 106);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // checkPortChange
            // 
            this.checkPortChange.Location = new System.Drawing.Point(16, 80);
            this.checkPortChange.Name = "checkPortChange";
            this.checkPortChange.Size = new System.Drawing.Size(304, 16);
            this.checkPortChange.TabIndex = 13;
            this.checkPortChange.Text = "Track port adding/removal";
            this.checkPortChange.CheckedChanged += new System.EventHandler(this.checkPortChange_CheckedChanged);
            // 
            // ComboPort
            // 
            this.ComboPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboPort.Location = new System.Drawing.Point(58, 16);
            this.ComboPort.Name = "ComboPort";
            this.ComboPort.Size = new System.Drawing.Size(96, 21);
            this.ComboPort.TabIndex = 1;
            // 
            // ComboFC
            // 
            this.ComboFC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboFC.Items.AddRange(new object[] {
            "Xon\\Xoff",
            "Hardware",
            "None"});
            this.ComboFC.Location = new System.Drawing.Point(394, 48);
            this.ComboFC.Name = "ComboFC";
            this.ComboFC.Size = new System.Drawing.Size(96, 21);
            this.ComboFC.TabIndex = 12;
            this.ComboFC.SelectedIndexChanged += new System.EventHandler(this.ComboFC_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(323, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 16);
            this.label8.TabIndex = 11;
            this.label8.Text = "Flow control :";
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(496, 15);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(73, 54);
            this.btnOpen.TabIndex = 10;
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // ComboBaudrate
            // 
            this.ComboBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBaudrate.Items.AddRange(new object[] {
            "110",
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "38400",
            "56000",
            "57600",
            "115200",
            "128000",
            "256000"});
            this.ComboBaudrate.Location = new System.Drawing.Point(223, 16);
            this.ComboBaudrate.Name = "ComboBaudrate";
            this.ComboBaudrate.Size = new System.Drawing.Size(96, 21);
            this.ComboBaudrate.TabIndex = 9;
            this.ComboBaudrate.SelectedIndexChanged += new System.EventHandler(this.ComboBaudrate_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(167, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "Baudrate:";
            // 
            // ComboParity
            // 
            this.ComboParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboParity.Items.AddRange(new object[] {
            "No parity",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.ComboParity.Location = new System.Drawing.Point(394, 16);
            this.ComboParity.Name = "ComboParity";
            this.ComboParity.Size = new System.Drawing.Size(96, 21);
            this.ComboParity.TabIndex = 7;
            this.ComboParity.SelectedIndexChanged += new System.EventHandler(this.ComboParity_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(354, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "Parity:";
            // 
            // ComboStopbits
            // 
            this.ComboStopbits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboStopbits.Items.AddRange(new object[] {
            "1 stop",
            "1,5 stop",
            "2 stop"});
            this.ComboStopbits.Location = new System.Drawing.Point(222, 48);
            this.ComboStopbits.Name = "ComboStopbits";
            this.ComboStopbits.Size = new System.Drawing.Size(96, 21);
            this.ComboStopbits.TabIndex = 5;
            this.ComboStopbits.SelectedIndexChanged += new System.EventHandler(this.ComboStopbits_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(167, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "StopBits:";
            // 
            // ComboDatabits
            // 
            this.ComboDatabits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboDatabits.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.ComboDatabits.Location = new System.Drawing.Point(58, 48);
            this.ComboDatabits.Name = "ComboDatabits";
            this.ComboDatabits.Size = new System.Drawing.Size(96, 21);
            this.ComboDatabits.TabIndex = 3;
            this.ComboDatabits.SelectedIndexChanged += new System.EventHandler(this.ComboDatabits_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(9, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Databits:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(27, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Port:";
            // 
            // Logging
            // 
            this.Logging.Controls.Add(this.buttonWait);
            this.Logging.Controls.Add(this.checkTerminal);
            this.Logging.Controls.Add(this.checkLog);
            this.Logging.Controls.Add(this.textBox2);
            this.Logging.Controls.Add(this.ListLog);
            this.Logging.Location = new System.Drawing.Point(8, 208);
            this.Logging.Name = "Logging";
            this.Logging.Size = new System.Drawing.Size(576, 208);
            this.Logging.TabIndex = 1;
            this.Logging.TabStop = false;
            this.Logging.Text = "Logging";
            // 
            // checkTerminal
            // 
            this.checkTerminal.Location = new System.Drawing.Point(296, 176);
            this.checkTerminal.Name = "checkTerminal";
            this.checkTerminal.Size = new System.Drawing.Size(240, 24);
            this.checkTerminal.TabIndex = 6;
            this.checkTerminal.Text = "Disable echoing incoming data in terminal";
            // 
            // checkLog
            // 
            this.checkLog.Location = new System.Drawing.Point(8, 176);
            this.checkLog.Name = "checkLog";
            this.checkLog.TabIndex = 5;
            this.checkLog.Text = "Disable log";
            // 
            // textBox2
            // 
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(296, 16);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(272, 160);
            this.textBox2.TabIndex = 2;
            this.textBox2.Text = "";
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            // 
            // ListLog
            // 
            this.ListLog.Location = new System.Drawing.Point(8, 16);
            this.ListLog.Name = "ListLog";
            this.ListLog.Size = new System.Drawing.Size(280, 160);
            this.ListLog.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(596, 96);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // axSPortAx1
            // 
            this.axSPortAx1.Enabled = true;
            this.axSPortAx1.Location = new System.Drawing.Point(328, 392);
            this.axSPortAx1.Name = "axSPortAx1";
            this.axSPortAx1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSPortAx1.OcxState")));
            this.axSPortAx1.Size = new System.Drawing.Size(32, 32);
            this.axSPortAx1.TabIndex = 3;
            this.axSPortAx1.OnBreak += new System.EventHandler(this.axSPortAx1_OnBreak);
            this.axSPortAx1.OnCTS += new AxSPortLib._ISPortAxEvents_OnCTSEventHandler(this.axSPortAx1_OnCTS);
            this.axSPortAx1.OnLatencyExpiry += new System.EventHandler(this.axSPortAx1_OnLatencyExpiry);
            this.axSPortAx1.OnRxFlag += new System.EventHandler(this.axSPortAx1_OnRxFlag);
            this.axSPortAx1.OnDCD += new AxSPortLib._ISPortAxEvents_OnDCDEventHandler(this.axSPortAx1_OnDCD);
            this.axSPortAx1.OnRing += new AxSPortLib._ISPortAxEvents_OnRingEventHandler(this.axSPortAx1_OnRing);
            this.axSPortAx1.OnCommError += new AxSPortLib._ISPortAxEvents_OnCommErrorEventHandler(this.axSPortAx1_OnCommError);
            this.axSPortAx1.OnPortAdded += new AxSPortLib._ISPortAxEvents_OnPortAddedEventHandler(this.axSPortAx1_OnPortAdded);
            this.axSPortAx1.OnPortRemoved += new AxSPortLib._ISPortAxEvents_OnPortRemovedEventHandler(this.axSPortAx1_OnPortRemoved);
            this.axSPortAx1.OnDSR += new AxSPortLib._ISPortAxEvents_OnDSREventHandler(this.axSPortAx1_OnDSR);
            this.axSPortAx1.OnRxChar += new AxSPortLib._ISPortAxEvents_OnRxCharEventHandler(this.axSPortAx1_OnRxChar);
            this.axSPortAx1.OnTxEmpty += new System.EventHandler(this.axSPortAx1_OnTxEmpty);
            this.axSPortAx1.OnChangePortsList += new System.EventHandler(this.axSPortAx1_OnChangePortsList);
            // 
            // buttonWait
            // 
            this.buttonWait.Location = new System.Drawing.Point(144, 176);
            this.buttonWait.Name = "buttonWait";
            this.buttonWait.Size = new System.Drawing.Size(144, 24);
            this.buttonWait.TabIndex = 7;
            this.buttonWait.Text = "Start latency timer";
            this.buttonWait.Click += new System.EventHandler(this.buttonWait_Click);
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(588, 417);
            this.Controls.Add(this.axSPortAx1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Logging);
            this.Controls.Add(this.groupBox1);
            this.MaximumSize = new System.Drawing.Size(604, 455);
            this.Menu = this.mainMenu1;
            this.MinimumSize = new System.Drawing.Size(604, 455);
            this.Name = "Form1";
            this.Text = "C# example";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.Logging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axSPortAx1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The form hosts an ActiveX control, which must run on a single-threaded COM apartment
		/// thread.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}


		private void Form1_Load(object sender, System.EventArgs e)
		{
			// With no ports reported, the combo stays empty and the port text used by Open is
			// empty.
			for (int i=0; i<axSPortAx1.CountPorts; i++)
				ComboPort.Items.Add(axSPortAx1.GetPortName(i));

            // Setting index 0 on an empty list would throw, hence the guard.
            if (ComboPort.Items.Count > 0)
                ComboPort.SelectedIndex = 0;
			// Each assignment fires that combo's SelectedIndexChanged handler, so the defaults
			// also reach the control: 110 baud, index 2 giving "7" data bits, no flow control, no
			// parity and 1 stop bit.
			ComboBaudrate.SelectedIndex = 0;
			ComboDatabits.SelectedIndex = 2;
            ComboFC.SelectedIndex = 2;
			ComboParity.SelectedIndex = 0;
			ComboStopbits.SelectedIndex = 0;
		}
	
		void Log(string message)
		{
			// While logging is disabled, messages are dropped rather than held back; "T" is the
			// culture's long time format.
			if (!checkLog.Checked)
			  ListLog.Items.Add(System.DateTime.Now.ToString("T")+" - "+message);
		}

		/// <summary>
		/// The button toggles the port state, and the UI changes only when Close or Open returns
		/// true, so a failed attempt leaves everything as it was and logs nothing.
		/// </summary>
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			if (axSPortAx1.IsOpened)
			{
				if (axSPortAx1.Close())
				{
					ComboPort.Enabled = true;
					textBox2.Enabled = false;
					btnOpen.Text = "Open";
					Log("close port "+ComboPort.Text);
				}
			}
			else
			  if (axSPortAx1.Open(ComboPort.Text))
			  {
				ComboPort.Enabled = false;
				textBox2.Enabled = true;

				// For example, 9600 baud with Even parity, 8 data bits, 1 stop bit and Xon\Xoff
				// gives "9600,E,8,1,x". The parity letter is the first character of the item text,
				// and "None" flow control appends nothing.
				string sInit =  ComboBaudrate.Text;
				sInit+=",";
				sInit+=ComboParity.Text[0];
				sInit+=",";
				sInit+=ComboDatabits.Text;
				sInit+=",";
				switch(ComboStopbits.SelectedIndex){
				case 0: sInit+="1"; break;
				case 1:	sInit+="1.5"; break;
				case 2: sInit+="2"; break;
				}
                switch (ComboFC.SelectedIndex)
                {
                    case 0: sInit += ",x"; break;
                    case 1: sInit += ",p"; break;
                }
				axSPortAx1.InitString(sInit);
				
				btnOpen.Text = "Close";
				Log("open port "+ComboPort.Text);
			}
		}

		private void textBox2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The cast keeps only the low 8 bits of the character. The key is not marked handled,
			// so it also appears in the box.
			byte _data = (byte)e.KeyChar;
			axSPortAx1.Write(ref _data, 1);
			Log("1 - byte sent");
		}

		private void ComboBaudrate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			axSPortAx1.BaudRate = Convert.ToInt32(ComboBaudrate.Text);
		}

		private void ComboParity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Indexes 0 to 4 follow the same order as SP_NOPARITY through SP_SPACEPARITY.
			axSPortAx1.Parity = Convert.ToByte(ComboParity.SelectedIndex);
		}

		private void ComboDatabits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Indexes 0 to 3 map to 5 to 8 data bits.
			axSPortAx1.Databits = Convert.ToByte(ComboDatabits.SelectedIndex + 5);
		}

		private void ComboStopbits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Indexes 0 to 2 line up with SP_ONESTOPBIT, SP_ONE5STOPBITS and SP_TWOSTOPBITS.
			axSPortAx1.StopBits = Convert.ToByte(ComboStopbits.SelectedIndex);
		}

		private void ComboFC_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// HandShake and FlowReplace are bit sets. Xon\Xoff gives FlowReplace 0x43, Hardware
			// gives HandShake 0x1A with FlowReplace 0x80, and None gives HandShake 0x1 with
			// FlowReplace 0x40.
			switch(ComboFC.SelectedIndex)
			{
			// Xon\Xoff
			case 0: 
				axSPortAx1.HandShake=Constants.SERIAL_DTR_CONTROL;
				axSPortAx1.FlowReplace = Constants.SERIAL_RTS_CONTROL | Constants.SERIAL_AUTO_RECEIVE | Constants.SERIAL_AUTO_TRANSMIT;
				break;
			// Hardware
			case 1:
				axSPortAx1.HandShake=Constants.SERIAL_DSR_HANDSHAKE | Constants.SERIAL_CTS_HANDSHAKE | Constants.SERIAL_DTR_HANDSHAKE;
				axSPortAx1.FlowReplace = Constants.SERIAL_RTS_HANDSHAKE;
				break;
			// None
			case 2:
				axSPortAx1.HandShake=Constants.SERIAL_DTR_CONTROL;
				axSPortAx1.FlowReplace = Constants.SERIAL_RTS_CONTROL;
				break;
			}
			
		}

		private void axSPortAx1_OnRxChar(object sender, AxSPortLib._ISPortAxEvents_OnRxCharEvent e)
		{
			Log("OnRxChar "+Convert.ToString(e.lCount));
			
			// The buffer is sized from the count reported by the event. Read fills it starting at
			// its first element and writes the read count back into e.lCount.
			byte[] _buffer = new byte[e.lCount];
			axSPortAx1.Read(out _buffer[0], out e.lCount);

			// Data is read even when echo is disabled. ASCII decoding turns any byte above 0x7F
			// into '?'.
			if (!checkTerminal.Checked)
				textBox2.AppendText(System.Text.Encoding.ASCII.GetString(_buffer));
		}

		private void axSPortAx1_OnBreak(object sender, System.EventArgs e)
		{
			Log("OnBreak ");
		}

		private void axSPortAx1_OnCommError(object sender, AxSPortLib._ISPortAxEvents_OnCommErrorEvent e)
		{
			Log("OnCommError ");
		}

		private void axSPortAx1_OnCTS(object sender, AxSPortLib._ISPortAxEvents_OnCTSEvent e)
		{
			Log("OnCTS set "+e.bCts.ToString());
		}

		private void axSPortAx1_OnDCD(object sender, AxSPortLib._ISPortAxEvents_OnDCDEvent e)
		{
			Log("OnDCD set "+e.bDcd.ToString());
		}

		private void axSPortAx1_OnDSR(object sender, AxSPortLib._ISPortAxEvents_OnDSREvent e)
		{
			Log("OnDSR set "+e.bDsr.ToString());
		}

		private void axSPortAx1_OnRxFlag(object sender, System.EventArgs e)
		{
			Log("OnRxFlag");
		}

		private void axSPortAx1_OnTxEmpty(object sender, System.EventArgs e)
		{
			Log("OnTxEmpty");
		}

		private void axSPortAx1_OnRing(object sender, AxSPortLib._ISPortAxEvents_OnRingEvent e)
		{
			Log("OnRing set "+e.bRing.ToString());
		}

		private void axSPortAx1_OnPortAdded(object sender, AxSPortLib._ISPortAxEvents_OnPortAddedEvent e)
		{
			Log("OnPortAdded "+e.name);
			// The port combo follows added ports, with no check for an existing entry.
			ComboPort.Items.Add(e.name);
		}

		private void axSPortAx1_OnPortRemoved(object sender, AxSPortLib._ISPortAxEvents_OnPortRemovedEvent e)
		{
			Log("OnPortRemoved "+e.name);
			// Items.Remove does nothing when the name is not in the list.
			ComboPort.Items.Remove(e.name);
		}

		private void axSPortAx1_OnLatencyExpiry(object sender, System.EventArgs e)
		{
			Log("OnLatencyExpiry ");
		}

		private void buttonWait_Click(object sender, System.EventArgs e)
		{
			Log("Start latency timer set to 3 sec.");
			// The argument is in milliseconds, giving the 3 seconds in the log text, and expiry is
			// reported through OnLatencyExpiry.
			axSPortAx1.SetLatencyExpiry(3000);
		}

		private void checkPortChange_CheckedChanged(object sender, System.EventArgs e)
		{
			axSPortAx1.EnableAutoDetectPorts = checkPortChange.Checked;
		}

		private void axSPortAx1_OnChangePortsList(object sender, System.EventArgs e)
		{
			Log("OnChangePortsList");
		}
	}
}
