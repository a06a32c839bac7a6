namespace SerialPortAx
{
    /// <summary>
    /// Constants declaration.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// No parity.
        /// </summary>
        public const int SP_NOPARITY = 0x00;

        /// <summary>
        /// Parity odd.
        /// </summary>
        public const int SP_ODDPARITY = 0x01;

        /// <summary>
        /// Parity even.
        /// </summary>
        public const int SP_EVENPARITY = 0x02;

        /// <summary>
        /// Parity mark.
        /// </summary>
        public const int SP_MARKPARITY = 0x03;

        /// <summary>
        /// Parity space.
        /// </summary>
        public const int SP_SPACEPARITY = 0x04;

        /// <summary>
        /// 1 stop bit.
        /// </summary>
        public const int SP_ONESTOPBIT = 0x00;

        /// <summary>
        /// 1,5 stop bits.
        /// </summary>
        public const int SP_ONE5STOPBITS = 0x01;

        /// <summary>
        /// 2 stop bits.
        /// </summary>
        public const int SP_TWOSTOPBITS = 0x02;

        /// <summary>
        /// 300 baudrate.
        /// </summary>
        public const int SP_CBR_300 = 300;

        /// <summary>
        /// 600 baudrate.
        /// </summary>
        public const int SP_CBR_600 = 600;

        /// <summary>
        /// 1200 baudrate.
        /// </summary>
        public const int SP_CBR_1200 = 1200;

        /// <summary>
        /// 2400 baudrate.
        /// </summary>
        public const int SP_CBR_2400 = 2400;
        /// <summary>
        /// 4800 baudrate.
        /// </summary>
        public const int SP_CBR_4800 = 4800;
        /// <summary>
        /// 9600 baudrate.
        /// </summary>
        public const int SP_CBR_9600 = 9600;
        /// <summary>
        /// 14400 baudrate.
        /// </summary>
        public const int SP_CBR_14400 = 14400;
        /// <summary>
        /// 19200 baudrate.
        /// </summary>
        public const int SP_CBR_19200 = 19200;
        /// <summary>
        /// 38400 baudrate.
        /// </summary>
        public const int SP_CBR_38400 = 38400;
        /// <summary>
        /// 56000 baudrate.
        /// </summary>
        public const int SP_CBR_56000 = 56000;
        /// <summary>
        /// 57600 baudrate.
        /// </summary>
        public const int SP_CBR_57600 = 57600;
        /// <summary>
        /// 115200 baudrate.
        /// </summary>
        public const int SP_CBR_115200 = 115200;
        /// <summary>
        /// 128000 baudrate.
        /// </summary>
        public const int SP_CBR_128000 = 128000;
        /// <summary>
        /// 256000 baudrate.
        /// </summary>
        public const int SP_CBR_256000 = 256000;

        /// <summary>
        /// Event symbol has been received.
        /// </summary>
        public const int SP_EV_RXCHAR = 0x01;
        /// <summary>
        /// Event special symbol received.
        /// </summary>
        public const int SP_EV_RXFLAG = 0x02;
        /// <summary>
        /// Event transmission is complete.
        /// </summary>
        public const int SP_EV_TXEMPTY = 0x04;
        /// <summary>
        /// Event change of signal CTS.
        /// </summary>
        public const int SP_EV_CTS = 0x08;
        /// <summary>
        /// Event change of signal DSR.
        /// </summary>
        public const int SP_EV_DSR = 0x10;
        /// <summary>
        /// Signal received line (DCD).
        /// </summary>
        public const int SP_EV_RLSD = 0x20;
        /// <summary>
        /// Stop signal received.
        /// </summary>
        public const int SP_EV_BREAK = 0x40;
        /// <summary>
        /// Event error in incoming data.
        /// </summary>
        public const int SP_EV_ERR = 0x80;
        /// <summary>
        /// Event signal caller ID.
        /// </summary>
        public const int SP_EV_RING = 0x100;
        /// <summary>
        /// Event a parity error.
        /// </summary>
        public const int SP_EV_PERR = 0x200;
        /// <summary>
        /// Event buffer is full 80%.
        /// </summary>
        public const int SP_EV_RX80FULL = 0x400;
        /// <summary>
        /// Event event 1.
        /// </summary>
        public const int SP_EV_EVENT1 = 0x800;
        /// <summary>
        /// Event event 2.
        /// </summary>
        public const int SP_EV_EVENT2 = 0x1000;

        /// <summary>
        /// Use DTR for flow control.
        /// </summary>
        public const int SERIAL_DTR_CONTROL = 0x1;

        /// <summary>
        /// Use hardware handshake via DTR.
        /// </summary>
        public const int SERIAL_DTR_HANDSHAKE = 0x2;

        /// <summary>
        /// Use hardware handshake via CTS.
        /// </summary>
        public const int SERIAL_CTS_HANDSHAKE = 0x8;
        
        /// <summary>
        /// Use hardware handshake via DSR.
        /// </summary>
        public const int SERIAL_DSR_HANDSHAKE = 0x10;

        /// <summary>
        /// Use hardware handshake via DCD.
        /// </summary>
        public const int SERIAL_DCD_HANDSHAKE = 0x20;

       /// <summary>
       /// Sensitive to DSR line.
       /// </summary>
        public const int SERIAL_DSR_SENSITIVITY = 0x40;

        /// <summary>
        /// Stop processing data if there is a communication error.
        /// </summary>
        public const int SERIAL_ERROR_ABORT = unchecked((int)0x80000000);

        /// <summary>
        /// Use hardware handshake via XonChar and XoffChar.
        /// </summary>
        public const int SERIAL_AUTO_TRANSMIT = 0x1;

        /// <summary>
        /// Use hardware handshake for incoming data.
        /// </summary>
        public const int SERIAL_AUTO_RECEIVE = 0x2;

        /// <summary>
        /// Replace symbol of incoming data with error with ErrorChar symbol.
        /// </summary>
        public const int SERIAL_ERROR_CHAR = 0x4;

        /// <summary>
        /// To remove NUL.
        /// </summary>
        public const int SERIAL_NULL_STRIPPING = 0x8;

        /// <summary>
        /// To check receipt of BreakChar symbol and respond to it with the event SP_EV_RXFLAG.
        /// </summary>
        public const int SERIAL_BREAK_CHAR = 0x10;

        /// <summary>
        /// Use RTS for flow control.
        /// </summary>
        public const int SERIAL_RTS_CONTROL = 0x40;

        /// <summary>
        /// Use hardware handshake via RTS.
        /// </summary>
        public const int SERIAL_RTS_HANDSHAKE = 0x80;

        /// <summary>
        /// Communication error bits: overrun 0x2, parity 0x4, framing 0x8. Each flag owns its own
        /// bit, so one error value can carry several at once. For example, 0x2 | 0x8 = 0xA means an
        /// overrun together with a framing error. Test each flag with a bitwise AND instead of
        /// comparing the whole value for equality.
        /// </summary>
        public const int SP_CE_FRAME = 0x8;
        public const int SP_CE_OVERRUN = 0x2;
        public const int SP_CE_RXPARITY = 0x4;

        /// <summary>
        /// Unspecified type port.
        /// </summary>
        public const int SP_PST_UNSPECIFIED = 0;
        /// <summary>
        /// RS-232 serial port.
        /// </summary>
        public const int SP_PST_RS232 = 1;
        /// <summary>
        /// Parallel port.
        /// </summary>
        public const int SP_PST_PARALLELPORT = 2;
        /// <summary>
        /// RS-422 port.
        /// </summary>
        public const int SP_PST_RS422 = 3;
        /// <summary>
        /// RS-423 port.
        /// </summary>
        public const int SP_PST_RS423 = 4;
        /// <summary>
        /// RS-449 port.
        /// </summary>
        public const int SP_PST_RS449 = 5;
        /// <summary>
        /// Modem.
        /// </summary>
        public const int SP_PST_MODEM = 6;
        /// <summary>
        /// Fax devise.
        /// </summary>
        public const int SP_PST_FAX = 0x21;
        /// <summary>
        /// Scanner.
        /// </summary>
        public const int SP_PST_SCANNER = 0x22;
        /// <summary>
        /// Network bridge.
        /// </summary>
        public const int SP_PST_NETWORK_BRIDGE = 0x100;

        /// <summary>
        /// LAT protocol.
        /// </summary>
        public const int SP_PST_LAT = 0x101;
        /// <summary>
        /// TCP/IP-Telnet.
        /// </summary>
        public const int SP_PST_TCPIP_TELNET = 0x102;
        /// <summary>
        /// X.25.
        /// </summary>
        public const int SP_PST_X25 = 0x103;


        /// <summary>
        /// Device supports DTR/DSR power control and data transfer control.
        /// </summary>
        public const int SP_PCF_DTRDSR = 0x0001;
        /// <summary>
        /// Device supports RTS/CTS control for data flow control.
        /// </summary>
        public const int SP_PCF_RTSCTS = 0x0002;
        /// <summary>
        /// Device supports carrier detection.
        /// </summary>
        public const int SP_PCF_RLSD = 0x0004;
        /// <summary>
        /// Device supports control of parity scheme.
        /// </summary>
        public const int SP_PCF_PARITY_CHECK = 0x0008;
        /// <summary>
        /// Device supports XON/XOFF flow control.
        /// </summary>
        public const int SP_PCF_XONXOFF = 0x0010;
        /// <summary>
        /// Device supports set of Xon/off and error characters.
        /// </summary>
        public const int SP_PCF_SETXCHAR = 0x0020;
        /// <summary>
        /// Device supports setting of timeouts values in a total manner.
        /// </summary>
        public const int SP_PCF_TOTALTIMEOUTS = 0x0040;
        /// <summary>
        /// Device supports setting of timeouts values in a interval manner.
        /// </summary>
        public const int SP_PCF_INTTIMEOUTS = 0x0080;
        /// <summary>
        /// Device provides a special character by port Settings.
        /// </summary>
        public const int SP_PCF_SPECIALCHARS = 0x0100;
        /// <summary>
        /// Device supports 16-bit byte flow.
        /// </summary>
        public const int SP_PCF_16BITMODE = 0x0200;

        /// <summary>
        /// Set comm parameters, parity.
        /// </summary>
        public const int SP_PSP_PARITY = 0x0001;
        /// <summary>
        /// Set Comm parameters, gain.
        /// </summary>
        public const int SP_PSP_BAUD = 0x0002;
        /// <summary>
        /// Set Comm parameters, number of data bits.
        /// </summary>
        public const int SP_PSP_DATABITS = 0x0004;
        /// <summary>
        /// Set Comm parameters, number of stop bits.
        /// </summary>
        public const int SP_PSP_STOPBITS = 0x0008;
        /// <summary>
        /// Set comm parameters, handshake protocol.
        /// </summary>
        public const int SP_PSP_HANDSHAKING = 0x0010;
        /// <summary>
        /// Sets the bit parity.
        /// </summary>
        public const int SP_PSP_PARITY_CHECK = 0x0020;
        /// <summary>
        /// Setting the contents of the data bit.
        /// </summary>
        public const int SP_PSP_RLSD = 0x0040;

        /// <summary>
        /// Data bits 5 bits.
        /// </summary>
        public const int SP_DATABITS_5 = 0x0001;
        /// <summary>
        /// Data bits 6 bits.
        /// </summary>
        public const int SP_DATABITS_6 = 0x0002;
        /// <summary>
        /// Data bits 7 bits.
        /// </summary>
        public const int SP_DATABITS_7 = 0x0004;
        /// <summary>
        /// Data bits 8 bits.
        /// </summary>
        public const int SP_DATABITS_8 = 0x0008;
        /// <summary>
        /// Data bits 16 bits.
        /// </summary>
        public const int SP_DATABITS_16 = 0x0010;
        /// <summary>
        /// Data bits 16 bits.
        /// </summary>
        public const int SP_DATABITS_16X = 0x0020;

        /// <summary>
        /// Stop bits 1.
        /// </summary>
        public const int SP_STOPBITS_10 = 0x0001;
        /// <summary>
        /// Stop bits 1.5.
        /// </summary>
        public const int SP_STOPBITS_15 = 0x0002;
        /// <summary>
        /// Stop bits 2.
        /// </summary>
        public const int SP_STOPBITS_20 = 0x0004;

        /// <summary>
        /// Parity none.
        /// </summary>
        public const int SP_PARITY_NONE = 0x0100;
        /// <summary>
        /// Parity odd.
        /// </summary>
        public const int SP_PARITY_ODD = 0x0200;
        /// <summary>
        /// Parity even.
        /// </summary>
        public const int SP_PARITY_EVEN = 0x0400;
        /// <summary>
        /// Parity mark.
        /// </summary>
        public const int SP_PARITY_MARK = 0x0800;
        /// <summary>
        /// Parity space.
        /// </summary>
        public const int SP_PARITY_SPACE = 0x1000;

        /// <summary>
        /// 110 baudrate.
        /// </summary>
        public const int SP_CBR_110 = 110;
    }
}
