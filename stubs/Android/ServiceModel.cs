// Stand-in for Xamarin's System.ServiceModel.Channels.HttpCookieContainerBindingElement: a pass-through binding
// element (cookies come from the binding's AllowCookies).
namespace System.ServiceModel.Channels
{
    public class HttpCookieContainerBindingElement : BindingElement
    {
        public HttpCookieContainerBindingElement() { }
        protected HttpCookieContainerBindingElement(HttpCookieContainerBindingElement other) : base(other) { }
        public override BindingElement Clone() { return new HttpCookieContainerBindingElement(this); }
        public override T GetProperty<T>(BindingContext context) { return context.GetInnerProperty<T>(); }
        public override bool CanBuildChannelFactory<TChannel>(BindingContext context) { return context.CanBuildInnerChannelFactory<TChannel>(); }
        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context) { return context.BuildInnerChannelFactory<TChannel>(); }
    }
}
