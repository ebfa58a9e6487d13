/*
 * Drives the NMEA and cell-tower locators with scripted inputs: a Receiver for serial sentences,
 * and the CELL_TOWER environment variable for the cell id. Listen collects each position a locator
 * reports through LocationDataReceived. The cell-tower tests set up settings and databases in
 * Celltower, then read the CelltowerLocation table through Stored to see what the locator cached.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using Jaltevik;
using Jaltevik.Locator;
using Xunit;

public class LocatorTests
{
    /// <summary>
    /// One fix in both sentence types. The RMC sentence carries status A, 10.0 knots and course
    /// 90.5; the GGA sentence carries 7 satellites, HDOP 1.2 and altitude 25.4.
    /// </summary>
    static readonly string Rmc = Receiver.Nmea("GPRMC,200010.000,A,3718.2987,S,12208.9379,W,10.0,90.5,230606,,");
    static readonly string Gga = Receiver.Nmea("GPGGA,200010.000,3718.2987,S,12208.9379,W,1,07,1.2,25.4,M,,M,,");

    static List<Coordinate> Listen(Locator locator)
    {
        List<Coordinate> told = new List<Coordinate>();
        // Writes are locked because reports arrive while the test reads and clears the list on its
        // own thread.
        locator.LocationDataReceived += delegate(Locator sender) { lock (told) told.Add(sender.Position); };
        return told;
    }

    [Theory]
    [InlineData("default")]
    [InlineData("opennetcf")]
    public void NmeaLocatorReadsTheReceiverAndTellsItsListeners(string driver)
    {
        TestSetup.Settings("GpsDriverMethod=" + driver);
        using (Receiver receiver = new Receiver(Rmc, Gga))
        {
            NmeaLocator locator = new NmeaLocator();
            List<Coordinate> told = Listen(locator);
            locator.Open(receiver.Port + ",4800");
            // Waits for the GGA satellite count and at least two reports, so that both sentences
            // have been parsed.
            TestSetup.WaitFor(() => locator.NumSatellites == 7 && told.Count > 1);
            Assert.True(locator.IsGpsAvailable());
            Assert.True(locator.IsGpsResponding());
            Assert.True(locator.LastValidPosition.Valid);
            // 3718.2987 S is 37 degrees and 18.2987 minutes: -(37 + 18.2987 / 60) = -37.30498.
            Assert.Equal(-37.30498, locator.LastValidPosition.Latitude, 4);
            Assert.Equal(-122.14897, locator.LastValidPosition.Longitude, 4);
            Assert.Equal(25.4, locator.Position.Elevation, 3);
            // 10.0 knots × 1.852 gives 18.52 km/h.
            Assert.Equal(18.52, locator.SpeedOverGround, 3);
            Assert.Equal(90.5, locator.Heading, 3);
            Assert.Equal(1.2, locator.HDOP, 3);

            locator.Close();
            // Close reports one more position, marked invalid.
            Assert.False(told[told.Count - 1].Valid);
            TestSetup.WaitFor(() => !locator.IsGpsAvailable());
        }
    }

    [Theory]
    [InlineData("default")]
    [InlineData("opennetcf")]
    public void ReopeningReleasesTheOldConnectionAndKeepsTheNew(string driver)
    {
        TestSetup.Settings("GpsDriverMethod=" + driver);
        using (Receiver receiver = new Receiver(Rmc, Gga))
        {
            NmeaLocator locator = new NmeaLocator();
            List<Coordinate> told = Listen(locator);
            locator.Open(receiver.Port + ",4800");
            // Reads the private comPort field to check that reopening closes the earlier port; the
            // check is skipped when the field is null.
            SerialPort first = (SerialPort)typeof(NmeaLocator).GetField("comPort", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(locator);
            // Open without an argument reuses the connection string given before.
            locator.Open();
            if (first != null)
                Assert.False(first.IsOpen);
            // Mono can crash when readers are aborted in quick succession: the new one starts reading first.
            Thread.Sleep(300);

            locator.Close();
            locator.Open();
            Thread.Sleep(1500);
            // Clearing after the pause keeps only the reports that arrive after the last Open.
            lock (told) told.Clear();
            TestSetup.WaitFor(() => told.Count > 0);
            Assert.True(locator.IsGpsAvailable());
            Assert.NotEmpty(told);
            locator.Close();
        }
    }

    [Fact]
    public void ScanFindsThePortThatSendsNmea()
    {
        TestSetup.Settings();
        using (Receiver receiver = new Receiver(Rmc))
        {
            NmeaLocator locator = new NmeaLocator();
            Assert.True(locator.Scan());
            // Scan stores the found port with the rate 4800 as its connection string, and
            // GpsScanStarted is false again once it returns.
            Assert.Equal(receiver.Port + ",4800", locator.ConnectionString);
            Assert.False(Config.GetBool("GpsScanStarted"));
        }
    }

    [Fact]
    public void OpenWithoutConnectionStringThrows()
    {
        TestSetup.Settings();
        // An empty connection string must raise exactly System.Exception, since Assert.Throws
        // rejects subclasses.
        Assert.Throws<Exception>(() => new NmeaLocator().Open(""));
    }

    [Fact]
    public void OnlyChecksummedSentencesAreValid()
    {
        NmeaLocator locator = new NmeaLocator();
        // A trailing carriage return is accepted. A changed digit breaks the checksum, and a
        // sentence cut before * has no checksum at all.
        Assert.True(locator.IsSentenceValid(Rmc + "\r"));
        Assert.False(locator.IsSentenceValid(Rmc.Replace("3718", "3719")));
        Assert.False(locator.IsSentenceValid(Rmc.Substring(0, Rmc.IndexOf('*'))));
    }

    [Fact]
    public void AnInvalidFixKeepsTheLastValidPosition()
    {
        TestSetup.Settings();
        // Status V marks the fix as invalid, although its coordinates still parse to 50 and 8.
        using (Receiver receiver = new Receiver(Receiver.Nmea("GPRMC,200010.000,V,5000.0000,N,00800.0000,E,0.0,0.0,230606,,")))
        {
            NmeaLocator locator = new NmeaLocator();
            List<Coordinate> told = Listen(locator);
            locator.Open(receiver.Port + ",4800");
            TestSetup.WaitFor(() => told.Count > 0);
            locator.Close();
            Assert.Equal(50.0, told[0].Latitude, 5);
            Assert.Equal(8.0, told[0].Longitude, 5);
            Assert.False(told[0].Valid);
            // LastValidPosition stays invalid, since no valid fix arrived.
            Assert.False(locator.LastValidPosition.Valid);
        }
    }

    static double[] Stored(string cell)
    {
        SqlCeCommand command = new SqlCeCommand("select Latitude, Longitude from CelltowerLocation where CellId=@cellid", Database.Data.Connection);
        command.Parameters.Add("@cellid", cell);
        SqlCeDataReader reader = command.ExecuteReader();
        // Returns null when no row exists for the cell.
        double[] row = reader.Read() ? new double[] { reader.GetDouble(0), reader.GetDouble(1) } : null;
        reader.Close();
        return row;
    }

    static Locator Celltower(string cell, params string[] settings)
    {
        // The cell id is set in CELL_TOWER before the settings and the locator are created.
        Environment.SetEnvironmentVariable("CELL_TOWER", cell);
        TestSetup.Settings(settings);
        return new CelltowerLocator();
    }

    [Fact]
    public void CelltowerLocatorAnswersFromItsCache()
    {
        Locator locator = Celltower("999-888-777", "UseCelltower=True");
        SqlCeCommand insert = new SqlCeCommand("insert into CelltowerLocation(CellId, Latitude, Longitude) values('999-888-777', 10.5, 20.25)", Database.Data.Connection);
        insert.ExecuteNonQuery();
        List<Coordinate> told = Listen(locator);
        Assert.True(locator.Open());
        // Open reports the cached position as valid and then an invalid one, while
        // LastValidPosition keeps the cached coordinates.
        Assert.Equal(2, told.Count);
        Assert.True(told[0].Valid);
        Assert.False(told[1].Valid);
        Assert.Equal(10.5, told[0].Latitude);
        Assert.Equal(20.25, locator.LastValidPosition.Longitude);
        Assert.True(locator.LastValidPosition.Valid);
    }

    [Fact]
    public void CelltowerLocatorLooksUpAnUnknownCellOnlineAndStoresIt()
    {
        Locator locator = Celltower("12345-4711-262", "UseCelltower=True", "AllowInternetAccess=True");
        Assert.True(locator.Open());
        Assert.Equal(52.5163, locator.Position.Latitude, 4);
        // The online answer is stored in CelltowerLocation; a cell the lookup does not know makes
        // Open return false.
        Assert.Equal(new double[] { 52.5163, 13.3777 }, Stored("12345-4711-262"));

        Assert.False(Celltower("1-2-3", "UseCelltower=True", "AllowInternetAccess=True").Open());
    }

    [Fact]
    public void CelltowerLocatorOfflineStoresAPlaceholder()
    {
        Assert.False(Celltower("12345-4711-262", "UseCelltower=True").Open());
        // Offline, an unknown cell is stored with zero coordinates and Open fails.
        Assert.Equal(new double[] { 0, 0 }, Stored("12345-4711-262"));
    }

    [Fact]
    public void CelltowerLocatorIsOffUnlessSet()
    {
        Locator locator = Celltower("12345-4711-262", "AllowInternetAccess=True");
        Assert.False(locator.Open());
        // Without UseCelltower, Open fails and nothing is stored, even with internet access
        // allowed.
        Assert.Null(Stored("12345-4711-262"));
    }
}
