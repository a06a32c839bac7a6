// Stand-in for the wrapper of the Windows ActiveX serial-port control that Form1 hosts. It is not
// the control: there is no COM here, and Mono's AxHost throws once a form shows it. It keeps only
// the members Form1 uses and does their work on a Linux serial device through libc. The ports are
// the entries of the folder that SERIAL_PORTS names (default /dev/serial/by-id).
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SerialPortAx;

namespace AxSPortLib
{
	public delegate void _ISPortAxEvents_OnCTSEventHandler(object sender, _ISPortAxEvents_OnCTSEvent e);
	public delegate void _ISPortAxEvents_OnDCDEventHandler(object sender, _ISPortAxEvents_OnDCDEvent e);
	public delegate void _ISPortAxEvents_OnDSREventHandler(object sender, _ISPortAxEvents_OnDSREvent e);
	public delegate void _ISPortAxEvents_OnRingEventHandler(object sender, _ISPortAxEvents_OnRingEvent e);
	public delegate void _ISPortAxEvents_OnCommErrorEventHandler(object sender, _ISPortAxEvents_OnCommErrorEvent e);
	public delegate void _ISPortAxEvents_OnPortAddedEventHandler(object sender, _ISPortAxEvents_OnPortAddedEvent e);
	public delegate void _ISPortAxEvents_OnPortRemovedEventHandler(object sender, _ISPortAxEvents_OnPortRemovedEvent e);
	public delegate void _ISPortAxEvents_OnRxCharEventHandler(object sender, _ISPortAxEvents_OnRxCharEvent e);

	public class _ISPortAxEvents_OnCTSEvent
	{
		public bool bCts;
		public _ISPortAxEvents_OnCTSEvent(bool bCts) { this.bCts = bCts; }
	}

	public class _ISPortAxEvents_OnDCDEvent
	{
		public bool bDcd;
		public _ISPortAxEvents_OnDCDEvent(bool bDcd) { this.bDcd = bDcd; }
	}

	public class _ISPortAxEvents_OnDSREvent
	{
		public bool bDsr;
		public _ISPortAxEvents_OnDSREvent(bool bDsr) { this.bDsr = bDsr; }
	}

	public class _ISPortAxEvents_OnRingEvent
	{
		public bool bRing;
		public _ISPortAxEvents_OnRingEvent(bool bRing) { this.bRing = bRing; }
	}

	public class _ISPortAxEvents_OnCommErrorEvent
	{
	}

	public class _ISPortAxEvents_OnPortAddedEvent
	{
		public string name;
		public _ISPortAxEvents_OnPortAddedEvent(string name) { this.name = name; }
	}

	public class _ISPortAxEvents_OnPortRemovedEvent
	{
		public string name;
		public _ISPortAxEvents_OnPortRemovedEvent(string name) { this.name = name; }
	}

	public class _ISPortAxEvents_OnRxCharEvent
	{
		public int lCount;
		public _ISPortAxEvents_OnRxCharEvent(int lCount) { this.lCount = lCount; }
	}

	public class AxSPortAx : Control, ISupportInitialize
	{
		// open flags, ioctl requests and termios bits of Linux (the same on x86_64 and arm64)
		const int O_RDWR = 0x2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;
		const uint TCGETS2 = 0x802C542A, TCSETS2 = 0x402C542B, FIONREAD = 0x541B, TIOCOUTQ = 0x5411;
		const uint TIOCMGET = 0x5415, TIOCGICOUNT = 0x545D;
		const uint TIOCM_CAR = 0x40, TIOCM_CTS = 0x20, TIOCM_RNG = 0x80, TIOCM_DSR = 0x100;
		const uint IGNBRK = 0x1, BRKINT = 0x2, PARMRK = 0x8, ISTRIP = 0x20, INLCR = 0x40, IGNCR = 0x80;
		const uint ICRNL = 0x100, IXON = 0x400, IXOFF = 0x1000, OPOST = 0x1;
		const uint ISIG = 0x1, ICANON = 0x2, ECHO = 0x8, ECHONL = 0x40, IEXTEN = 0x8000;
		const uint CBAUD = 0x100F, BOTHER = 0x1000, CSIZE = 0x30, CSTOPB = 0x40, CREAD = 0x80;
		const uint PARENB = 0x100, PARODD = 0x200, CLOCAL = 0x800, CMSPAR = 0x40000000, CRTSCTS = 0x80000000;

		[DllImport("libc")] static extern int open(string path, int flags);
		[DllImport("libc")] static extern int close(int fd);
		[DllImport("libc")] static extern unsafe IntPtr read(int fd, byte* buffer, IntPtr count);
		[DllImport("libc")] static extern unsafe IntPtr write(int fd, byte* buffer, IntPtr count);
		[DllImport("libc")] static extern int ioctl(int fd, uint request, uint[] argument);

		int fd = -1, baud, handShake, flowReplace, rxCount;
		byte databits = 8, parity, stopBits;
		bool txPending, autoDetect;
		uint modem;
		uint[] icount;
		string[] known;
		Timer poll = new Timer(), latency = new Timer();

		public event EventHandler OnBreak, OnLatencyExpiry, OnRxFlag, OnTxEmpty, OnChangePortsList;
		public event _ISPortAxEvents_OnCTSEventHandler OnCTS;
		public event _ISPortAxEvents_OnDCDEventHandler OnDCD;
		public event _ISPortAxEvents_OnDSREventHandler OnDSR;
		public event _ISPortAxEvents_OnRingEventHandler OnRing;
		public event _ISPortAxEvents_OnCommErrorEventHandler OnCommError;
		public event _ISPortAxEvents_OnPortAddedEventHandler OnPortAdded;
		public event _ISPortAxEvents_OnPortRemovedEventHandler OnPortRemoved;
		public event _ISPortAxEvents_OnRxCharEventHandler OnRxChar;

		public AxSPortAx()
		{
			// The control shows nothing at run time.
			Visible = false;
			poll.Interval = 50;
			poll.Tick += new EventHandler(poll_Tick);
			poll.Start();
			latency.Tick += new EventHandler(latency_Tick);
		}

		/// <summary>
		/// BeginInit and EndInit do nothing in this stub, whereas on AxHost they bracket the
		/// designer's initialization of the control.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>
		/// OcxState only keeps whatever is assigned here and nothing reads it back, whereas on
		/// AxHost setting it loads that saved state into the ActiveX control.
		/// </summary>
		public AxHost.State OcxState { get; set; }

		static string Folder
		{
			get { return Environment.GetEnvironmentVariable("SERIAL_PORTS") ?? "/dev/serial/by-id"; }
		}

		string[] Ports()
		{
			if (!Directory.Exists(Folder))
				return new string[0];
			string[] _names = Directory.GetFileSystemEntries(Folder);
			for (int i = 0; i < _names.Length; i++)
				_names[i] = Path.GetFileName(_names[i]);
			Array.Sort(_names, StringComparer.Ordinal);
			return _names;
		}

		public int CountPorts
		{
			get { return Ports().Length; }
		}

		public string GetPortName(int index)
		{
			return Ports()[index];
		}

		public bool IsOpened
		{
			get { return fd >= 0; }
		}

		public bool Open(string name)
		{
			fd = open(Path.Combine(Folder, name), O_RDWR | O_NOCTTY | O_NONBLOCK);
			if (fd < 0)
				return false;
			if (!Apply())
			{
				Close();
				return false;
			}
			uint[] _lines = Query(TIOCMGET, 1);
			modem = _lines == null ? 0 : _lines[0];
			icount = Query(TIOCGICOUNT, 20) ?? new uint[20];
			return true;
		}

		public bool Close()
		{
			close(fd);
			fd = -1;
			txPending = false;
			return true;
		}

		public int BaudRate
		{
			get { return baud; }
			set { baud = value; Apply(); }
		}

		public byte Databits
		{
			get { return databits; }
			set { databits = value; Apply(); }
		}

		public byte Parity
		{
			get { return parity; }
			set { parity = value; Apply(); }
		}

		public byte StopBits
		{
			get { return stopBits; }
			set { stopBits = value; Apply(); }
		}

		public int HandShake
		{
			get { return handShake; }
			set { handShake = value; Apply(); }
		}

		public int FlowReplace
		{
			get { return flowReplace; }
			set { flowReplace = value; Apply(); }
		}

		// "baud,parity,databits,stopbits[,x|,p]"; the stop field is 1, 1.5 or 2.
		public void InitString(string init)
		{
			string[] _fields = init.Split(',');
			baud = Convert.ToInt32(_fields[0]);
			parity = (byte)"NOEMS".IndexOf(_fields[1]);
			databits = Convert.ToByte(_fields[2]);
			switch (_fields[3])
			{
			case "1.5": stopBits = Constants.SP_ONE5STOPBITS; break;
			case "2": stopBits = Constants.SP_TWOSTOPBITS; break;
			default: stopBits = Constants.SP_ONESTOPBIT; break;
			}
			switch (_fields.Length > 4 ? _fields[4] : "")
			{
			case "x":
				handShake = Constants.SERIAL_DTR_CONTROL;
				flowReplace = Constants.SERIAL_RTS_CONTROL | Constants.SERIAL_AUTO_RECEIVE | Constants.SERIAL_AUTO_TRANSMIT;
				break;
			case "p":
				handShake = Constants.SERIAL_DTR_HANDSHAKE | Constants.SERIAL_CTS_HANDSHAKE | Constants.SERIAL_DSR_HANDSHAKE;
				flowReplace = Constants.SERIAL_RTS_HANDSHAKE;
				break;
			default:
				handShake = Constants.SERIAL_DTR_CONTROL;
				flowReplace = Constants.SERIAL_RTS_CONTROL;
				break;
			}
			Apply();
		}

		uint[] Query(uint request, int length)
		{
			uint[] _value = new uint[length];
			return ioctl(fd, request, _value) == 0 ? _value : null;
		}

		// Puts the open port in raw mode with the kept line settings (termios2: iflag, oflag,
		// cflag, lflag, then line and cc in words 4 to 8, ispeed and ospeed in words 9 and 10).
		bool Apply()
		{
			if (fd < 0)
				return true;
			uint[] _t = Query(TCGETS2, 11);
			if (_t == null)
				return false;
			_t[0] &= ~(IGNBRK | BRKINT | PARMRK | ISTRIP | INLCR | IGNCR | ICRNL | IXON | IXOFF);
			if ((flowReplace & Constants.SERIAL_AUTO_TRANSMIT) != 0)
				_t[0] |= IXON;
			if ((flowReplace & Constants.SERIAL_AUTO_RECEIVE) != 0)
				_t[0] |= IXOFF;
			_t[1] &= ~OPOST;
			_t[3] &= ~(ISIG | ICANON | ECHO | ECHONL | IEXTEN);
			uint _c = _t[2] & ~(CBAUD | CSIZE | CSTOPB | PARENB | PARODD | CMSPAR | CRTSCTS);
			_c |= BOTHER | CREAD | CLOCAL | (uint)(databits - 5) << 4;
			if (stopBits != Constants.SP_ONESTOPBIT)
				_c |= CSTOPB;
			switch (parity)
			{
			case Constants.SP_ODDPARITY: _c |= PARENB | PARODD; break;
			case Constants.SP_EVENPARITY: _c |= PARENB; break;
			case Constants.SP_MARKPARITY: _c |= PARENB | CMSPAR | PARODD; break;
			case Constants.SP_SPACEPARITY: _c |= PARENB | CMSPAR; break;
			}
			if ((handShake & Constants.SERIAL_CTS_HANDSHAKE) != 0 || (flowReplace & Constants.SERIAL_RTS_HANDSHAKE) != 0)
				_c |= CRTSCTS;
			_t[2] = _c;
			_t[9] = _t[10] = (uint)baud;
			return ioctl(fd, TCSETS2, _t) == 0;
		}

		// data is the first element of the caller's buffer, as COM passes it.
		public unsafe void Write(ref byte data, int count)
		{
			fixed (byte* _p = &data)
				if ((long)write(fd, _p, (IntPtr)count) > 0)
					txPending = true;
		}

		// Never reads more than the last OnRxChar reported: the caller sized its buffer by it.
		public unsafe void Read(out byte data, out int count)
		{
			data = 0;
			fixed (byte* _p = &data)
				count = Math.Max(0, (int)read(fd, _p, (IntPtr)rxCount));
		}

		public void SetLatencyExpiry(int ms)
		{
			latency.Interval = ms;
			latency.Start();
		}

		public bool EnableAutoDetectPorts
		{
			get { return autoDetect; }
			set
			{
				known = Ports();
				autoDetect = value;
			}
		}

		void latency_Tick(object sender, EventArgs e)
		{
			latency.Stop();
			if (OnLatencyExpiry != null)
				OnLatencyExpiry(this, EventArgs.Empty);
		}

		void poll_Tick(object sender, EventArgs e)
		{
			if (autoDetect)
				DetectPorts();
			if (fd < 0)
				return;
			// A pseudo-terminal has no modem lines or error counters: these two queries fail there.
			uint[] _v = Query(TIOCMGET, 1);
			if (_v != null)
			{
				uint _changed = _v[0] ^ modem;
				modem = _v[0];
				if ((_changed & TIOCM_CTS) != 0 && OnCTS != null)
					OnCTS(this, new _ISPortAxEvents_OnCTSEvent((modem & TIOCM_CTS) != 0));
				if ((_changed & TIOCM_DSR) != 0 && OnDSR != null)
					OnDSR(this, new _ISPortAxEvents_OnDSREvent((modem & TIOCM_DSR) != 0));
				if ((_changed & TIOCM_CAR) != 0 && OnDCD != null)
					OnDCD(this, new _ISPortAxEvents_OnDCDEvent((modem & TIOCM_CAR) != 0));
				if ((_changed & TIOCM_RNG) != 0 && OnRing != null)
					OnRing(this, new _ISPortAxEvents_OnRingEvent((modem & TIOCM_RNG) != 0));
			}
			// serial_icounter_struct: frame, overrun, parity and brk are words 6 to 9.
			_v = Query(TIOCGICOUNT, 20);
			if (_v != null)
			{
				if (_v[9] > icount[9] && OnBreak != null)
					OnBreak(this, EventArgs.Empty);
				if (_v[6] + _v[7] + _v[8] > icount[6] + icount[7] + icount[8] && OnCommError != null)
					OnCommError(this, new _ISPortAxEvents_OnCommErrorEvent());
				icount = _v;
			}
			_v = Query(TIOCOUTQ, 1);
			if (txPending && _v != null && _v[0] == 0)
			{
				txPending = false;
				if (OnTxEmpty != null)
					OnTxEmpty(this, EventArgs.Empty);
			}
			_v = Query(FIONREAD, 1);
			if (_v != null && _v[0] > 0 && OnRxChar != null)
			{
				rxCount = (int)_v[0];
				OnRxChar(this, new _ISPortAxEvents_OnRxCharEvent(rxCount));
			}
		}

		void DetectPorts()
		{
			string[] _now = Ports();
			bool _changed = false;
			foreach (string _name in _now)
				if (Array.IndexOf(known, _name) < 0)
				{
					_changed = true;
					if (OnPortAdded != null)
						OnPortAdded(this, new _ISPortAxEvents_OnPortAddedEvent(_name));
				}
			foreach (string _name in known)
				if (Array.IndexOf(_now, _name) < 0)
				{
					_changed = true;
					if (OnPortRemoved != null)
						OnPortRemoved(this, new _ISPortAxEvents_OnPortRemovedEvent(_name));
				}
			known = _now;
			if (_changed && OnChangePortsList != null)
				OnChangePortsList(this, EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				poll.Dispose();
				latency.Dispose();
				if (IsOpened)
					Close();
			}
			base.Dispose(disposing);
		}
	}
}
