/*
 * Brings an OLE DB database schema up to DB_VERSION and stores the current version as a row in
 * TAB_SETTINGS. GetVersion reads that row and reports 0 when it can't, and NeedsUpgrade compares
 * the result against DB_VERSION. UpgradeDatabase applies each step above the stored version in
 * order, so a version 0 database runs both steps. SetVersion records the result after the last
 * step.
 */
using System;
using System.Data.OleDb;

namespace Universal_JukeBox
{
    public static class cDBMaintenance
    {
        /// <summary>
        /// Target schema version; the version-2 upgrade step writes this value into TAB_SETTINGS.
        /// </summary>
        public static int DB_VERSION = 2;
        public static bool NeedsUpgrade(ref OleDbConnection Con)
        {
            if (GetVersion(ref Con) < DB_VERSION)
                return true;
            else
                return false;
        }
        public static int GetVersion(ref OleDbConnection Con) 
        {
            try
            {
                OleDbCommand command1 = new OleDbCommand("SELECT PropertyValue from TAB_SETTINGS WHERE PropertyName = 'Version'", Con);
                return int.Parse(command1.ExecuteScalar().ToString());
            }
            catch
            {
                // Any failure yields 0: a missing TAB_SETTINGS table, a missing row (ExecuteScalar
                // returns null, so ToString throws) or a non-numeric value. A 0 sends
                // UpgradeDatabase through every step, starting with creating TAB_SETTINGS.
                return 0;
            }
        }
        public static bool SetVersion(ref OleDbConnection Con, int version)
        {
            int numrows;
            try
            {
                OleDbCommand command1 = new OleDbCommand("SELECT PropertyValue from TAB_SETTINGS WHERE PropertyName = 'Version'", Con);
                // When no Version row exists, ExecuteScalar returns null and ToString throws,
                // which routes to the INSERT below; otherwise the existing row is updated in
                // place.
                string Version = command1.ExecuteScalar().ToString();
                command1 = new OleDbCommand("UPDATE TAB_SETTINGS Set PropertyValue = " + version.ToString() + " Where PropertyName = 'Version'", Con);
                numrows = command1.ExecuteNonQuery();
                return (numrows == 1);
            }
            catch // not updated yet
            {
                try
                {
                    OleDbCommand command1 = new OleDbCommand("INSERT INTO TAB_SETTINGS (PropertyName,PropertyValue) Values('Version','" + version.ToString() + "')", Con);
                    numrows = command1.ExecuteNonQuery();
                    return (numrows == 1);
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns null on success or the message of the first failing statement. A failure stops
        /// before any later step and before the version is written.
        /// </summary>
        public static string UpgradeDatabase(ref OleDbConnection Con)
        {
            int Version = GetVersion(ref Con);
            OleDbCommand command1 = null;
            String UpgradeString = "";
            if (Version < 1)
            {
                try
                {
                    UpgradeString = @"
                        CREATE TABLE TAB_SETTINGS (
                            PropertyName  VARCHAR(50) CONSTRAINT PKey PRIMARY KEY,
                            PropertyValue VARCHAR(50));";

                    command1 = new OleDbCommand(UpgradeString, Con);
                    command1.ExecuteNonQuery();
                    UpgradeString = @"
                            ALTER TABLE TAB_FILES ADD attTrackNumber INTEGER DEFAULT 1";
                    command1 = new OleDbCommand(UpgradeString, Con);
                    command1.ExecuteNonQuery();
                    UpgradeString = "UPDATE TAB_FILES SET attTrackNumber = 1";
                    command1 = new OleDbCommand(UpgradeString, Con);
                    command1.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            if (Version < 2)
            {
                try
                {
                    UpgradeString = @"
                            ALTER TABLE TAB_FILES ADD dateModified DateTime";
                    command1 = new OleDbCommand(UpgradeString, Con);
                    command1.ExecuteNonQuery();
                    UpgradeString = "UPDATE TAB_FILES SET dateModified = @dt";
                    command1 = new OleDbCommand(UpgradeString, Con);
                    // Stamps every existing row with the current time rebuilt to whole seconds,
                    // dropping the fractional part.
                    command1.Parameters.Add(new OleDbParameter("dt", new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second)));
                    command1.ExecuteNonQuery();
                    if (SetVersion(ref Con, DB_VERSION))
                        Version = DB_VERSION;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            return null;
        }

    }
}
