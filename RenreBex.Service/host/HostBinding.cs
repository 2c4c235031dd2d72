using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace RenreBex.Service.Host
{
    /// <summary>
    /// The binding of the host's endpoints: WebHttpBinding's elements, its message encoding wrapped for
    /// two things Mono's WCF (6.8) does in its listener loop.
    /// - The web encoder reads a request's body as the request is taken, in the listener loop, where an
    ///   exception ends the process (an empty body, a client gone mid-request). Here a body that cannot be
    ///   read gives an empty message holding the failure (property ReadFailure); the endpoints' filter
    ///   throws it, so the request is answered as a failing operation is and the host goes on serving.
    /// - Mono's HTTP listener gives the dispatcher one channel at a time, and the dispatcher answers one
    ///   request on a channel before it takes the next, so every call waited for the one before it. Here
    ///   each request comes to the dispatcher as a channel of its own, and up to the service throttle's
    ///   limit (Mono's default: 10) are served side by side.
    /// </summary>
    public static class HostBinding
    {
        public const string ReadFailure = "RenreBex.ReadFailure";

        public static Binding Create(WebHttpBinding web)
        {
            BindingElementCollection elements = web.CreateBindingElements();
            MessageEncodingBindingElement encoding = elements.Find<MessageEncodingBindingElement>();
            elements[elements.IndexOf(encoding)] = new Encoding(encoding);
            return new CustomBinding(elements);
        }

        class Encoding : MessageEncodingBindingElement
        {
            private readonly MessageEncodingBindingElement web;

            public Encoding(MessageEncodingBindingElement web)
            {
                this.web = web;
            }

            public override MessageVersion MessageVersion
            {
                get { return web.MessageVersion; }
                set { web.MessageVersion = value; }
            }

            public override BindingElement Clone()
            {
                return new Encoding((MessageEncodingBindingElement)web.Clone());
            }

            public override T GetProperty<T>(BindingContext context)
            {
                return web.GetProperty<T>(context);
            }

            public override MessageEncoderFactory CreateMessageEncoderFactory()
            {
                return new EncoderFactory(web.CreateMessageEncoderFactory().Encoder);
            }

            public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
            {
                return (IChannelListener<TChannel>)new Listener((IChannelListener<IReplyChannel>)context.BuildInnerChannelListener<TChannel>(), context.Binding);
            }
        }

        class EncoderFactory : MessageEncoderFactory
        {
            private readonly MessageEncoder encoder;

            public EncoderFactory(MessageEncoder web)
            {
                encoder = new Encoder(web);
            }

            public override MessageEncoder Encoder { get { return encoder; } }

            public override MessageVersion MessageVersion { get { return encoder.MessageVersion; } }
        }

        /// <summary>The web encoder; a request body it fails to read gives an empty message holding the failure.</summary>
        class Encoder : MessageEncoder
        {
            private readonly MessageEncoder web;

            public Encoder(MessageEncoder web)
            {
                this.web = web;
            }

            public override string ContentType { get { return web.ContentType; } }

            public override string MediaType { get { return web.MediaType; } }

            public override MessageVersion MessageVersion { get { return web.MessageVersion; } }

            public override bool IsContentTypeSupported(string contentType)
            {
                return web.IsContentTypeSupported(contentType);
            }

            public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
            {
                try
                {
                    return web.ReadMessage(stream, maxSizeOfHeaders, contentType);
                }
                catch (Exception ex)
                {
                    Message failed = Message.CreateMessage(MessageVersion, null);
                    failed.Properties[ReadFailure] = new ProtocolException("The request body cannot be read: " + ex.Message, ex);
                    return failed;
                }
            }

            public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
            {
                return web.ReadMessage(buffer, bufferManager, contentType);
            }

            public override void WriteMessage(Message message, Stream stream)
            {
                web.WriteMessage(message, stream);
            }

            public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
            {
                return web.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
            }
        }

        /// <summary>
        /// Keeps the one channel of Mono's HTTP listener and takes the requests from it; each accepted
        /// channel holds one request.
        /// </summary>
        class Listener : ChannelListenerBase<IReplyChannel>
        {
            private readonly IChannelListener<IReplyChannel> http;
            private readonly Func<TimeSpan, IReplyChannel> accept;
            private IReplyChannel channel;

            public Listener(IChannelListener<IReplyChannel> http, IDefaultCommunicationTimeouts timeouts) : base(timeouts)
            {
                this.http = http;
                accept = OnAcceptChannel;
            }

            public override Uri Uri { get { return http.Uri; } }

            public override T GetProperty<T>()
            {
                return http.GetProperty<T>();
            }

            protected override void OnOpen(TimeSpan timeout)
            {
                http.Open(timeout);
                channel = http.AcceptChannel(timeout);
                channel.Open(timeout);
            }

            protected override void OnClose(TimeSpan timeout)
            {
                http.Close(timeout);
                channel.Close(timeout);
            }

            protected override void OnAbort()
            {
                http.Abort();
            }

            /// <summary>Waits for a request; none within the timeout gives no channel, and the dispatcher asks again.</summary>
            protected override IReplyChannel OnAcceptChannel(TimeSpan timeout)
            {
                RequestContext request;
                return channel.TryReceiveRequest(timeout, out request) && request != null ? new RequestChannel(this, request, channel.LocalAddress) : null;
            }

            protected override IAsyncResult OnBeginAcceptChannel(TimeSpan timeout, AsyncCallback callback, object state)
            {
                return accept.BeginInvoke(timeout, callback, state);
            }

            protected override IReplyChannel OnEndAcceptChannel(IAsyncResult result)
            {
                return accept.EndInvoke(result);
            }

            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
            {
                throw new NotSupportedException();
            }

            protected override void OnEndOpen(IAsyncResult result)
            {
                throw new NotSupportedException();
            }

            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
            {
                throw new NotSupportedException();
            }

            protected override void OnEndClose(IAsyncResult result)
            {
                throw new NotSupportedException();
            }

            protected override bool OnWaitForChannel(TimeSpan timeout)
            {
                throw new NotSupportedException();
            }

            protected override IAsyncResult OnBeginWaitForChannel(TimeSpan timeout, AsyncCallback callback, object state)
            {
                throw new NotSupportedException();
            }

            protected override bool OnEndWaitForChannel(IAsyncResult result)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>A channel holding one request: the dispatcher receives it, answers it and closes the channel.</summary>
        class RequestChannel : ChannelBase, IReplyChannel
        {
            private RequestContext request;

            public RequestChannel(ChannelManagerBase listener, RequestContext request, EndpointAddress localAddress) : base(listener)
            {
                this.request = request;
                LocalAddress = localAddress;
            }

            public EndpointAddress LocalAddress { get; private set; }

            public bool TryReceiveRequest(TimeSpan timeout, out RequestContext context)
            {
                context = request;
                request = null;
                return context != null;
            }

            public IAsyncResult BeginTryReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state)
            {
                return new Func<bool>(() => true).BeginInvoke(callback, state);
            }

            public bool EndTryReceiveRequest(IAsyncResult result, out RequestContext context)
            {
                return TryReceiveRequest(TimeSpan.Zero, out context);
            }

            protected override void OnOpen(TimeSpan timeout)
            {
            }

            protected override void OnClose(TimeSpan timeout)
            {
            }

            protected override void OnAbort()
            {
            }

            public RequestContext ReceiveRequest()
            {
                throw new NotSupportedException();
            }

            public RequestContext ReceiveRequest(TimeSpan timeout)
            {
                throw new NotSupportedException();
            }

            public IAsyncResult BeginReceiveRequest(AsyncCallback callback, object state)
            {
                throw new NotSupportedException();
            }

            public IAsyncResult BeginReceiveRequest(TimeSpan timeout, AsyncCallback callback, object state)
            {
                throw new NotSupportedException();
            }

            public RequestContext EndReceiveRequest(IAsyncResult result)
            {
                throw new NotSupportedException();
            }

            public bool WaitForRequest(TimeSpan timeout)
            {
                throw new NotSupportedException();
            }

            public IAsyncResult BeginWaitForRequest(TimeSpan timeout, AsyncCallback callback, object state)
            {
                throw new NotSupportedException();
            }

            public bool EndWaitForRequest(IAsyncResult result)
            {
                throw new NotSupportedException();
            }

            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
            {
                throw new NotSupportedException();
            }

            protected override void OnEndOpen(IAsyncResult result)
            {
                throw new NotSupportedException();
            }

            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
            {
                throw new NotSupportedException();
            }

            protected override void OnEndClose(IAsyncResult result)
            {
                throw new NotSupportedException();
            }
        }
    }
}
