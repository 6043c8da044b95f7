// Stand-in for Xamarin's System.ServiceModel.Channels.HttpCookieContainerBindingElement: a pass-through binding
// element (cookies come from the binding's AllowCookies). With the device's network off, calls fail as they would on a phone.
namespace System.ServiceModel.Channels
{
    public class HttpCookieContainerBindingElement : BindingElement
    {
        public HttpCookieContainerBindingElement() { }
        protected HttpCookieContainerBindingElement(HttpCookieContainerBindingElement other) : base(other) { }
        public override BindingElement Clone() { return new HttpCookieContainerBindingElement(this); }
        public override T GetProperty<T>(BindingContext context) { return context.GetInnerProperty<T>(); }
        public override bool CanBuildChannelFactory<TChannel>(BindingContext context) { return context.CanBuildInnerChannelFactory<TChannel>(); }
        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            // The HTTP transport looks up this delegate in the binding parameters and wraps its
            // handler with it, so every request passes through NoNetwork.
            context.BindingParameters.Add(new Func<Net.Http.HttpClientHandler, Net.Http.HttpMessageHandler>(h => new NoNetwork(h)));
            return context.BuildInnerChannelFactory<TChannel>();
        }

        sealed class NoNetwork(Net.Http.HttpMessageHandler inner) : Net.Http.DelegatingHandler(inner)
        {
            protected override Threading.Tasks.Task<Net.Http.HttpResponseMessage> SendAsync(Net.Http.HttpRequestMessage request, Threading.CancellationToken token) =>
                Android.App.Host.NetworkOn ? base.SendAsync(request, token) : throw new Net.Http.HttpRequestException("Network is unreachable");
        }
    }
}
