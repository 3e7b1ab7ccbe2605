namespace KactusDiscovery
{
    using ServiceModel = System.ServiceModel;

    /// <summary>
    /// Opens the channel to the service valueB on the app server valueA (host:port) over net.tcp.
    /// </summary>
    public class ServiceWrapper<T>
    {
        private ServiceModel.ChannelFactory<T> factory;

        public ServiceWrapper(string valueA, string valueB)
        {
            factory = new ServiceModel.ChannelFactory<T>(
                new ServiceModel.NetTcpBinding(ServiceModel.SecurityMode.None),
                new ServiceModel.EndpointAddress("net.tcp://" + valueA + "/" + valueB));
            factory.Open();
        }

        public T Channel
        {
            get { return factory.CreateChannel(); }
        }
    }
}
