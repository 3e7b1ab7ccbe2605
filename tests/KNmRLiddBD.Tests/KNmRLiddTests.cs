namespace KNmRLiddBD.Tests
{
    using System;
    using System.Reflection;
    using System.Threading;
    using Interop = System.Runtime.InteropServices;
    using ServiceModel = System.ServiceModel;
    using AppServer;
    using Xunit;

    /// <summary>
    /// Each test uses KNmRLidd as a COM client does, against the stand-in back end in this process.
    /// </summary>
    public class KNmRLiddTests : IDisposable
    {
        /// <summary>
        /// Not readonly, because Restart swaps in a new Server on the same port.
        /// </summary>
        private Server server = new Server(0, "ana", "secreto");
        private readonly KNmRLidd kn = new KNmRLidd();
        private object dataOut;
        private string error;

        private int Login(string password)
        {
            kn.Set_Appserver("localhost:" + server.Port, "KNmRLidd");
            return kn.ProgramLogin(new object[] { "ana", password }, out dataOut, out error);
        }

        private void Restart(string password)
        {
            server.Stop();
            // server.Port is read from the stopped server before the field is replaced, and Port
            // is kept after Stop, so the new listener takes the address KNmRLidd was already set
            // to.
            server = new Server(server.Port, "ana", password);
        }

        /// <summary>
        /// Shortens the timeout of the open channel and holds the stand-in's next call past it: the
        /// stand-in prints each call before it serves it.
        /// </summary>
        private void Stall()
        {
            ((ServiceModel.IContextChannel)typeof(KNmRLidd).GetField("com", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kn)).OperationTimeout = TimeSpan.FromSeconds(0.5);
            // The caller waits until the other thread holds the lock, so the next call cannot
            // print before the block is in place.
            ManualResetEventSlim held = new ManualResetEventSlim();
            new Thread(() => { lock (Console.Out) { held.Set(); Thread.Sleep(1500); } }).Start();
            held.Wait();
        }

        public void Dispose()
        {
            kn.Dispose();
            server.Stop();
        }

        [Fact]
        public void LoginReturnsZeroForTheRightPairAndOneWithTheRefusal()
        {
            Assert.Equal(1, Login("otra"));
            Assert.Equal("Usuario o clave no válidos", error);
            Assert.Equal(0, Login("secreto"));
            Assert.Equal(new object[] { "ana" }, (object[])dataOut);
        }

        [Fact]
        public void ALinkThatStaysDownFailsLoginProcesarAndTheRetry()
        {
            Login("secreto");
            server.Stop();
            Assert.Equal(1, kn.Procesar(new object[] { "NM001" }, out dataOut, out error));
            Assert.Contains("net.tcp://localhost:" + server.Port, Assert.Throws<Interop.COMException>(() => kn.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error)).Message);
            Assert.Equal(1, Login("secreto"));
            Assert.Contains("net.tcp://localhost:" + server.Port, error);
        }

        [Fact]
        public void BuscarFechaServidorGivesTheServersDate()
        {
            Login("secreto");
            Assert.InRange(kn.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void CallsWithItemsSendThemAndGetThemBackWithTheirCount()
        {
            Login("secreto");
            object[] items = { "SELECT 1", 2 };
            Assert.Equal(2, kn.EjecutarSQL(items, out dataOut, out error));
            Assert.Equal(items, (object[])dataOut);
            Assert.Equal(2, kn.Procesar(items, out dataOut, out error));
            Assert.Equal(items, (object[])dataOut);
            Assert.Equal(2, kn.Progreso(items, out dataOut, out error));
            Assert.Equal(items, (object[])dataOut);
            Assert.Equal(2, kn.Generic(items, out dataOut));
            Assert.Equal(items, (object[])dataOut);
            Assert.Equal(2, kn.GenerarRMT(items));
            Assert.Equal(1, kn.Generic(DBNull.Value, out dataOut));
            Assert.Equal(new object[] { "" }, (object[])dataOut);
        }

        [Fact]
        public void ProgramCallsComplete()
        {
            Login("secreto");
            kn.AsignaEmpresa(new object[] { "01" });
            kn.ActualizarSalidas("NM001");
            kn.BuscarPathProgramaArreglo(new object[] { "NM001", "NM002" }, "p", "A", "ana", out dataOut);
            Assert.Equal(new object[] { "NM001", "NM002", "p", "A", "ana" }, (object[])dataOut);
        }

        [Fact]
        public void AppServerCallsReachTheBackEnd()
        {
            Login("secreto");
            object owner = null, parameters = DBNull.Value;
            int count;
            Assert.Equal(DBNull.Value, kn.AS_ApplyUpdates("clientes", new byte[] { 1, 2 }, -1, out count, ref owner));
            Assert.Equal(new byte[] { 1, 2 }, (byte[])kn.AS_GetRecords("clientes", 5, out count, 0, null, ref parameters, ref owner));
            Assert.Equal("", parameters);
            Assert.Equal("clientes", kn.AS_GetProviderNames());
            // As with Generic above, DBNull.Value arrives as a one-element array, so its length is
            // 1.
            Assert.Equal(1, kn.AS_DataRequest("clientes", DBNull.Value));
            Assert.Equal("clientes", kn.AS_GetParams("clientes", ref owner));
            Assert.Equal(7, kn.AS_RowRequest("clientes", 7, 0, ref owner));
            kn.AS_Execute("clientes", "DELETE", ref parameters, ref owner);
            Assert.Equal("DELETE", parameters);
        }

        [Fact]
        public void FaultsAndDroppedLinksBecomeComExceptionsOrALoginAndRetry()
        {
            kn.Set_Appserver("localhost:" + server.Port, "KNmRLidd");
            Assert.Contains("Sesión no iniciada", Assert.Throws<Interop.COMException>(() => kn.GenerarRMT(new object[0])).Message);

            Login("secreto");
            Restart("secreto");
            Assert.Contains("El tiempo de inactividad", Assert.Throws<Interop.COMException>(() => kn.BuscarFechaServidor()).Message);
            // The restarted server's Session starts logged out, so the count 1 shows that KNmRLidd
            // logged in again with the stored pair and then sent the call.
            Assert.Equal(1, kn.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error));

            Restart("nueva");
            // With the password changed, that automatic login is refused, and its error text
            // becomes the exception message.
            Assert.Equal("Usuario o clave no válidos", Assert.Throws<Interop.COMException>(() => kn.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error)).Message);
        }

        [Fact]
        public void TimedOutUpdatesAndStatementsAreNotSentAgain()
        {
            Login("secreto");
            object owner = null;
            int count;
            Stall();
            Assert.Contains("El tiempo de inactividad", Assert.Throws<Interop.COMException>(() => kn.AS_ApplyUpdates("clientes", new byte[] { 1 }, -1, out count, ref owner)).Message);
            Login("secreto");
            Stall();
            Assert.Contains("El tiempo de inactividad", Assert.Throws<Interop.COMException>(() => kn.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error)).Message);
        }

        [Fact]
        public void DisposeClosesTheChannel()
        {
            Login("secreto");
            kn.Dispose();
            // After Dispose, even a call with no arguments fails as a COMException.
            Assert.Throws<Interop.COMException>(() => kn.BuscarFechaServidor());
        }
    }
}
