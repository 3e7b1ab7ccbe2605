// Stand-in for the back end: one session a connection, its answers computed from each call's input.
namespace AppServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using KNmRLiddBD.ServiceReference;

    public class Session : IKNmRLiddWCF
    {
        private readonly string user, password;
        private readonly Dictionary<string, object> providers = new Dictionary<string, object>();

        public Session(string user, string password)
        {
            this.user = user;
            this.password = password;
        }

        public bool LoggedIn { get; private set; }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            LoggedIn = Equals(pDataIN[0], user) && Equals(pDataIN[1], password);
            pDataOUT = LoggedIn ? new object[] { user } : new object[0];
            pStError = LoggedIn ? "" : "Usuario o clave no válidos";
            return LoggedIn ? 0 : 1;
        }

        public DateTime BuscarFechaServidor()
        {
            return DateTime.Now;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            pDataOUT = pDataIN;
            return pDataIN.Length;
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            pStError = "";
            return Generic(pDataIN, out pDataOUT);
        }

        public int Procesar(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return EjecutarSQL(pDataIn, out pDataOut, out pStError);
        }

        public int Progreso(object[] pDataIn, out object[] pDataOut, out string pStError)
        {
            return EjecutarSQL(pDataIn, out pDataOut, out pStError);
        }

        public int GenerarRMT(object[] pDataIN)
        {
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
        }

        public void ActualizarSalidas(string pStCodProg)
        {
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            pDataOUT = pArrPrograma.Concat(new object[] { pStParams, pStTipUsua, pStCodUsua }).ToArray();
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            providers[ProviderName] = Delta;
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            RecsOut = Count;
            object records;
            return providers.TryGetValue(ProviderName, out records) ? records : null;
        }

        public object AS_GetProviderNames()
        {
            return string.Join(",", providers.Keys);
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            return Data.Length;
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            return ProviderName;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            return Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Params = CommandText;
        }
    }
}
