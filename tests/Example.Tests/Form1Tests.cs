/*
 * Runs Form1 against a real pty pair, so every line setting, byte and event goes through
 * AxSPortAx's libc calls. SetUp gives each test its own folder, socat process and shown window.
 * TearDown disposes the window before it stops socat and deletes the folder. Nothing runs on
 * another thread: Until pumps the message loop, so the control's 50 ms poll timer and its latency
 * timer fire while a test waits. Tests find controls by their designer names and judge the results
 * from ttyA's termios, the bytes read at ttyB and the lines of ListLog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AxSPortLib;
using NUnit.Framework;

namespace Example.Tests
{
	/// <summary>
	/// Works Form1 through its own controls against a socat pty pair (ttyA, ttyB) in a temporary
	/// folder that SERIAL_PORTS names. The window opens ttyA; the test is the device at ttyB.
	/// </summary>
	[TestFixture]
	public class Form1Tests
	{
		/// <summary>
		/// Same Linux values as the control uses, so both sides agree on the flags and the termios2
		/// layout.
		/// </summary>
		const int O_RDWR = 0x2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800, SIGTERM = 15;
		const uint TCGETS2 = 0x802C542A, CSTOPB = 0x40, IXON = 0x400, IXOFF = 0x1000, CRTSCTS = 0x80000000;

		[DllImport("libc")] static extern int open(string path, int flags);
		[DllImport("libc")] static extern int close(int fd);
		[DllImport("libc")] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
		[DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
		[DllImport("libc")] static extern int ioctl(int fd, uint request, uint[] argument);
		[DllImport("libc")] static extern int kill(int pid, int signal);

		string dir;
		/// <summary>
		/// Every socat process started, including those a test starts itself; TearDown stops each
		/// one, and Stop skips the kill for one that has already exited.
		/// </summary>
		List<Process> pairs;
		Form1 form;

		[SetUp]
		public void SetUp()
		{
			dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			// Must be set before Form1 is built, because the control lists the ports from this
			// folder; Folder reads the variable on every call, so a test can change it later.
			Environment.SetEnvironmentVariable("SERIAL_PORTS", dir);
			pairs = new List<Process>();
			StartPair("ttyA", "ttyB");
			form = new Form1();
			form.Show();
		}

		[TearDown]
		public void TearDown()
		{
			// Disposing the form disposes the control, which stops its timers and closes ttyA
			// while the pty still exists.
			form.Dispose();
			foreach (Process _pair in pairs)
				Stop(_pair);
			Directory.Delete(dir, true);
		}

		Process StartPair(string a, string b)
		{
			// UseShellExecute false makes the Process the socat process itself, so the Id that
			// Stop signals is socat's.
			Process _p = Process.Start(new ProcessStartInfo("socat", string.Format(
				"pty,raw,echo=0,link={0}/{1} pty,raw,echo=0,link={0}/{2}", dir, a, b)) { UseShellExecute = false });
			pairs.Add(_p);
			// socat makes the links some time after it starts, so wait for both of them, up to 5
			// s.
			Assert.IsTrue(Until(() => File.Exists(Path.Combine(dir, a)) && File.Exists(Path.Combine(dir, b))));
			return _p;
		}

		// SIGTERM lets socat remove its links.
		static void Stop(Process p)
		{
			if (!p.HasExited)
				kill(p.Id, SIGTERM);
			p.WaitForExit();
		}

		/// <summary>
		/// Checks done about every 10 ms and runs pending window messages in between, because the
		/// control's timers only tick through this thread's message loop; gives false once the time
		/// is up, 5 s by default.
		/// </summary>
		static bool Until(Func<bool> done, double seconds = 5)
		{
			DateTime _end = DateTime.Now.AddSeconds(seconds);
			while (DateTime.Now < _end)
			{
				if (done())
					return true;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return false;
		}

		T Find<T>(string name) where T : Control
		{
			// Searches nested controls too and takes the first match; a name that is not found
			// throws on the index.
			return (T)form.Controls.Find(name, true)[0];
		}

		int LogIndex(string message)
		{
			ListBox _log = Find<ListBox>("ListLog");
			for (int i = 0; i < _log.Items.Count; i++)
				if (((string)_log.Items[i]).EndsWith(" - " + message))
					return i;
			return -1;
		}

		bool Logged(string message)
		{
			return LogIndex(message) >= 0;
		}

		void Click(string button)
		{
			Find<Button>(button).PerformClick();
		}

		int OpenEnd()
		{
			// Non-blocking, so a read inside Until returns at once when nothing has arrived yet.
			return open(Path.Combine(dir, "ttyB"), O_RDWR | O_NOCTTY | O_NONBLOCK);
		}

		static void Send(int end, string text)
		{
			byte[] _bytes = Encoding.ASCII.GetBytes(text);
			Assert.AreEqual(_bytes.Length, (int)write(end, _bytes, (IntPtr)_bytes.Length));
		}

		// termios2 of ttyA: words 0 and 2 are c_iflag and c_cflag, 9 and 10 the speeds. A pty keeps
		// the rate, stop bits and flow bits; it forces CS8 and clears PARENB, so data bits and parity
		// are read from the control.
		void AssertLine(int baud, uint cflag, uint iflag, int databits, int parity, int stopBits)
		{
			uint[] _t = new uint[11];
			int _fd = open(Path.Combine(dir, "ttyA"), O_RDWR | O_NOCTTY | O_NONBLOCK);
			Assert.AreEqual(0, ioctl(_fd, TCGETS2, _t));
			close(_fd);
			Assert.AreEqual(baud, _t[9]);
			Assert.AreEqual(baud, _t[10]);
			// Masked to the bits a pty keeps, as the comment above explains.
			Assert.AreEqual(cflag, _t[2] & (CSTOPB | CRTSCTS));
			Assert.AreEqual(iflag, _t[0] & (IXON | IXOFF));
			AxSPortAx _port = Find<AxSPortAx>("axSPortAx1");
			Assert.AreEqual(databits, _port.Databits);
			Assert.AreEqual(parity, _port.Parity);
			Assert.AreEqual(stopBits, _port.StopBits);
		}

		[Test]
		public void StartListsPortsAndOpensWithTheDefaults()
		{
			CollectionAssert.AreEqual(new object[] { "ttyA", "ttyB" }, Find<ComboBox>("ComboPort").Items);
			Click("btnOpen");
			// Form1's starting values: 110 baud, no stop or flow bits, 7 data bits, and parity and
			// stop bits both 0.
			AssertLine(110, 0, 0, 7, 0, 0);

			// With no ports at all the window still loads, with the same defaults.
			Environment.SetEnvironmentVariable("SERIAL_PORTS", Path.Combine(dir, "none"));
			using (Form1 _bare = new Form1())
			{
				_bare.Show();
				Assert.AreEqual(0, ((ComboBox)_bare.Controls.Find("ComboPort", true)[0]).Items.Count);
				Assert.AreEqual("110", _bare.Controls.Find("ComboBaudrate", true)[0].Text);
			}
		}

		[Test]
		public void LineSettingsReachTheOpenPort()
		{
			Find<ComboBox>("ComboBaudrate").SelectedItem = "9600";
			Find<ComboBox>("ComboParity").SelectedItem = "Even";
			Find<ComboBox>("ComboDatabits").SelectedItem = "8";
			Find<ComboBox>("ComboStopbits").SelectedItem = "2 stop";
			Find<ComboBox>("ComboFC").SelectedItem = "Hardware";
			Click("btnOpen");
			// Even is index 2 of "NOEMS" and Hardware sets CRTSCTS; the test expects 2 for "2
			// stop".
			AssertLine(9600, CSTOPB | CRTSCTS, 0, 8, 2, 2);

			// Changed while open, then sent again in the init string "9600,M,8,1.5,x".
			Find<ComboBox>("ComboParity").SelectedItem = "Mark";
			Find<ComboBox>("ComboStopbits").SelectedItem = "1,5 stop";
			Find<ComboBox>("ComboFC").SelectedItem = "Xon\\Xoff";
			// Each setter calls Apply on the open port, so the change shows without reopening;
			// Mark is index 3, 1.5 gives stop value 1 but still sets CSTOPB, and x sets IXON and
			// IXOFF and clears CRTSCTS.
			AssertLine(9600, CSTOPB, IXON | IXOFF, 8, 3, 1);
			// Close, then open again, so the settings reach the port a second time through the
			// init string.
			Click("btnOpen");
			Click("btnOpen");
			AssertLine(9600, CSTOPB, IXON | IXOFF, 8, 3, 1);
		}

		[Test]
		public void OpenAndCloseSwitchTheWindowAndLog()
		{
			Click("btnOpen");
			Assert.AreEqual("Close", Find<Button>("btnOpen").Text);
			Assert.IsFalse(Find<ComboBox>("ComboPort").Enabled);
			Assert.IsTrue(Find<TextBox>("textBox2").Enabled);
			Assert.IsTrue(Logged("open port ttyA"));

			Click("btnOpen");
			Assert.AreEqual("Open", Find<Button>("btnOpen").Text);
			Assert.IsTrue(Find<ComboBox>("ComboPort").Enabled);
			Assert.IsFalse(Find<TextBox>("textBox2").Enabled);
			Assert.IsTrue(Logged("close port ttyA"));

			// The pty has gone: Open fails and nothing changes.
			Stop(pairs[0]);
			int _lines = Find<ListBox>("ListLog").Items.Count;
			Click("btnOpen");
			Assert.AreEqual("Open", Find<Button>("btnOpen").Text);
			Assert.IsTrue(Find<ComboBox>("ComboPort").Enabled);
			Assert.IsFalse(Find<TextBox>("textBox2").Enabled);
			// A failed open adds no line to the log.
			Assert.AreEqual(_lines, Find<ListBox>("ListLog").Items.Count);
		}

		[Test]
		public void TypedKeyIsSentAsOneByte()
		{
			int _end = OpenEnd();
			Click("btnOpen");
			// Raises KeyPress on the terminal box through its protected OnKeyPress, as a typed key
			// would.
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(Find<TextBox>("textBox2"), new object[] { new KeyPressEventArgs('A') });
			byte[] _got = new byte[1];
			// The read returns -1 until the byte arrives, because ttyB was opened non-blocking.
			Assert.IsTrue(Until(() => (int)read(_end, _got, (IntPtr)1) == 1));
			close(_end);
			Assert.AreEqual((byte)'A', _got[0]);
			Assert.IsTrue(Until(() => Logged("OnTxEmpty")));
			// OnTxEmpty comes from a later poll, once the output queue of ttyA is empty, so it
			// must follow the send entry.
			Assert.Less(LogIndex("1 - byte sent"), LogIndex("OnTxEmpty"));
		}

		[Test]
		public void ReceivedBytesAreShownUnlessEchoIsDisabled()
		{
			int _end = OpenEnd();
			Click("btnOpen");
			TextBox _terminal = Find<TextBox>("textBox2");
			Send(_end, "hello");
			Assert.IsTrue(Until(() => _terminal.Text == "hello" && Logged("OnRxChar 5")));

			// With echo disabled the bytes are still read: they don't show up once it is enabled.
			Find<CheckBox>("checkTerminal").Checked = true;
			Send(_end, "abc");
			// Waiting for this event makes sure the three bytes were read and dropped; otherwise
			// they would show up along with Z.
			Assert.IsTrue(Until(() => Logged("OnRxChar 3")));
			Find<CheckBox>("checkTerminal").Checked = false;
			Send(_end, "Z");
			Assert.IsTrue(Until(() => Logged("OnRxChar 1")));
			close(_end);
			Assert.AreEqual("helloZ", _terminal.Text);
		}

		[Test]
		public void DisableLogDropsMessagesWhileChecked()
		{
			CheckBox _disable = Find<CheckBox>("checkLog");
			// Checked stops logging, so the open message is dropped, but the close made after
			// unchecking is kept.
			_disable.Checked = true;
			Click("btnOpen");
			_disable.Checked = false;
			Click("btnOpen");
			Assert.IsFalse(Logged("open port ttyA"));
			Assert.IsTrue(Logged("close port ttyA"));
		}

		[Test]
		public void TrackedPortsAreAddedAndRemoved()
		{
			// Turning tracking on takes the current ports as the known list, so only ports that
			// appear later count as added.
			Find<CheckBox>("checkPortChange").Checked = true;
			ComboBox _ports = Find<ComboBox>("ComboPort");
			Process _second = StartPair("ttyC", "ttyD");
			Assert.IsTrue(Until(() => _ports.Items.Contains("ttyC") && _ports.Items.Contains("ttyD")));
			Assert.IsTrue(Logged("OnPortAdded ttyC"));
			Assert.IsTrue(Logged("OnChangePortsList"));

			Stop(_second);
			Assert.IsTrue(Until(() => !_ports.Items.Contains("ttyC") && !_ports.Items.Contains("ttyD")));
			Assert.IsTrue(Logged("OnPortRemoved ttyD"));
			// Once the second pair is gone, the list is back to the two starting ports in sorted
			// order.
			CollectionAssert.AreEqual(new object[] { "ttyA", "ttyB" }, _ports.Items);
		}

		[Test]
		public void LatencyTimerExpiresAfterThreeSeconds()
		{
			Click("buttonWait");
			Assert.IsTrue(Logged("Start latency timer set to 3 sec."));
			// Form1 logs it with a trailing space.
			Assert.IsFalse(Until(() => Logged("OnLatencyExpiry "), 2.5));
			Assert.IsTrue(Until(() => Logged("OnLatencyExpiry ")));
		}
	}
}
