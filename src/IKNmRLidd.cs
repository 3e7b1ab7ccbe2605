/*
 * Declares the COM-visible contract, under a fixed GUID, that KNmRLidd implements by forwarding
 * each call to its WCF channel.
 */
namespace KNmRLiddBD
{
    using System;
    using Interop = System.Runtime.InteropServices;

    [Interop.GuidAttribute("E3D08A55-D7CB-473B-933F-B20BC7AA8339")]
    [Interop.ComVisible(true)]

    public interface IKNmRLidd
    {
        /// <summary>
        /// Until this runs there is no channel, so every other member fails; calling it again
        /// aborts the previous channel.
        /// </summary>
        void Set_Appserver(string appServer, string serviceName);
        /// <summary>
        /// The input is kept for automatic re-login; a dropped link returns 1 with the message
        /// instead of throwing.
        /// </summary>
        int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError);
        int Generic(object pDataIN, out object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        int GenerarRMT(object pDataIN);
        void AsignaEmpresa(object pDataIN);
        /// <summary>
        /// If the link drops, this logs in again with the stored login input and retries once.
        /// </summary>
        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
        int Procesar(object pDataIn, out object pDataOut, out string pStError);
        int Progreso(object pDataIn, out object pDataOut, out string pStError);
    }
}
