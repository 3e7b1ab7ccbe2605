namespace KNmRLiddBD.Tests
{
    using Sockets = System.Net.Sockets;
    using Xunit;

    public class KNmRLiddTests
    {
        [Fact]
        public void LoginOnADroppedLinkReturnsZeroWithTheMessage()
        {
            var listener = new Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var kn = new KNmRLidd();
            kn.Set_Appserver("localhost:" + port, "KNmRLidd");
            object dataOut;
            string error;
            Assert.Equal(0, kn.ProgramLogin(new object[] { "u", "p" }, out dataOut, out error));
            Assert.Contains("net.tcp://localhost:" + port, error);
        }
    }
}
