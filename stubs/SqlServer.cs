// Stand-in for SQL Server: answers just enough TDS on 127.0.0.1:1433 and prints each batch it is sent.
using System.Net;
using System.Net.Sockets;
using System.Text;

TcpListener oEscucha = new(IPAddress.Loopback, 1433);
oEscucha.Start();
byte[] oCabecera = new byte[8];
while (true)
{
    using Stream oRed = oEscucha.AcceptTcpClient().GetStream();
    // Each message: an 8-byte header (type, status, big-endian length), then its data.
    while (oRed.ReadAtLeast(oCabecera, 8, false) == 8)
    {
        byte[] oDatos = new byte[(oCabecera[2] << 8 | oCabecera[3]) - 8];
        oRed.ReadExactly(oDatos);
        // PRELOGIN (0x12): version 16.0, no encryption; else DONE, after LOGINACK for LOGIN7 (0x10).
        string cRespuesta = oCabecera[0] == 0x12 ? "00000B00060100110001FF10000000000002"
            : (oCabecera[0] == 0x10 ? "AD0A0001740000040010000000" : "") + "FD000000000000000000000000";
        if (oCabecera[0] == 1)
        {
            // The SQL text follows ALL_HEADERS, whose first 4 bytes give its length.
            int nInicio = BitConverter.ToInt32(oDatos);
            Console.WriteLine(Encoding.Unicode.GetString(oDatos, nInicio, oDatos.Length - nInicio).Trim());
        }
        int nLargo = cRespuesta.Length / 2 + 8;
        oRed.Write([4, 1, (byte)(nLargo >> 8), (byte)nLargo, 0, 0, 1, 0, .. Convert.FromHexString(cRespuesta)]);
    }
}
