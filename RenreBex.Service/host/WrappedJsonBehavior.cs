using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace RenreBex.Service.Host
{
    /// <summary>
    /// The webHttp behavior of the service endpoints. Mono's formatter reads only the first parameter
    /// of a wrapped JSON request (the message body can be read once), so wrapped requests are read
    /// here, each member into the parameter of its name (a member left out gives the parameter its
    /// default, as on .NET); replies are left to the base behavior. Every
    /// contract of a service has its endpoint at the one address, so each endpoint takes only the
    /// requests whose URI matches one of its operations' UriTemplates. A request that fails before
    /// its operation runs (bad JSON, a member of the wrong type) is answered 500, as a failing operation is;
    /// Mono's own fault for it cannot be written and ends the process.
    /// </summary>
    public class WrappedJsonBehavior : WebHttpBehavior
    {
        public override void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            base.ApplyDispatchBehavior(endpoint, endpointDispatcher);
            endpointDispatcher.ContractFilter = new UriTemplatesFilter(endpoint, endpointDispatcher.ChannelDispatcher.Host.Description.Endpoints);
            if (!endpointDispatcher.ChannelDispatcher.ErrorHandlers.OfType<JsonErrorHandler>().Any())
                endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new JsonErrorHandler());
        }

        /// <summary>
        /// Answers an error with status 500 and a JSON string naming no details.
        /// </summary>
        class JsonErrorHandler : IErrorHandler
        {
            public bool HandleError(Exception error)
            {
                return false;
            }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                fault = Message.CreateMessage(version, null, "The server was unable to process the request.", new DataContractJsonSerializer(typeof(string)));
                fault.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));
                HttpResponseMessageProperty response = new HttpResponseMessageProperty { StatusCode = HttpStatusCode.InternalServerError };
                response.Headers[HttpResponseHeader.ContentType] = "application/json";
                fault.Properties.Add(HttpResponseMessageProperty.Name, response);
            }
        }

        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
        {
            WebMessageBodyStyle style = operationDescription.Behaviors.Find<WebInvokeAttribute>()?.BodyStyle ?? operationDescription.Behaviors.Find<WebGetAttribute>()?.BodyStyle ?? DefaultBodyStyle;
            if (operationDescription.Messages[0].Body.Parts.Count > 0 && (style == WebMessageBodyStyle.Wrapped || style == WebMessageBodyStyle.WrappedRequest))
                return new WrappedJsonRequestFormatter(operationDescription);
            return base.GetRequestDispatchFormatter(operationDescription, endpoint);
        }

        /// <summary>
        /// Matches a request whose URI fits one of the endpoint's operation UriTemplates. Where two
        /// contracts at one address give one UriTemplate to two operations, the operation named as
        /// the template takes it; where neither is, the dealer portal's repeat of an admin route
        /// (ApplyCouponForDealer at /AddCoupon) leaves it to the admin operation. The other stays
        /// reachable at its contract's own address. A request whose body could not be read
        /// (HostBinding.ReadFailure) throws its failure here, before any operation, and is answered 500.
        /// </summary>
        class UriTemplatesFilter : MessageFilter
        {
            private readonly Uri baseAddress;
            private readonly UriTemplate[] templates;

            public UriTemplatesFilter(ServiceEndpoint endpoint, ServiceEndpointCollection endpoints)
            {
                baseAddress = endpoint.Address.Uri;
                templates = endpoint.Contract.Operations
                    .Where(o => Named(o) || !endpoints.Any(e => e.Address.Uri == baseAddress && e.Contract.Operations.Any(x => (Named(x) || o.Name.Contains("Dealer") && !x.Name.Contains("Dealer")) && Template(x) == Template(o))))
                    .Select(o => new UriTemplate(Template(o))).ToArray();
            }

            private static string Template(OperationDescription o)
            {
                return o.Behaviors.Find<WebInvokeAttribute>()?.UriTemplate ?? o.Behaviors.Find<WebGetAttribute>()?.UriTemplate ?? o.Name;
            }

            private static bool Named(OperationDescription o)
            {
                return Template(o).TrimStart('/') == o.Name;
            }

            public override bool Match(Message message)
            {
                object failure;
                if (message.Properties.TryGetValue(HostBinding.ReadFailure, out failure))
                    throw (Exception)failure;
                return templates.Any(t => t.Match(baseAddress, message.Headers.To) != null);
            }

            public override bool Match(MessageBuffer buffer)
            {
                using (Message message = buffer.CreateMessage())
                    return Match(message);
            }
        }

        /// <summary>
        /// Reads the body {"a": .., "b": ..} once and hands each member to the parameter of that name.
        /// </summary>
        class WrappedJsonRequestFormatter : IDispatchMessageFormatter
        {
            private readonly OperationDescription operation;

            public WrappedJsonRequestFormatter(OperationDescription operation)
            {
                this.operation = operation;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                if (message.IsEmpty)
                    return;
                XmlDictionaryReader reader = message.GetReaderAtBodyContents();
                reader.ReadStartElement("root");
                while (reader.IsStartElement())
                {
                    MessagePartDescription part = operation.Messages[0].Body.Parts.FirstOrDefault(p => p.Name == reader.LocalName);
                    if (part == null)
                        reader.Skip();
                    else
                        parameters[part.Index] = new DataContractJsonSerializer(part.Type, part.Name).ReadObject(reader, false);
                }
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                throw new NotSupportedException();
            }
        }
    }
}
