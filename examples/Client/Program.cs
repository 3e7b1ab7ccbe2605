namespace Client
{
    using System;
    using KNmRLiddBD;

    /// <summary>
    /// Does the COM client's part: creates KNmRLidd (as by its ProgId), logs in and runs one SQL.
    /// Arguments: host:port service user password sql
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (KNmRLidd kn = new KNmRLidd())
            {
                kn.Set_Appserver(args[0], args[1]);
                object dataOut;
                string error;
                if (kn.ProgramLogin(new object[] { args[2], args[3] }, out dataOut, out error) == 1)
                {
                    Console.WriteLine(error);
                    return 1;
                }
                Console.WriteLine("Server date: " + kn.BuscarFechaServidor());
                int result = kn.EjecutarSQL(new object[] { args[4] }, out dataOut, out error);
                Console.WriteLine("EjecutarSQL: " + result + " [" + string.Join(", ", (object[])dataOut) + "]");
            }
            return 0;
        }
    }
}
