// Stand-in for the maker's libraries Alpha.DamNet and Alpha.Util.Log.
using System;
using System.Configuration;

namespace Alpha.DamNet
{
    public record DatosConexion(string ConnectionStringNet);

    public class DamNetMain
    {
        // From the program's config file.
        public DatosConexion getDatosConexion(string cNombre)
        {
            return new DatosConexion(ConfigurationManager.ConnectionStrings[cNombre].ConnectionString);
        }
    }
}

namespace Alpha.Util.Log
{
    public static class Logger
    {
        public static void Fatal(string cMensaje, Exception oErr)
        {
            Console.Error.WriteLine(cMensaje + ": " + oErr);
        }
    }
}
