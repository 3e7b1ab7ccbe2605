// Stand-in for the back end: a plain net.tcp listener that serves IKNmRLiddWCF to KNmRLidd, so that
// its calls run here. It speaks the .NET Message Framing that a NetTcpBinding(SecurityMode.None)
// client sends and answers each call from a Session.
namespace AppServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using System.Xml;
    using KNmRLiddBD.ServiceReference;

    public class Server
    {
        private static readonly string Ns = typeof(IKNmRLiddWCF).GetCustomAttribute<ServiceContractAttribute>().Namespace;
        private const string FaultAction = "http://www.w3.org/2005/08/addressing/soap/fault";

        private readonly TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly string user, password;

        public static void Main(string[] args)
        {
            Server server = new Server(int.Parse(args[0]), args[1], args[2]);
            Console.WriteLine("Listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Listens on 127.0.0.1:port (0: a free one) for the given user and password.</summary>
        public Server(int port, string user, string password)
        {
            this.user = user;
            this.password = password;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>The port it took, kept after Stop so that a test can start it again there.</summary>
        public int Port { get; private set; }

        /// <summary>Closes the listener and every open connection, as a dropped link would.</summary>
        public void Stop()
        {
            listener.Stop();
            lock (clients)
            {
                clients.ForEach(c => c.Close());
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            MessageEncoder encoder = new BinaryMessageEncodingBindingElement().CreateMessageEncoderFactory().CreateSessionEncoder();
            BufferManager buffers = BufferManager.CreateBufferManager(0, 0);
            Session session = new Session(user, password);
            try
            {
                Stream stream = client.GetStream();
                while (true)
                {
                    switch (stream.ReadByte())
                    {
                        // The stub reads the two version bytes without checking them, whereas a
                        // WCF net.tcp listener accepts only framing version 1.0 and answers any
                        // other with a fault.
                        case 0x00: // version
                            Read(stream, 2);
                            break;
                        case 0x01: // mode
                        // Mode and encoding bytes are skipped, and every envelope is decoded with
                        // the binary session encoder, whereas a WCF listener refuses a mode or
                        // encoding its binding does not use.
                        case 0x03: // known encoding
                            Read(stream, 1);
                            break;
                        // The via is read and dropped, so any service name in the address reaches
                        // the same Session, whereas a WCF listener matches the via against its
                        // endpoints and refuses one it does not host.
                        case 0x02: // via
                            Read(stream, ReadSize(stream));
                            break;
                        case 0x0C: // preamble end
                            stream.WriteByte(0x0B);
                            break;
                        case 0x06: // sized envelope
                            // Envelopes of any size are read here, whereas a WCF listener with the
                            // default NetTcpBinding refuses one over its MaxReceivedMessageSize of
                            // 65536 bytes.
                            Message request = encoder.ReadMessage(new ArraySegment<byte>(Read(stream, ReadSize(stream))), buffers);
                            ArraySegment<byte> reply = encoder.WriteMessage(Dispatch(session, request), int.MaxValue, buffers);
                            stream.WriteByte(0x06);
                            WriteSize(stream, reply.Count);
                            stream.Write(reply.Array, reply.Offset, reply.Count);
                            break;
                        case 0x07: // end
                            stream.WriteByte(0x07);
                            return;
                        default:
                            return;
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                client.Close();
            }
        }

        private static byte[] Read(Stream stream, int count)
        {
            byte[] bytes = new byte[count];
            stream.ReadExactly(bytes, 0, count);
            return bytes;
        }

        private static int ReadSize(Stream stream)
        {
            int size = 0;
            for (int shift = 0; ; shift += 7)
            {
                int b = stream.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException();
                size |= (b & 0x7F) << shift;
                if (b < 0x80)
                    return size;
            }
        }

        private static void WriteSize(Stream stream, int size)
        {
            for (; size >= 0x80; size >>= 7)
                stream.WriteByte((byte)(size | 0x80));
            stream.WriteByte((byte)size);
        }

        private static DataContractSerializer Serializer(Type type, string name)
        {
            return new DataContractSerializer(type.IsByRef ? type.GetElementType() : type, name, Ns, new[] { typeof(object[]) });
        }

        private static Message Dispatch(Session session, Message request)
        {
            string action = request.Headers.Action;
            MethodInfo method = typeof(IKNmRLiddWCF).GetMethod(action.Substring(action.LastIndexOf('/') + 1));
            ParameterInfo[] inputs = method.GetParameters().Where(p => !p.IsOut).ToArray();
            object[] args = new object[method.GetParameters().Length];
            XmlDictionaryReader body = request.GetReaderAtBodyContents();
            body.ReadStartElement(method.Name, Ns);
            foreach (ParameterInfo p in inputs)
                args[p.Position] = Serializer(p.ParameterType, p.Name).ReadObject(body);
            Console.WriteLine(method.Name + "(" + string.Join(", ", inputs.Select(p => Format(args[p.Position]))) + ")");

            Message reply;
            try
            {
                if (!session.LoggedIn && method.Name != nameof(IKNmRLiddWCF.ProgramLogin))
                    throw new FaultException("Sesión no iniciada");
                object result = method.Invoke(session, BindingFlags.DoNotWrapExceptions, null, args, null);
                reply = Message.CreateMessage(request.Version, action + "Response", new Reply(method, result, args));
            }
            catch (FaultException fault)
            {
                reply = Message.CreateMessage(request.Version, fault.Code, fault.Message, FaultAction);
            }
            reply.Headers.RelatesTo = request.Headers.MessageId;
            return reply;
        }

        private static string Format(object value)
        {
            if (value is Array items)
                return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
            return value == null ? "null" : value.ToString();
        }

        /// <summary>The reply body: the result, then the out and ref parameters in order.</summary>
        private class Reply : BodyWriter
        {
            private readonly MethodInfo method;
            private readonly object result;
            private readonly object[] args;

            public Reply(MethodInfo method, object result, object[] args) : base(true)
            {
                this.method = method;
                this.result = result;
                this.args = args;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(method.Name + "Response", Ns);
                if (method.ReturnType != typeof(void))
                    Serializer(method.ReturnType, method.Name + "Result").WriteObject(writer, result);
                foreach (ParameterInfo p in method.GetParameters().Where(p => p.ParameterType.IsByRef))
                    Serializer(p.ParameterType, p.Name).WriteObject(writer, args[p.Position]);
                writer.WriteEndElement();
            }
        }
    }
}
