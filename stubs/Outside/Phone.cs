// Stand-ins for the phone of the device: Microsoft.WindowsMobile.Status (its state), LBS.RIL
// (the radio's serving cell) and GoogleMaps.GMM (the online cell lookup). The run sets the
// phone: the environment variables PhoneNoService and PhoneRadioOff (unset reads 0) and
// CELL_TOWER ("cid-lac-mcc"); the lookup answers from celltowers.txt beside this assembly.
using System;
using System.IO;
using System.Net;

namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty
    {
        PhoneNoService,
        PhoneRadioOff
    }

    public static class SystemState
    {
        public static object GetValue(SystemProperty property)
        {
            return int.Parse(Environment.GetEnvironmentVariable(property.ToString()) ?? "0");
        }
    }
}

namespace LBS
{
    public static class RIL
    {
        /// <summary>The serving cell as "cid-lac-mcc".</summary>
        public static string GetCellTowerInfo()
        {
            return Environment.GetEnvironmentVariable("CELL_TOWER");
        }
    }
}

namespace GoogleMaps
{
    public static class GMM
    {
        /// <summary>
        /// cell is {mcc, mnc, lac, cid}; answers "lat|lon". Each line of celltowers.txt is
        /// "mcc mnc lac cid lat lon"; a cell that is not there fails.
        /// </summary>
        public static string GetLatLng(string[] cell)
        {
            string table = Path.Combine(Path.GetDirectoryName(typeof(GMM).Assembly.Location), "celltowers.txt");
            foreach (string line in File.ReadAllLines(table))
            {
                string[] fields = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 6 && fields[0] == cell[0] && fields[1] == cell[1] && fields[2] == cell[2] && fields[3] == cell[3])
                    return fields[4] + "|" + fields[5];
            }
            throw new WebException("The cell " + string.Join("-", cell) + " is not known");
        }
    }
}
