/*
 * Reads a SQL script, splits it into batches at lines holding only GO, and runs each non-blank
 * batch in order over one SQL Server connection whose string comes from the "INTERNOS" entry. Any
 * exception stops the remaining batches and is logged as fatal.
 */
using System;
using Alpha.DamNet;
using System.IO;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Alpha.Util.Log;

namespace InstaladorSql
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {

                Alpha.DamNet.DamNetMain oDM = new DamNetMain();
                string cStrConn = oDM.getDatosConexion("INTERNOS").ConnectionStringNet;

                FileInfo oFile = new FileInfo("CrearTablasEvritra.sql");
                string cTextofichero = File.ReadAllText("CrearTablasEvritra.sql");
                // GO is a client-side separator the server does not accept, so the script is cut
                // on it; Multiline makes ^ and $ match at each line.
                string[] cBatches = Regex.Split(cTextofichero, "^\\s*GO\\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);


                using (SqlConnection oSqlConn = new SqlConnection(cStrConn))
                {
                    oSqlConn.Open();
                    foreach (string cSql in cBatches)
                    {
                        // A trailing GO leaves an empty or whitespace-only piece, which is skipped
                        // rather than executed.
                        if (cSql.Trim() != "")
                        {
                            using (SqlCommand oCom = new SqlCommand(cSql, oSqlConn))
                            {
                                oCom.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception oErr)
            {
                Logger.Fatal("Error al crear las tablas para el proceso Evritra",oErr);
            }
        }
    }
}
