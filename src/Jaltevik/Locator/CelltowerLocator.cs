/*
 * Finds a position from the phone's current cell tower. Open checks configuration and radio state,
 * reads the cell ID through RIL and looks up cached coordinates in the CelltowerLocation table.
 * When no usable row exists and internet access is allowed, it asks GMM.GetLatLng and inserts or
 * updates the row; otherwise it caches a 0/0 placeholder and fails. On success it fills Position
 * and the other locator fields and raises OnLocationDataReceived twice.
 */
using System;
using System.Data.SqlServerCe;
using Microsoft.WindowsMobile.Status;
using LBS;
using GoogleMaps;
using Jaltevik;

namespace Jaltevik.Locator
{
    class CelltowerLocator:Locator
    {
        /// <summary>
        /// Returns true without checking anything, so callers never see this locator as unavailable
        /// or silent.
        /// </summary>
        public override Boolean IsGpsAvailable() 
        {
            return true;
        }

        public override Boolean IsGpsResponding() 
        {
            return true;
        }

        public override Boolean Scan()
        {
            return true;
        }

        /// <summary>
        /// The connection data is ignored; all setup happens in the parameterless Open.
        /// </summary>
        public override void Open(string connectionData) 
        {
        	
        }
        
        public override Boolean Open() 
        {
            if (!Config.GetBool("UseCelltower")) return false;
        	// Waits 100 ms once if the state is not yet readable; a value that is still null then
        	// throws inside the try below and yields false.
        	if(SystemState.GetValue(SystemProperty.PhoneNoService) == null)
        	{
        		System.Threading.Thread.Sleep(100);
        	}
        	
            try
            {
                // Any value other than "0" for no-service or radio-off stops the lookup.
                if (SystemState.GetValue(SystemProperty.PhoneNoService).ToString() != "0") return false;
                if (SystemState.GetValue(SystemProperty.PhoneRadioOff).ToString() != "0") return false;
            }
            catch (Exception) {
                return false;
            }
            
            String CellId;
            try
            {

                // Any failure reading the cell ID ends Open with false.
                CellId = RIL.GetCellTowerInfo();
            }
            catch (Exception )
            {
                return false;
            }
            
            if (String.IsNullOrEmpty(CellId)) return false;
            
        	SqlCeCommand cmd = new SqlCeCommand("select Latitude, Longitude from CelltowerLocation where CellId=@cellid",Database.Data.Connection);
            cmd.Parameters.Add("@cellid", CellId);       
            SqlCeDataReader reader = cmd.ExecuteReader();
            
            Boolean RecordExists=false;
            
            // RecordExists is assigned first, so it records whether a row was found even when its
            // coordinates are 0/0; a zero in either coordinate sends the row on as unknown.
            if ((RecordExists = reader.Read())&&(reader.GetDouble(0)!=0)&&(reader.GetDouble(1)!=0))
            {
                Position = new Coordinate(reader.GetDouble(0), reader.GetDouble(1));
                reader.Close();
            }
            else if (Config.GetBool("AllowInternetAccess"))
            {
                // The reader is closed before further commands run on the same connection.
                reader.Close();
            
                //Split the Cell ID:
                String[] ParsedCellId = CellId.Split('-');

                // The cell ID is taken as dash-separated parts, so "a-b-c" becomes the lookup {c,
                // "0", b, a}.
                String[] LookupCellId= {ParsedCellId[2], "0", ParsedCellId[1], ParsedCellId[0]};

                String[] LatLon;
                try {
			// The reply is read as "latitude|longitude"; any exception from the lookup gives
			// false.
			LatLon= GMM.GetLatLng(LookupCellId).Split('|');
                }
                catch
                {
                    return false;
                }

                // An empty latitude returns false without touching the cache.
                if (String.IsNullOrEmpty(LatLon[0])) return false;
                
                    // Save to DB:
                    if (!RecordExists){
                        // A found row can only be a 0/0 placeholder here, so it is updated instead
                        // of inserted to keep one row per cell.
                        cmd = new SqlCeCommand("insert into CelltowerLocation(CellId, Latitude, Longitude) values(@cellid, @latitude, @longitude)", Database.Data.Connection);
                        cmd.Parameters.Add("@cellid", System.Data.DbType.String).Value=CellId;
                        cmd.Parameters.Add("@latitude", System.Data.DbType.Double).Value=Convert.ToDouble(LatLon[0]);
                        cmd.Parameters.Add("@longitude", System.Data.DbType.Double).Value=Convert.ToDouble(LatLon[1]);
                        cmd.ExecuteNonQuery();
                    }else{
                        cmd = new SqlCeCommand("update CelltowerLocation set Latitude=@latitude, Longitude=@longitude WHERE CellId=@cellid", Database.Data.Connection);
                        cmd.Parameters.Add("@latitude", System.Data.DbType.Double).Value=Convert.ToDouble(LatLon[0]);
                        cmd.Parameters.Add("@longitude", System.Data.DbType.Double).Value=Convert.ToDouble(LatLon[1]);
                        cmd.Parameters.Add("@cellid", System.Data.DbType.String).Value=CellId;
                        cmd.ExecuteNonQuery();
                    }
                
                    Position = new Coordinate(Convert.ToDouble(LatLon[0]), Convert.ToDouble(LatLon[1]));
                
            }
            else
            {
                reader.Close();
                //we have no position
                if (!RecordExists)
                {
                    // Stores 0/0 as a placeholder for this cell. The cache lookup above treats it
                    // as unknown, so it is replaced once internet access is allowed.
                    cmd = new SqlCeCommand("insert into CelltowerLocation(CellId, Latitude, Longitude) values(@cellid, @latitude, @longitude)", Database.Data.Connection);
                    cmd.Parameters.Add("@cellid", System.Data.DbType.String).Value = CellId;
                    cmd.Parameters.Add("@latitude", System.Data.DbType.Double).Value = 0;
                    cmd.Parameters.Add("@longitude", System.Data.DbType.Double).Value = 0;
                    cmd.ExecuteNonQuery();
                }
                // Returns false whether or not a placeholder was written.
                return false;
            }

                // A cell-tower fix carries no elevation, speed, heading, HDOP or satellite count,
                // so these are zeroed.
                Position.Elevation = 0;
                
                
                Position.Valid = true;
                LastValidPosition = Position;
                SpeedOverGround = 0;
                Heading = 0;
                HDOP = 0;
                NumSatellites = 0;
                
                // Trigger the event handlers
                OnLocationDataReceived();
                
                // Handlers are called first with Valid true, then again after Valid is cleared.
                Position.Valid = false;
                OnLocationDataReceived();
                return true;
        }
      
        /// <summary>
        /// Nothing stays open between calls, since Open closes its reader itself.
        /// </summary>
        public override void Close() { }

        public override void Dispose() { }
    }
}
