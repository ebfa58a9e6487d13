// Stand-ins for OpenNETCF (the Smart Device Framework) and Microsoft.WindowsCE.Forms: the GPS
// driver on a serial port, and the message filters of the program's window messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Threading;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// The real Microsoft.WindowsCE.Forms.Message exposes these as properties and also has a Result
    /// member and a static Create; this stub has plain fields and neither of those.
    /// </summary>
    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
    }
}

namespace OpenNETCF.Windows.Forms
{
    public interface IMessageFilter
    {
        bool PreFilterMessage(ref Microsoft.WindowsCE.Forms.Message m);
    }

    /// <summary>
    /// Hands every message of the program's message loop to the added filters; a filter that
    /// returns true keeps the message from its window.
    /// </summary>
    public static class ApplicationEx
    {
        private static Dictionary<IMessageFilter, Filter> filters = new Dictionary<IMessageFilter, Filter>();

        /// <summary>
        /// Filters here join the desktop WinForms filter chain, so they act under Application.Run.
        /// In OpenNETCF, they act only under the message pump of ApplicationEx.Run.
        /// </summary>
        public static void AddMessageFilter(IMessageFilter filter)
        {
            filters[filter] = new Filter(filter);
            System.Windows.Forms.Application.AddMessageFilter(filters[filter]);
        }

        public static void RemoveMessageFilter(IMessageFilter filter)
        {
            Filter added;
            if (filters.TryGetValue(filter, out added))
            {
                System.Windows.Forms.Application.RemoveMessageFilter(added);
                filters.Remove(filter);
            }
        }

        private class Filter : System.Windows.Forms.IMessageFilter
        {
            private IMessageFilter filter;

            public Filter(IMessageFilter filter)
            {
                this.filter = filter;
            }

            public bool PreFilterMessage(ref System.Windows.Forms.Message m)
            {
                Microsoft.WindowsCE.Forms.Message message = new Microsoft.WindowsCE.Forms.Message();
                message.HWnd = m.HWnd;
                message.Msg = m.Msg;
                message.WParam = m.WParam;
                message.LParam = m.LParam;
                return filter.PreFilterMessage(ref message);
            }
        }
    }
}

namespace OpenNETCF.IO.Serial
{
    public enum BaudRates
    {
        CBR_4800 = 4800,
        CBR_9600 = 9600,
        CBR_19200 = 19200,
        CBR_38400 = 38400,
        CBR_57600 = 57600,
        CBR_115200 = 115200
    }
}

namespace OpenNETCF.IO.Serial.GPS
{
    public enum CardinalDirection { North, East, South, West }

    /// <summary>The fix quality of a GGA sentence; NotSet is no fix.</summary>
    public enum Fix_Indicator { NotSet = 0, GPS = 1, DGPS = 2 }

    public class GpsSentenceEventArgs : EventArgs
    {
        public string Sentence;

        public GpsSentenceEventArgs(string sentence)
        {
            Sentence = sentence;
        }
    }

    public class GpsCommStateEventArgs : EventArgs
    {
        public bool Opened;

        public GpsCommStateEventArgs(bool opened)
        {
            Opened = opened;
        }
    }

    public delegate void GpsSentenceEventHandler(object sender, GpsSentenceEventArgs e);
    public delegate void GpsCommStateEventHandler(object sender, GpsCommStateEventArgs e);

    public class Position
    {
        public decimal Latitude_Decimal;
        public decimal Longitude_Decimal;
        public CardinalDirection DirectionLatitude;
        public CardinalDirection DirectionLongitude;
        public decimal Altitude;
    }

    public class Movement
    {
        public decimal SpeedKph;
    }

    /// <summary>
    /// Reads NMEA sentences from a serial port named like "COM4:", keeps what RMC and GGA
    /// sentences say and raises GpsSentence for every sentence.
    /// </summary>
    public class GPS
    {
        public BaudRates BaudRate = BaudRates.CBR_4800;
        public string ComPort;
        public Position Pos = new Position();
        public Movement Mov = new Movement();
        public Fix_Indicator FixIndicator = Fix_Indicator.NotSet;
        public decimal Hdop;
        public int SatUsed;

        public event GpsSentenceEventHandler GpsSentence;
        public event GpsCommStateEventHandler GpsCommState;

        private SerialPort port;
        private volatile bool running;

        public void Start()
        {
            port = new SerialPort(ComPort.TrimEnd(':'), (int)BaudRate);
            port.ReadTimeout = 1000;
            port.Open();
            running = true;
            if (GpsCommState != null) GpsCommState(this, new GpsCommStateEventArgs(true));
            Thread reader = new Thread(new ThreadStart(Read));
            reader.IsBackground = true;
            reader.Start();
        }

        public void Stop()
        {
            running = false;
            // One caller alone closes the port, as Stop may run on two threads at once.
            SerialPort closing = Interlocked.Exchange(ref port, null);
            if (closing != null)
            {
                closing.Close();
                if (GpsCommState != null) GpsCommState(this, new GpsCommStateEventArgs(false));
            }
        }

        private void Read()
        {
            SerialPort source = port;
            while (running)
            {
                string line;
                try
                {
                    line = source.ReadLine().Trim();
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (System.IO.IOException)
                {
                    // Another reader of the same pseudo-terminal took the data first: read again.
                    continue;
                }
                catch (Exception)
                {
                    break;
                }
                int star = line.IndexOf('*');
                if (!line.StartsWith("$") || star < 0 || !ChecksumHolds(line, star))
                    continue;
                Parse(line.Substring(0, star).Split(','));
                if (GpsSentence != null) GpsSentence(this, new GpsSentenceEventArgs(line));
            }
        }

        // The XOR of the characters between '$' and '*' must match the two hex digits after '*'.
        private static bool ChecksumHolds(string line, int star)
        {
            int sum = 0;
            for (int i = 1; i < star; i++)
                sum ^= line[i];
            return line.Substring(star + 1).ToUpperInvariant() == sum.ToString("X2");
        }

        private void Parse(string[] fields)
        {
            if (fields[0] == "$GPRMC" && fields.Length > 7)
            {
                ReadPosition(fields, 3);
                if (fields[2] != "A")
                    FixIndicator = Fix_Indicator.NotSet;
                else if (FixIndicator == Fix_Indicator.NotSet)
                    FixIndicator = Fix_Indicator.GPS;
                if (fields[7] != "")
                    Mov.SpeedKph = Number(fields[7]) * 1.852m;
            }
            else if (fields[0] == "$GPGGA" && fields.Length > 9)
            {
                ReadPosition(fields, 2);
                FixIndicator = fields[6] == "" ? Fix_Indicator.NotSet : (Fix_Indicator)int.Parse(fields[6]);
                if (fields[7] != "") SatUsed = int.Parse(fields[7]);
                if (fields[8] != "") Hdop = Number(fields[8]);
                if (fields[9] != "") Pos.Altitude = Number(fields[9]);
            }
        }

        /// <summary>Latitude "ddmm.mmmm", N or S, longitude "dddmm.mmmm", E or W from index on.</summary>
        private void ReadPosition(string[] fields, int index)
        {
            if (fields[index] != "")
            {
                Pos.Latitude_Decimal = int.Parse(fields[index].Substring(0, 2)) + Number(fields[index].Substring(2)) / 60;
                Pos.DirectionLatitude = fields[index + 1] == "S" ? CardinalDirection.South : CardinalDirection.North;
            }
            if (fields[index + 2] != "")
            {
                Pos.Longitude_Decimal = int.Parse(fields[index + 2].Substring(0, 3)) + Number(fields[index + 2].Substring(3)) / 60;
                Pos.DirectionLongitude = fields[index + 3] == "W" ? CardinalDirection.West : CardinalDirection.East;
            }
        }

        private static decimal Number(string text)
        {
            return decimal.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
