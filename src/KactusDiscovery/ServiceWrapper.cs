namespace KactusDiscovery
{
    using ServiceModel = System.ServiceModel;

    /// <summary>
    /// Opens the channel to the service serviceName on appServer (host:port) over net.tcp.
    /// </summary>
    public class ServiceWrapper<T>
    {
        private ServiceModel.ChannelFactory<T> factory;

        public ServiceWrapper(string appServer, string serviceName)
        {
            factory = new ServiceModel.ChannelFactory<T>(
                new ServiceModel.NetTcpBinding(ServiceModel.SecurityMode.None),
                new ServiceModel.EndpointAddress("net.tcp://" + appServer + "/" + serviceName));
            factory.Open();
        }

        public T Channel
        {
            get { return factory.CreateChannel(); }
        }
    }
}
