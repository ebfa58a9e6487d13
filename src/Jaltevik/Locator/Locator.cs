using System;

namespace Jaltevik.Locator
{
    public delegate void LocationDataReceivedEventHandler(Locator sender);

    /// <summary>
    /// A source of positions. Position and LastValidPosition are value-type fields, so the
    /// parsers change them in place and LastValidPosition keeps its copy when Position changes.
    /// </summary>
    public abstract class Locator : IDisposable
    {
        public Coordinate Position;
        public Coordinate LastValidPosition;
        public float SpeedOverGround;
        public float Heading;
        public float HDOP;
        public int NumSatellites;
        public string ConnectionString;

        /// <summary>Raised with the locator whenever new location data was read.</summary>
        public event LocationDataReceivedEventHandler LocationDataReceived;

        protected void OnLocationDataReceived()
        {
            LocationDataReceivedEventHandler handler = LocationDataReceived;
            if (handler != null)
                handler(this);
        }

        public abstract bool IsGpsAvailable();
        public abstract bool IsGpsResponding();
        public abstract bool Scan();
        public abstract void Open(string connectionData);
        public abstract bool Open();
        public abstract void Close();
        public abstract void Dispose();
    }

    /// <summary>
    /// A position in decimal degrees with its elevation in metres.
    /// </summary>
    public struct Coordinate
    {
        public double Latitude;
        public double Longitude;
        public double Elevation;
        public bool Valid;

        public Coordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Elevation = 0;
            Valid = false;
        }
    }
}
