/*
 * Supplies GPS position to the Locator base from a serial NMEA receiver by one of two paths,
 * chosen by the GpsDriverMethod setting that Open, Close, Scan and IsGpsAvailable re-read on each
 * call. With "default", Open opens a SerialPort and starts a thread that reads lines, checks
 * checksums and parses $GPRMC and $GPGGA into Position. Otherwise an OpenNETCF GPS driver raises
 * sentence events, and the values are read back from it. Scan probes ports and leaves a
 * "port,baud" ConnectionString for Open. Close stops reading, marks Position invalid, notifies
 * listeners and releases the port or driver on a separate thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Threading;

using Jaltevik;

namespace Jaltevik.Locator
{
	/// <summary>
	/// Implementation of a GPS locator which reads NMEA sentences from the serial port.
	/// </summary>  
	public class NmeaLocator : Locator
	{
		/// <summary>
		/// The reader thread reads this port. It is cleared only by CloseSerialOnExit, and only if
		/// no later Open has replaced it.
		/// </summary>
		protected System.IO.Ports.SerialPort comPort = null;
		protected System.Threading.Thread thread = null;
		/// <summary>
		/// Open sets this false and Close sets it true. The reader loop checks it only between
		/// reads, so a read already blocked is ended by the abort in Close, not by this flag.
		/// </summary>
		protected bool shutDown = false;		
		/// <summary>
		/// Set true on the first checksum-valid line (default path) or on any driver sentence.
		/// Nothing here clears it, so IsGpsResponding stays true after Close.
		/// </summary>
		protected bool validLineRead = false;
		protected OpenNETCF.IO.Serial.GPS.GPS gps = null;
		/// <summary>
		/// Written by scanGps_GpsSentence during a driver probe and returned by
		/// CheckPortWithDriver. It is a single field, so probes must not overlap.
		/// </summary>
		private bool scanIsGps = false;
		
		/// <summary>
		/// Returns true if the GPS hardware appears to be present.
		/// Does not say anything about the presence of a valid GPS fix.
		/// </summary>
		public override bool IsGpsAvailable()
		{
			if (Config.GetString("GpsDriverMethod") == "default")
			{
				// Close sets thread to null at once, so this turns false right after Close even
				// while the port is still being closed.
				return this.thread != null && this.comPort != null;
			}
			else
			{
				return this.gps != null;
			}
		}
		
		/// <summary>
		/// Returns true if the GPS hardware appears to be present and we can receive NMEA sentences.
		/// </summary>
		public override bool IsGpsResponding()
		{
			return this.validLineRead;
		}
		
		public override void Open(string connectionData)
		{
			// The bool from Open is dropped here; after this overload, IsGpsAvailable shows
			// whether opening worked.
			this.ConnectionString = connectionData;
			Open();
		}
		
		/// <summary>
		/// Opens the GPS data connection.
		/// </summary>
		public override bool Open()
		{
			if (Config.GetString("GpsDriverMethod") == "default")
			{
				if (this.ConnectionString == null || this.ConnectionString == "")
					throw new Exception("Locator.NmeaLocator.Open: Empty Connection String!");
				
				// ConnectionString has the form "port,baud", as Scan writes it, e.g. "COM3,4800".
				// In this branch a missing comma or a non-numeric rate throws before the try.
				string[] tokens = this.ConnectionString.Split(new char[]{','});
				string port = tokens[0];
				int baudRate = int.Parse(tokens[1]);
				
				shutDown = false;
				
				try
				{
					// A port still open from an earlier Open is released before the next one.
					if (this.comPort != null)
						this.comPort.Close();
					this.comPort = new System.IO.Ports.SerialPort(port, baudRate);
					// If sixty seconds pass without a complete line, ReadLine throws in the reader
					// thread, which then waits a second and reads again.
					this.comPort.ReadTimeout = 60000;
					this.comPort.Open();
					
					if (this.thread != null)
					{
						// A reader from an earlier Open is aborted, so only one thread reads the
						// port.
						thread.Abort();
						thread = null;
					}
					
					this.thread = new System.Threading.Thread(new ThreadStart(threadEntryPoint));
					this.thread.Priority = System.Threading.ThreadPriority.Normal;
					this.thread.Start();
					return true;
				}
				catch (Exception)
				{
					// Close also marks Position invalid and notifies listeners, so a failed Open
					// reports no fix.
					Close();
					return false;
				}
			}
			else
			{
				if (this.ConnectionString == null || this.ConnectionString == "")
					throw new Exception("Locator.NmeaLocator.Open: Empty Connection String!");
				try
				{
					// Here parsing sits inside the try, so a malformed string ends in Close and a
					// false result rather than an exception.
					string[] tokens = this.ConnectionString.Split(new char[]{','});
					string port = tokens[0];
					int baudRate = int.Parse(tokens[1]);
					shutDown = false;
					if (this.gps != null)
						this.gps.Stop();
					this.gps = new OpenNETCF.IO.Serial.GPS.GPS();
					
					// Rates other than the six listed keep CBR_4800; for example, 2400 opens at
					// 4800.
					OpenNETCF.IO.Serial.BaudRates br = OpenNETCF.IO.Serial.BaudRates.CBR_4800;
					if (baudRate == 4800)
						br = OpenNETCF.IO.Serial.BaudRates.CBR_4800;
					else if (baudRate == 9600)
						br = OpenNETCF.IO.Serial.BaudRates.CBR_9600;
					else if (baudRate == 19200)
						br = OpenNETCF.IO.Serial.BaudRates.CBR_19200;
					else if (baudRate == 38400)
						br = OpenNETCF.IO.Serial.BaudRates.CBR_38400;
					else if (baudRate == 57600)
						br = OpenNETCF.IO.Serial.BaudRates.CBR_57600;
					else if (baudRate == 115200)
						br = OpenNETCF.IO.Serial.BaudRates.CBR_115200;
					
					
					this.gps.BaudRate = br;
					this.gps.ComPort = port + ":";
					// Handlers are attached to each new driver instance. Sentences arrive on
					// gps_GpsSentence, which reads the parsed values back from this.gps.
					this.gps.GpsSentence += gps_GpsSentence;
					this.gps.GpsCommState += gps_GpsCommState;
					this.gps.Start();

					return true;
				} catch (Exception)
				{
					Close();
					return false;
				}
			}
		}
		
		/// <summary>
		/// Closes the GPS data connection.
		/// </summary>
		public override void Close()
		{
			if (Config.GetString("GpsDriverMethod") == "default")
			{
				shutDown = true;

				if (this.thread != null)
					this.thread.Abort();
				
				this.thread = null;
				
				// Listeners get one notification with Valid false before the port is released.
				Position.Valid = false;
				OnLocationDataReceived();
				
				if (this.comPort != null)
				{
					// start a worker thread for port closing so that close does not block the main thread.
					// It closes this port only, not one that a later Open makes.
					SerialPort closingPort = this.comPort;
					// Because of this, Close and Dispose return before the port is closed, and
					// comPort stays non-null until CloseSerialOnExit finishes.
					Thread comCloser = new Thread(delegate() { CloseSerialOnExit(closingPort); });
					comCloser.Start();
				}
			}
			else
			{
				shutDown = true;
				
				Position.Valid = false;
				OnLocationDataReceived();
				
				if (this.gps != null)
				{
					// start a worker thread for port closing so that close does not block the main thread.
					OpenNETCF.IO.Serial.GPS.GPS closingGps = this.gps;
					// This branch has no reader thread to abort; the driver is only stopped, on
					// this separate thread, and gps stays set until CloseDriverOnExit finishes.
					Thread comCloser = new Thread(delegate() { CloseDriverOnExit(closingGps); });
					comCloser.Start();
				}
			}
		}
		
		/// <summary>
		/// Auto-detects the GPS connection settings by probing.
		/// </summary>
		public override bool Scan()
		{
			if (Config.GetString("GpsDriverMethod") == "default")
			{
                // GpsScanStarted is saved as true for the length of the scan and set false before
                // every return in this branch.
                Config.Set("GpsScanStarted", true);
				Config.AcceptChanges();
				
				string[] allPortNames = System.IO.Ports.SerialPort.GetPortNames();
				if (allPortNames == null || allPortNames.Length == 0)
				{
					Config.Set("GpsScanStarted", false);
					Config.AcceptChanges();
					return false;
				}
	
				List<string> portNames = new List<string>(allPortNames);
				// The list is reversed so the last port the system lists is probed first; the
				// first port that yields a valid sentence wins.
				portNames.Reverse();
	
				foreach (int baudRate in new int[] {4800}) // all receivers must support 4800
				{
					foreach (string port in portNames)
					{
						try
						{
							// Each probe reads with a 2.5-second timeout. An exception from one
							// port is swallowed, and the next port is tried.
							if (CheckPort(port, baudRate))
							{
								this.ConnectionString = port + "," + baudRate;
								Config.Set("GpsScanStarted", false);
								Config.AcceptChanges();
								return true;
							}
						}
						catch
						{}
					}
				}              
				// When no port is found, the empty ConnectionString makes a later Open() throw its
				// empty-connection exception.
				this.ConnectionString = String.Empty;
				
				Config.Set("GpsScanStarted", false);
				Config.AcceptChanges();
				return false;
			}
			else
			{
				Config.Set("GpsScanStarted", true);
				Config.AcceptChanges();
				string[] allPortNames = System.IO.Ports.SerialPort.GetPortNames();
				if (allPortNames == null || allPortNames.Length == 0)
				{
					Config.Set("GpsScanStarted", false);
					Config.AcceptChanges();
					return false;
				}
	
				List<string> portNames = new List<string>(allPortNames);
				portNames.Reverse();
	
				foreach (int baudRate in new int[] {4800}) // all receivers must support 4800
				{
					foreach (string port in portNames)
					{
						try
						{
							// Same search as the default branch, but each port is probed through
							// the driver for half a second.
							if (CheckPortWithDriver(port, baudRate))
							{
								this.ConnectionString = port + "," + baudRate;
								Config.Set("GpsScanStarted", false);
								Config.AcceptChanges();
								return true;
							}
						}
						catch
						{}
					}
				}              
				this.ConnectionString = String.Empty;
				Config.Set("GpsScanStarted", false);
				Config.AcceptChanges();
				return false;
			}
		}
		
		/// <summary>
		/// Releases all unmanaged resources and performs other cleanup operations 
		/// before the locator is reclaimed by garbage collection.
		/// </summary>
		public override void Dispose()
		{
			Close();
		}
		
		private void CloseSerialOnExit(SerialPort closingPort)
		{
			try 
			{
				// Any exception while closing is swallowed and the CompareExchange is skipped,
				// leaving comPort pointing at this port.
				closingPort.Close();
				closingPort.Dispose();
				Interlocked.CompareExchange(ref this.comPort, null, closingPort);
			}
			catch (Exception)
			{}
		}
		
		/// <summary>
		/// Checks a specific serial port to see if there's any NMEA traffic coming in.
		/// </summary>
		public bool CheckPort(string portName, int baudRate)
		{
			bool isNmeaSource = false;
			SerialPort thisPort = null;
			
			try
			{
				thisPort = new System.IO.Ports.SerialPort(portName, baudRate);
				thisPort.ReadTimeout = 2500;
				thisPort.Open();
				// Reads at most three lines and stops at the first with a valid checksum. A
				// timeout or other read error ends the probe as not NMEA.
				for (int i = 0; i < 3 && !isNmeaSource; i++)
				{
					string line = null;
					try
					{
						line = thisPort.ReadLine();
					}
					catch(Exception)
					{
						line = null;
						break;
					}
					isNmeaSource = IsSentenceValid(line);
				}
			}
			catch(Exception)
			{
			}
			finally
			{
				if (thisPort != null)
				{
					// The probe port is closed in every case where it was created, so a later Open
					// can take the same port.
					thisPort.Close();
					thisPort.Dispose();
				}
			}
			
			return isNmeaSource;
		}

		/// <summary>
		/// Determines whether an NMEA sentence has a valid syntax.
		/// </summary>
		public bool IsSentenceValid(string sentence)
		{
			if (string.IsNullOrEmpty(sentence))
			{
				return false;
			}

			// Sentences shorter than nine characters get -1, which formats as eight hex digits and
			// so cannot equal the short text after '*'.
			string calc = GetChecksum(sentence).ToString("X2");
			int index = sentence.IndexOf("*");
			if (index < 0)
			{
				return false;
			}

			// Everything after the first '*' is trimmed and compared exactly, so a trailing "\r"
			// is tolerated but lowercase hex digits do not match.
			string chk = sentence.Substring(index + 1).Trim();
			return (chk == calc);
		}

		/// <summary>
		/// Calculates the checksum.
		/// </summary>
		public int GetChecksum(string sentence)
		{
			if (sentence.Length < 9) // "$GPAAM*"
			{
				return -1;
			}

			// The XOR covers the characters after the leading '$' up to the last '*'. For
			// "$AAAA,B*6E" the four 'A's cancel, then 0x2C (',') XOR 0x42 ('B') gives 0x6E, so the
			// sentence is valid. With no '*', lastStart is -1 and only sentence[1] counts.
			int chk = Convert.ToByte(sentence[1]);
			int count = 0;
			int lastStart = sentence.LastIndexOf("*");
			foreach (char bc in sentence)
			{
				if (count > 1 && count < lastStart)
				{
					chk = chk ^ Convert.ToByte(bc);
				}
				count++;
			}

			return chk;
		}
		
		protected void threadEntryPoint()
		{
			try
			{
				string buffer = string.Empty;
                
				while (!shutDown && this.comPort != null && this.comPort.IsOpen)
				{
					try
					{
						// ReadLine strips the newline, so it is put back. ReadExisting then
						// appends whatever is already buffered, which may end in a partial line
						// that waits in buffer for its newline on a later pass.
						buffer += this.comPort.ReadLine() + "\n";
						buffer += this.comPort.ReadExisting();
					}
					catch(Exception)
					{
						// On a read timeout or error the loop pauses and retries, as long as the
						// port is open and shutDown is false.
						Thread.Sleep(1000);
						continue;
					}
	                  
					if (buffer != null)
					{
						int cr = 0;
						bool newCoordinates = false;
						while ((cr = buffer.IndexOf('\n')) >= 0)
						{
							string sentence = buffer.Substring(0, cr); // take the line up to the line break
							buffer = buffer.Substring(cr + 1); // and store the rest for further processing
							if (IsSentenceValid(sentence))
							{
								validLineRead = true; // if we just have a bad position, we will see this here
								// The checksum is cut off before parsing so the last field carries
								// no "*hh" suffix.
								sentence = sentence.Substring(0, sentence.IndexOf('*'));
								if (sentence.StartsWith("$GPRMC"))
								{
									newCoordinates = true;
									parseGPRMC(sentence);
								}
								else if (sentence.StartsWith("$GPGGA"))
								{
									parseGPGGA(sentence);
								}
							}
						}
						
						// Listeners are notified once per batch, and only when a $GPRMC was
						// parsed; $GPGGA alone updates Position without notifying.
						if (newCoordinates == true)
						{
							this.OnLocationDataReceived();
						}
					}
				}
			}
			catch (ThreadAbortException)
			{
			}
		}
		
		private void parseGPGGA(string sentence)
		{
			// A parse or index failure ends this sentence silently, and the values assigned before
			// it stay.
			try
			{
				string[] fields = sentence.Split(new char[]{','});
				// Fields after the checksum is cut: 2/3 latitude ddmm.mmmm and N/S, 4/5 longitude
				// dddmm.mmmm and E/W, 6 fix quality, 7 satellites, 8 HDOP, 9 altitude. An empty
				// field leaves the earlier value in place.
				if (isWordValid(fields[2]))
				{
					// Latitude is degrees plus minutes/60: "3718.2987" gives 37 + 18.2987/60 =
					// 37.304978.
					Position.Latitude = (int.Parse(fields[2].Substring(0, 2)) + double.Parse(fields[2].Substring(2), System.Globalization.NumberFormatInfo.InvariantInfo) / 60.0);
					if (fields[3] == "S")
						Position.Latitude = -Position.Latitude;
				}
	
				if (isWordValid(fields[4]))
				{
					// Longitude uses three degree digits: "12208.9379" with "W" gives -(122 +
					// 8.9379/60) = -122.148965.
					Position.Longitude = (int.Parse(fields[4].Substring(0, 3)) + double.Parse(fields[4].Substring(3), System.Globalization.NumberFormatInfo.InvariantInfo) / 60.0);
					if (fields[5] == "W")
						Position.Longitude = -Position.Longitude;
				}
	
				if (isWordValid(fields[6]))
				{
					Position.Valid = (int.Parse(fields[6]) != 0); // 0 = invalid, 1 = valid
				}

				if (isWordValid(fields[8]))
				{
					HDOP = float.Parse(fields[8], System.Globalization.NumberFormatInfo.InvariantInfo);
				}

				if (isWordValid(fields[9]))
				{
					this.Position.Elevation = float.Parse(fields[9], System.Globalization.NumberFormatInfo.InvariantInfo);
				}

				if (isWordValid(fields[7]))
				{
					this.NumSatellites = int.Parse(fields[7], System.Globalization.NumberFormatInfo.InvariantInfo);
				}
				
				if (Position.Valid == true)
				{
					LastValidPosition = Position;
				}
			}
			catch(Exception)
			{}
		}
		
	    private void parseGPRMC(string sentence)
	    {
			// There is no catch here, so a malformed field throws to the caller. Fields: 2 status,
			// 3/4 latitude, 5/6 longitude, 7 speed in knots, 8 course.
			string[] fields = sentence.Split(new char[]{','});
	        
	        // $GPRMC,200.010,A,3718.2987,N,12208.9379,W,0.624,0.0,230606,18.2,E*5A
	        // $GPRMC,004.020,A,3622.9655,N,11532.6257,W,0.508,142.1,270705,12.6,E*5A
	
			if (isWordValid(fields[3]))
			{
				Position.Latitude = (int.Parse(fields[3].Substring(0, 2)) + double.Parse(fields[3].Substring(2), System.Globalization.NumberFormatInfo.InvariantInfo) / 60.0);
				if (fields[4] == "S")
					Position.Latitude = -Position.Latitude;
			}
	        
			if (isWordValid(fields[5]))
			{
				Position.Longitude = (int.Parse(fields[5].Substring(0, 3)) + double.Parse(fields[5].Substring(3), System.Globalization.NumberFormatInfo.InvariantInfo) / 60.0);
				if (fields[6] == "W")
					Position.Longitude = -Position.Longitude;
			}
			
			// Only status "A" counts as a fix; "V" or any other value marks Position invalid.
			Position.Valid = (fields[2] == "A");
	        // Knots become km/h: 0.624 knots is 0.624 × 1.852 = 1.155648. An empty speed or course
	        // field yields 0 instead of keeping the old value.
	        SpeedOverGround = isWordValid(fields[7]) ? (1.852f * float.Parse(fields[7], System.Globalization.NumberFormatInfo.InvariantInfo)) : 0;
	        Heading = isWordValid(fields[8]) ? float.Parse(fields[8], System.Globalization.NumberFormatInfo.InvariantInfo) : 0;
	        
			if (Position.Valid == true)
			{
				LastValidPosition = Position;
			}
	    }
		
	    protected bool isWordValid(string word)
	    {
	        return (word != null && word.Length != 0);
	    }
		
        void gps_GpsSentence(object sender, OpenNETCF.IO.Serial.GPS.GpsSentenceEventArgs e)
		{
			string sentence = e.Sentence;
			
			bool newCoordinates = false;
							
			// No checksum is computed on this path. The text only selects the parser, and the
			// values are read from the driver's parsed state.
			validLineRead = true;
			sentence = sentence.Substring(0, sentence.IndexOf('*'));
			if (sentence.StartsWith("$GPRMC"))
			{
				newCoordinates = true;
				parseGPRMCFromDriver(sentence);
			}
			else if (sentence.StartsWith("$GPGGA"))
			{
				parseGPGGAFromDriver(sentence);
			}
			
			if (newCoordinates == true)
			{
				this.OnLocationDataReceived();
			}
		}
		
		void gps_GpsCommState(object sender, OpenNETCF.IO.Serial.GPS.GpsCommStateEventArgs e)
		{

		}
		
		private void CloseDriverOnExit(OpenNETCF.IO.Serial.GPS.GPS closingGps)
		{
			try 
			{
				// Same scheme as CloseSerialOnExit: gps is cleared only if no later Open replaced
				// it, and a failing Stop leaves it set.
				closingGps.Stop();
				Interlocked.CompareExchange(ref this.gps, null, closingGps);
			}
			catch (Exception)
			{
			}
		}
		
		void scanGps_GpsSentence(object sender, OpenNETCF.IO.Serial.GPS.GpsSentenceEventArgs e)
		{
			scanIsGps = true;
		}
		
		void scanGps_GpsCommState(object sender, OpenNETCF.IO.Serial.GPS.GpsCommStateEventArgs e)
		{

		}
		
		/// <summary>
		/// Checks a specific serial port to see if there's any NMEA traffic coming in.
		/// </summary>
		public bool CheckPortWithDriver(string portName, int baudRate)
		{
			// Reset before each probe; it turns true if any sentence event arrives during the 500
			// ms wait below.
			scanIsGps = false;
			
			OpenNETCF.IO.Serial.GPS.GPS scanGps = null;
				
			try
			{
				scanGps = new OpenNETCF.IO.Serial.GPS.GPS();
				scanGps.BaudRate = OpenNETCF.IO.Serial.BaudRates.CBR_4800;
				scanGps.ComPort = portName + ":";
				scanGps.GpsSentence += scanGps_GpsSentence;
				scanGps.GpsCommState += scanGps_GpsCommState;
				scanGps.Start();

				Thread.Sleep(500);
			}
			catch (Exception)
			{}
			finally
			{
				scanGps.Stop();
			}
			
			return scanIsGps;
		}
		
		private void parseGPGGAFromDriver(string sentence)
		{
			try
			{
				// Latitude, longitude and fix come from the driver's own parse, not from sentence,
				// and each sign follows the cardinal direction.
				Position.Latitude = (double)gps.Pos.Latitude_Decimal;
				if (gps.Pos.DirectionLatitude == OpenNETCF.IO.Serial.GPS.CardinalDirection.South)
					Position.Latitude = -Position.Latitude;
				
				Position.Longitude = (double)gps.Pos.Longitude_Decimal;
				if (gps.Pos.DirectionLongitude == OpenNETCF.IO.Serial.GPS.CardinalDirection.West)
					Position.Longitude = -Position.Longitude;
				
				Position.Valid = (gps.FixIndicator != OpenNETCF.IO.Serial.GPS.Fix_Indicator.NotSet);

				// HDOP is updated only when there is a fix, while elevation and satellite count
				// are copied either way.
				if (Position.Valid)
				{
					HDOP = (float)gps.Hdop;
				}

				Position.Elevation = (double)gps.Pos.Altitude;
				this.NumSatellites = gps.SatUsed;
				
				if (Position.Valid == true)
				{
					LastValidPosition = Position;
				}
			}
			catch(Exception)
			{}
		}
		
	    private void parseGPRMCFromDriver(string sentence)
	    {
			string[] fields = sentence.Split(new char[]{','});

			Position.Latitude = (double)gps.Pos.Latitude_Decimal;
			if (gps.Pos.DirectionLatitude == OpenNETCF.IO.Serial.GPS.CardinalDirection.South)
				Position.Latitude = -Position.Latitude;
			
			Position.Longitude = (double)gps.Pos.Longitude_Decimal;
			if (gps.Pos.DirectionLongitude == OpenNETCF.IO.Serial.GPS.CardinalDirection.West)
				Position.Longitude = -Position.Longitude;
			
			Position.Valid = (gps.FixIndicator != OpenNETCF.IO.Serial.GPS.Fix_Indicator.NotSet);

	        // Speed is taken as is from the driver's SpeedKph, without the 1.852 factor used in
	        // parseGPRMC. Only the course is read from the sentence text, field 8.
	        SpeedOverGround = (float)gps.Mov.SpeedKph;
	        Heading = isWordValid(fields[8]) ? float.Parse(fields[8], System.Globalization.NumberFormatInfo.InvariantInfo) : 0;
			
			if (Position.Valid == true)
			{
				LastValidPosition = Position;
			}
	    }
	}
}
