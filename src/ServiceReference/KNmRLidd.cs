#pragma warning disable CS1591

namespace KNmRLiddBD.ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="ServiceReference.IKNmRLiddWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IKNmRLiddWCF {
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IKNmRLiddWCF/AS_ApplyUpdatesResponse")]
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/AS_GetRecords", ReplyAction="http://kactus/IKNmRLiddWCF/AS_GetRecordsResponse")]
        object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/AS_DataRequest", ReplyAction="http://kactus/IKNmRLiddWCF/AS_DataRequestResponse")]
        object AS_DataRequest(string ProviderName, object[] Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/AS_GetProviderNames", ReplyAction="http://kactus/IKNmRLiddWCF/AS_GetProviderNamesResponse")]
        object AS_GetProviderNames();
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/AS_GetParams", ReplyAction="http://kactus/IKNmRLiddWCF/AS_GetParamsResponse")]
        object AS_GetParams(string ProviderName, ref object OwnerData);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/AS_RowRequest", ReplyAction="http://kactus/IKNmRLiddWCF/AS_RowRequestResponse")]
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/AS_Execute", ReplyAction="http://kactus/IKNmRLiddWCF/AS_ExecuteResponse")]
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/ProgramLogin", ReplyAction="http://kactus/IKNmRLiddWCF/ProgramLoginResponse")]
        int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/Generic", ReplyAction="http://kactus/IKNmRLiddWCF/GenericResponse")]
        int Generic(object[] pDataIN, out object[] pDataOUT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/BuscarFechaServidor", ReplyAction="http://kactus/IKNmRLiddWCF/BuscarFechaServidorResponse")]
        System.DateTime BuscarFechaServidor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/ActualizarSalidas", ReplyAction="http://kactus/IKNmRLiddWCF/ActualizarSalidasResponse")]
        void ActualizarSalidas(string pStCodProg);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/BuscarPathProgramaArreglo", ReplyAction="http://kactus/IKNmRLiddWCF/BuscarPathProgramaArregloResponse")]
        void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/GenerarRMT", ReplyAction="http://kactus/IKNmRLiddWCF/GenerarRMTResponse")]
        int GenerarRMT(object[] pDataIN);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/AsignaEmpresa", ReplyAction="http://kactus/IKNmRLiddWCF/AsignaEmpresaResponse")]
        void AsignaEmpresa(object[] pDataIN);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/EjecutarSQL", ReplyAction="http://kactus/IKNmRLiddWCF/EjecutarSQLResponse")]
        int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/Procesar", ReplyAction="http://kactus/IKNmRLiddWCF/ProcesarResponse")]
        int Procesar(object[] pDataIn, out object[] pDataOut, out string pStError);
        
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKNmRLiddWCF/Progreso", ReplyAction="http://kactus/IKNmRLiddWCF/ProgresoResponse")]
        int Progreso(object[] pDataIn, out object[] pDataOut, out string pStError);
    }
}

namespace KNmRLiddBD
{
    using System;
    using ServiceModel = System.ServiceModel;
    using Interop = System.Runtime.InteropServices;
    using KNmRLiddBD.ServiceReference;

    [Interop.ProgId("KNmRLiddBD.KNmRLidd")]
    [Interop.Guid("F60AB8A4-5D57-40B3-89A0-75C8ED1425D8")]
    [Interop.ComVisible(true)]
    [Interop.ClassInterface(Interop.ClassInterfaceType.AutoDual)]

    public class KNmRLidd : IKNmRLidd, Midas.IAppServer, IDisposable
    {

        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        private KNmRLiddBD.ServiceReference.IKNmRLiddWCF com;
        public KNmRLidd()
        {

        }
        private void InicializaServer()
        {
            Set_Appserver(g_appServer, g_serviceName);
            if (this.ProgramLogin(g_data_in, out g_data_out, out g_Txterror) == 1)
            {
                throw new Interop.COMException(g_Txterror);
            }
        }

        object g_data_in, g_data_out;
        string g_Txterror;
        string g_appServer = null;
        string g_serviceName = null;
        public void Set_Appserver(string appServer, string serviceName) {
            g_appServer = appServer;
            g_serviceName = serviceName;

            KactusDiscovery.ServiceWrapper<KNmRLiddBD.ServiceReference.IKNmRLiddWCF> proxy =
      new KactusDiscovery.ServiceWrapper<KNmRLiddBD.ServiceReference.IKNmRLiddWCF>(appServer, serviceName);
            if (com != null)
                ((ServiceModel.IClientChannel)this.com).Abort();
            com = proxy.Channel;
        }

        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            object Resp;
            try
            {
                Resp = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (Resp == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return Resp;
                }
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException)
            {
                InicializaServer();
                Resp = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (Resp == null)
                {
                    return DBNull.Value;
                }
                else
                {
                    return Resp;
                }
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            if (CommandText == null)
            {
                CommandText = "";
            }
            if (Params is DBNull)
            {
                Params = "";
            }

            object[] oP;

            if ((Params is object[]) && !(Params is DBNull))
            {
                oP = (object[])Params;
            }
            else
            {
                oP = new object[1];
                oP[0] = Params;
            }
            object Resp;
            try
            {
                Resp = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref oP, ref OwnerData);
                Params = "";
                return Resp;
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException)
            {
                InicializaServer();
                Resp = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref oP, ref OwnerData);
                Params = "";
                return Resp;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                Resp = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref oP, ref OwnerData);
                Params = "";
                return Resp;
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }


        public object AS_DataRequest(string ProviderName, object Data)
        {
            object[] oP;
            if (!(Data is DBNull))
            {
                oP = (Data is object[] || Data == null) ? (object[])Data : new object[] { Data };
            }
            else
            {
                oP = new object[1];
                oP[0] = "";
            }
            try
            {
                return com.AS_DataRequest(ProviderName, oP);
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_DataRequest(ProviderName, oP);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public object AS_GetProviderNames()
        {
            try
            {
                return com.AS_GetProviderNames();
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException)
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {
                g_data_in = p_data_in;
                object[] parametros;
                parametros = (object[])p_data_in;

                object[] psDataOut;
                int resultado = com.ProgramLogin(parametros, out psDataOut, out p_txtError);
                p_data_out = psDataOut;
                return resultado;
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException Ex)
            {
                p_data_out = 0;
                p_txtError = Ex.Message;
                return 1;
            }
            catch (TimeoutException Ex)
            {
                p_data_out = 0;
                p_txtError = Ex.Message;
                return 1;
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
        }

        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] oP;
            if (pDataIN is DBNull)
            {
                oP = new object[1];
                oP[0] = "";
            }
            else
            {
                oP = (object[])pDataIN;
            }
            try
            {
                object[] ps_out;
                int resp = com.Generic(oP, out ps_out);
                pDataOUT = ps_out;
                return resp;
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Message);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + Ex.Message);
            }
        }

        public DateTime BuscarFechaServidor()
        {
            try
            {
                return com.BuscarFechaServidor();
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }

        }

        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }

        }

        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                object[] arrPrograma;
                arrPrograma = (object[])pArrPrograma;
                object[] ps_out;
                com.BuscarPathProgramaArreglo(arrPrograma, pStParams, pStTipUsua, pStCodUsua, out ps_out);
                pDataOUT = ps_out;
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }


        public int GenerarRMT(object pDataIN)
        {
            try
            {
                object[] parametros;
                parametros = (object[])pDataIN;

                return com.GenerarRMT(parametros);
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                object[] parametros;
                parametros = (object[])pDataIN;

                com.AsignaEmpresa(parametros);
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            try
            {
                object[] parametros;
                object[] ps_out;
                parametros = (object[])pDataIN;

                int resultado = com.EjecutarSQL(parametros, out ps_out, out pStError);
                pDataOUT = ps_out;
                return resultado;
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException)
            {
                InicializaServer();
                object[] parametros;
                object[] ps_out;
                parametros = (object[])pDataIN;

                int resultado = com.EjecutarSQL(parametros, out ps_out, out pStError);
                pDataOUT = ps_out;
                return resultado;
            }
            catch (TimeoutException Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Message);
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public int Procesar(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] parametros;
                parametros = (object[])pDataIn;

                object[] psDataOut;
                int resultado = com.Procesar(parametros, out psDataOut, out pStError);
                pDataOut = psDataOut;
                return resultado;
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException Ex)
            {
                pDataOut = 0;
                pStError = Ex.Message;
                return 1;
            }
            catch (TimeoutException Ex)
            {
                pDataOut = 0;
                pStError = Ex.Message;
                return 1;
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public int Progreso(object pDataIn, out object pDataOut, out string pStError)
        {
            try
            {
                object[] parametros;
                parametros = (object[])pDataIn;

                object[] psDataOut;
                int resultado = com.Progreso(parametros, out psDataOut, out pStError);
                pDataOut = psDataOut;
                return resultado;
            }
            catch (ServiceModel.FaultException Ex)
            {
                throw new Interop.COMException(Ex.Message);
            }
            catch (ServiceModel.CommunicationException)
            {
                InicializaServer();
                object[] parametros;
                object[] psDataOut;
                parametros = (object[])pDataIn;
                int resultado = com.Progreso(parametros, out psDataOut, out pStError);
                pDataOut = psDataOut;
                return resultado;
            }
            catch (TimeoutException)
            {
                InicializaServer();
                object[] parametros;
                object[] psDataOut;
                parametros = (object[])pDataIn;
                int resultado = com.Progreso(parametros, out psDataOut, out pStError);
                pDataOut = psDataOut;
                return resultado;
            }
            catch (Exception Ex)
            {
                throw new Interop.COMException(Ex.GetType().FullName + "  " + Ex.Message);
            }
        }

        public void Dispose()
        {
            if (com != null)
            {
                if (((ServiceModel.IClientChannel)this.com).State == ServiceModel.CommunicationState.Faulted)
                    ((ServiceModel.IClientChannel)this.com).Abort();
                else
                    ((ServiceModel.IClientChannel)this.com).Close();
            }
        }


    }


}
#pragma warning restore CS1591
