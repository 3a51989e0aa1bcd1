/*
 * Compacts a Jet/Access database by calling CompactDatabase by name on a JetEngine object, passing
 * the source connection string and then the destination one. CompactAccessDB compacts into a
 * temporary file and then puts that file in place of the original, while CompactAccessDBFromTo
 * writes the compacted copy to a separate path and leaves the source alone. Both report any
 * exception through cErrorHandler.ShowError and return false.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Universal_JukeBox
{
    public static class cJRONativeLateBind
    {
        public static Boolean CompactAccessDB(String DatabasePath, String UseTempFilePath)
        {
            Object objJRO = null;

            try
            {
                String FromConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + DatabasePath + "';";
                // The engine is the JRO stand-in (stubs/JRO); a failed compact throws and the catch
                // returns false.
                objJRO = new JRO.JetEngine();
                // The destination string adds Jet OLEDB:Engine Type=5, which sets the file format
                // of the compacted copy.
                Object[] oParams = { FromConnectionString,
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = '" + UseTempFilePath + "' ;Jet OLEDB:Engine Type=5" };

                // The method is bound by name at run time, so a wrong name or argument count shows
                // up only as an exception here.
                objJRO.GetType().InvokeMember("CompactDatabase",
                System.Reflection.BindingFlags.InvokeMethod, null, objJRO, oParams);
            }
            catch (Exception ex)
            {
                cErrorHandler.ShowError(ex, "cJRONativeLateBind");
                // The early return skips the second try, so the engine is released here rather
                // than in the finally block below.
                if (objJRO != null && Marshal.IsComObject(objJRO))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objJRO);
                return false;
            }
            try
            {
                // The original is deleted first because File.Move throws when the destination file
                // already exists.
                File.Delete(DatabasePath);
                File.Move(UseTempFilePath, DatabasePath);
            }
            catch (Exception Ex)
            {
                cErrorHandler.ShowError(Ex, "cJRONativeLateBind(FIO)");
                return false;

            }
            finally
            {
                // The engine here is always non-null, because the first try finished without an
                // exception.
                if (Marshal.IsComObject(objJRO))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objJRO);
                objJRO = null;
            }
            return true;
        }
        public static Boolean CompactAccessDBFromTo(String FromDataBase, String ToDataBase)
        {
            Object objJRO = null;

            try
            {
                String FromConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + FromDataBase + "';";
                objJRO = new JRO.JetEngine();
                Object[] oParams = { FromConnectionString,
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = '" + ToDataBase + "' ;Jet OLEDB:Engine Type=5" };

                objJRO.GetType().InvokeMember("CompactDatabase",
                System.Reflection.BindingFlags.InvokeMethod, null, objJRO, oParams);
            }
            catch (Exception ex)
            {
                cErrorHandler.ShowError(ex, "cJRONativeLateBind");
                return false;
            }
            finally
            {
                // The null check is needed because the constructor may throw before the engine is
                // assigned.
                if (objJRO != null && Marshal.IsComObject(objJRO))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objJRO);
                objJRO = null;
            }
            return true;
        }
    }
}
