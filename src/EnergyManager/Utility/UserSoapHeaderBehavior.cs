/*
 * Adds the login token, app version and company code from Config to every request sent through a
 * WCF client endpoint. Adding an instance to an endpoint's behaviors makes ApplyClientBehavior
 * register that same instance as a message inspector, so BeforeSendRequest runs before each call.
 * A message with a SOAP envelope gets the three values as SOAP headers in one namespace. A message
 * without an envelope gets them as HTTP request headers. The other interface members do nothing.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace EnergyManager.Utility
{
	public class UserSoapHeaderBehavior : IClientMessageInspector, IEndpointBehavior
	{
		public object BeforeSendRequest(ref Message message, IClientChannel channel)
		{
            // The check works on the text of the message's envelope version, so only an
            // envelope-less (plain HTTP) message takes the else branch.
            if (!message.Version.Envelope.ToString().StartsWith("EnvelopeNone"))
            {
                // Config values are read again on every request, so a token stored after login is
                // sent from the next call on.
                MessageHeader tokenHeader = MessageHeader.CreateHeader("AuthenticationToken", "urn:tallefen:rensanor:services:mobile:headerdata:v1", SolmeVo.AppContext.Config.Token);
                MessageHeader vnHeader = MessageHeader.CreateHeader("VersionNumberAndroid", "urn:tallefen:rensanor:services:mobile:headerdata:v1", SolmeVo.AppContext.Config.VersionNumber);
                MessageHeader ccHeader = MessageHeader.CreateHeader("CompanyCode", "urn:tallefen:rensanor:services:mobile:headerdata:v1", SolmeVo.AppContext.Config.CompanyCode);

                message.Headers.Add(tokenHeader);
                message.Headers.Add(vnHeader);
                message.Headers.Add(ccHeader);
            }
            else 
            {
                // Uses the HTTP request property already on the message instead of creating a new
                // one, so headers set elsewhere are kept.
                HttpRequestMessageProperty httpRequest = (HttpRequestMessageProperty)message.Properties["httpRequest"];

                httpRequest.Headers.Add("AuthenticationToken", SolmeVo.AppContext.Config.Token);
                // Sent as the decimal's invariant text ("1.5"), as in the SOAP branch, whatever the
                // activity's culture.
                httpRequest.Headers.Add("VersionNumberAndroid", SolmeVo.AppContext.Config.VersionNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
                httpRequest.Headers.Add("CompanyCode", SolmeVo.AppContext.Config.CompanyCode);

                // Writes the property back under the same key so the transport uses the updated
                // headers.
                message.Properties["httpRequest"] = httpRequest;
            }
			// The returned object becomes the correlation state passed to AfterReceiveReply, which
			// ignores it.
			return message;
		}

		public void ApplyClientBehavior(ServiceEndpoint serviceEndpoint, ClientRuntime behavior)
		{
			// The one instance serves every call on this endpoint, which is workable because it
			// keeps no per-call state.
			behavior.ClientMessageInspectors.Add(this);
		}

		public void AfterReceiveReply(ref Message message, object correlationState){}

		public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection parameters){}

		public void ApplyDispatchBehavior(ServiceEndpoint serviceEndpoint, EndpointDispatcher dispatcher){}

		public void Validate(ServiceEndpoint serviceEndpoint){}
	}
}
