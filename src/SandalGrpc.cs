#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Sandal.WASM {
  /// <summary>
  /// Static holder for the marshallers, call descriptors and client of the sandal.SandalgRpc
  /// service. All static fields are set once at type initialization and only read afterwards, so
  /// one set is shared by every client instance and every thread.
  /// </summary>
  public static class SandalgRpc
  {
    /// <summary>
    /// Every call path is built as "/" + this name + "/" + method name, for example
    /// "/sandal.SandalgRpc/QueryUser". The server compares both the package "sandal" and the
    /// service name case-sensitively, so this string must match the server's proto exactly or every
    /// call fails with status Unimplemented.
    /// </summary>
    static readonly string __ServiceName = "sandal.SandalgRpc";

    /// <summary>
    /// Serializer shared by every marshaller below. For messages that can write into a buffer
    /// writer, the payload length has to be declared before any byte is written so the transport
    /// can frame the payload. Other messages go through a whole byte array, which costs one extra
    /// copy. Each path calls Complete exactly once; the early return keeps the fallback from
    /// completing a second time.
    /// </summary>
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The message must not change between this size calculation and the write on the next
        // line, or the declared length and the bytes written disagree.
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      // ToByteArray serializes into a new array of exactly the message size, and passing it to
      // Complete ends the payload in one step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Holds the IBufferMessage check for each closed generic type. The static readonly field is
    /// set once, when the class for a given T is first used, so the reflection runs once per
    /// message type rather than once per received message.
    /// </summary>
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// The check is made against typeof(T) as the marshaller declares it, so the fast path is
      /// taken only when that declared message type itself implements IBufferMessage.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Deserializer shared by every marshaller. The compiler ties the parser to the marshaller's
    /// type argument, so a marshaller cannot be built with the parser of another message type. Each
    /// call returns a new message; nothing is reused between received messages.
    /// </summary>
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Parses straight from the received sequence, which may span several segments, without
        // first joining it into one array. Parsing finishes before this returns, so the message
        // does not hold on to the sequence.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Allocates an array the size of the whole payload for every message before parsing it.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// One marshaller per message type, created once and shared by every method that sends or
    /// receives that type, whether as request or reply.
    /// </summary>
    static readonly grpc::Marshaller<global::Sandal.WASM.ObjTrip> __Marshaller_sandal_ObjTrip = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.ObjTrip.Parser));
    /// <summary>
    /// Empty is the reply of every method here that returns no data. It has no fields, so it
    /// serializes to zero bytes.
    /// </summary>
    static readonly grpc::Marshaller<global::Google.Protobuf.WellKnownTypes.Empty> __Marshaller_google_protobuf_Empty = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Google.Protobuf.WellKnownTypes.Empty.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.TripStreamReq> __Marshaller_sandal_TripStreamReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.TripStreamReq.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.MutationItineraryReq> __Marshaller_sandal_MutationItineraryReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.MutationItineraryReq.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.MutationTripReq> __Marshaller_sandal_MutationTripReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.MutationTripReq.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.MutationUserReq> __Marshaller_sandal_MutationUserReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.MutationUserReq.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.MutationTripUserReq> __Marshaller_sandal_MutationTripUserReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.MutationTripUserReq.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.QueryUserReq> __Marshaller_sandal_QueryUserReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.QueryUserReq.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.ObjUser> __Marshaller_sandal_ObjUser = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.ObjUser.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.QueryUsersReq> __Marshaller_sandal_QueryUsersReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.QueryUsersReq.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.QueryUsersRes> __Marshaller_sandal_QueryUsersRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.QueryUsersRes.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.QueryItinerariesReq> __Marshaller_sandal_QueryItinerariesReq = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.QueryItinerariesReq.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.QueryItinerariesRes> __Marshaller_sandal_QueryItinerariesRes = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.QueryItinerariesRes.Parser));
    /// <summary>
    /// ChatMessage is the request and the streamed reply of ChatStream and the request of PostChat,
    /// so a field added to ChatMessage shows up on all three.
    /// </summary>
    static readonly grpc::Marshaller<global::Sandal.WASM.ChatMessage> __Marshaller_sandal_ChatMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.ChatMessage.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.VocMessage> __Marshaller_sandal_VocMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.VocMessage.Parser));
    static readonly grpc::Marshaller<global::Sandal.WASM.FeedbackMessage> __Marshaller_sandal_FeedbackMessage = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Sandal.WASM.FeedbackMessage.Parser));

    /// <summary>
    /// Each descriptor pairs a call kind, the service name, the method name and the two
    /// marshallers. The kind has to agree with the CallInvoker method used for it in the client
    /// below: Unary goes with BlockingUnaryCall or AsyncUnaryCall, ServerStreaming with
    /// AsyncServerStreamingCall.
    /// </summary>
    static readonly grpc::Method<global::Sandal.WASM.ObjTrip, global::Google.Protobuf.WellKnownTypes.Empty> __Method_InsertTrip = new grpc::Method<global::Sandal.WASM.ObjTrip, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InsertTrip",
        __Marshaller_sandal_ObjTrip,
        __Marshaller_google_protobuf_Empty);

    /// <summary>
    /// Server streaming: one TripStreamReq goes out, then any number of ObjTrip messages come back
    /// until the server ends the call, the deadline passes or the token is cancelled. ObjTrip is
    /// also the request of InsertTrip, so both methods share its marshaller.
    /// </summary>
    static readonly grpc::Method<global::Sandal.WASM.TripStreamReq, global::Sandal.WASM.ObjTrip> __Method_TripStream = new grpc::Method<global::Sandal.WASM.TripStreamReq, global::Sandal.WASM.ObjTrip>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "TripStream",
        __Marshaller_sandal_TripStreamReq,
        __Marshaller_sandal_ObjTrip);

    /// <summary>
    /// The wire name keeps the capital T in "MuTationItinerary". The server matches method names
    /// exactly, so this string and the server's proto have to change together. Renaming only the C#
    /// members leaves the wire name, and the calls, unchanged.
    /// </summary>
    static readonly grpc::Method<global::Sandal.WASM.MutationItineraryReq, global::Google.Protobuf.WellKnownTypes.Empty> __Method_MuTationItinerary = new grpc::Method<global::Sandal.WASM.MutationItineraryReq, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MuTationItinerary",
        __Marshaller_sandal_MutationItineraryReq,
        __Marshaller_google_protobuf_Empty);

    static readonly grpc::Method<global::Sandal.WASM.MutationTripReq, global::Google.Protobuf.WellKnownTypes.Empty> __Method_MutationTrip = new grpc::Method<global::Sandal.WASM.MutationTripReq, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MutationTrip",
        __Marshaller_sandal_MutationTripReq,
        __Marshaller_google_protobuf_Empty);

    static readonly grpc::Method<global::Sandal.WASM.MutationUserReq, global::Google.Protobuf.WellKnownTypes.Empty> __Method_MutationUser = new grpc::Method<global::Sandal.WASM.MutationUserReq, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MutationUser",
        __Marshaller_sandal_MutationUserReq,
        __Marshaller_google_protobuf_Empty);

    static readonly grpc::Method<global::Sandal.WASM.MutationTripUserReq, global::Google.Protobuf.WellKnownTypes.Empty> __Method_MutationTripUser = new grpc::Method<global::Sandal.WASM.MutationTripUserReq, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "MutationTripUser",
        __Marshaller_sandal_MutationTripUserReq,
        __Marshaller_google_protobuf_Empty);

    static readonly grpc::Method<global::Sandal.WASM.QueryUserReq, global::Sandal.WASM.ObjUser> __Method_QueryUser = new grpc::Method<global::Sandal.WASM.QueryUserReq, global::Sandal.WASM.ObjUser>(
        grpc::MethodType.Unary,
        __ServiceName,
        "QueryUser",
        __Marshaller_sandal_QueryUserReq,
        __Marshaller_sandal_ObjUser);

    static readonly grpc::Method<global::Sandal.WASM.QueryUsersReq, global::Sandal.WASM.QueryUsersRes> __Method_QueryUsers = new grpc::Method<global::Sandal.WASM.QueryUsersReq, global::Sandal.WASM.QueryUsersRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "QueryUsers",
        __Marshaller_sandal_QueryUsersReq,
        __Marshaller_sandal_QueryUsersRes);

    static readonly grpc::Method<global::Sandal.WASM.QueryItinerariesReq, global::Sandal.WASM.QueryItinerariesRes> __Method_QueryItineraries = new grpc::Method<global::Sandal.WASM.QueryItinerariesReq, global::Sandal.WASM.QueryItinerariesRes>(
        grpc::MethodType.Unary,
        __ServiceName,
        "QueryItineraries",
        __Marshaller_sandal_QueryItinerariesReq,
        __Marshaller_sandal_QueryItinerariesRes);

    /// <summary>
    /// Also server streaming, with ChatMessage on both sides. The single request message is all the
    /// client sends on this call; PostChat is a separate unary call that takes the same type.
    /// </summary>
    static readonly grpc::Method<global::Sandal.WASM.ChatMessage, global::Sandal.WASM.ChatMessage> __Method_ChatStream = new grpc::Method<global::Sandal.WASM.ChatMessage, global::Sandal.WASM.ChatMessage>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ChatStream",
        __Marshaller_sandal_ChatMessage,
        __Marshaller_sandal_ChatMessage);

    static readonly grpc::Method<global::Sandal.WASM.ChatMessage, global::Google.Protobuf.WellKnownTypes.Empty> __Method_PostChat = new grpc::Method<global::Sandal.WASM.ChatMessage, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "PostChat",
        __Marshaller_sandal_ChatMessage,
        __Marshaller_google_protobuf_Empty);

    static readonly grpc::Method<global::Sandal.WASM.VocMessage, global::Google.Protobuf.WellKnownTypes.Empty> __Method_VoiceOfCustomer = new grpc::Method<global::Sandal.WASM.VocMessage, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "VoiceOfCustomer",
        __Marshaller_sandal_VocMessage,
        __Marshaller_google_protobuf_Empty);

    static readonly grpc::Method<global::Sandal.WASM.FeedbackMessage, global::Google.Protobuf.WellKnownTypes.Empty> __Method_UserFeedback = new grpc::Method<global::Sandal.WASM.FeedbackMessage, global::Google.Protobuf.WellKnownTypes.Empty>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UserFeedback",
        __Marshaller_sandal_FeedbackMessage,
        __Marshaller_google_protobuf_Empty);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Index 0 ties this property to the position of SandalgRpc among the services declared in
      // the proto file behind SandalReflection. If another service is declared ahead of it in that
      // file, this returns that service instead, with no error.
      get { return global::Sandal.WASM.SandalReflection.Descriptor.Services[0]; }
    }

    /// <summary>Client for SandalgRpc</summary>
    public class SandalgRpcClient : grpc::ClientBase<SandalgRpcClient>
    {
      /// <summary>Creates a new client for SandalgRpc</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      public SandalgRpcClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for SandalgRpc that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      public SandalgRpcClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      protected SandalgRpcClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      protected SandalgRpcClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// CreateItinerary(ext_gRPC)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty InsertTrip(global::Sandal.WASM.ObjTrip request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The headers, deadline and token are packed into CallOptions and forwarded. A null
        // deadline gives the call no time limit, and the default token never cancels. Every
        // overload below that takes these three parameters does the same.
        return InsertTrip(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// CreateItinerary(ext_gRPC)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty InsertTrip(global::Sandal.WASM.ObjTrip request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails. A non-OK status is
        // thrown as RpcException. The Empty reply carries no data, so returning at all is the only
        // sign of success. The null host argument leaves the target to the channel.
        return CallInvoker.BlockingUnaryCall(__Method_InsertTrip, null, options, request);
      }
      /// <summary>
      /// CreateItinerary(ext_gRPC)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> InsertTripAsync(global::Sandal.WASM.ObjTrip request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InsertTripAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// CreateItinerary(ext_gRPC)
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> InsertTripAsync(global::Sandal.WASM.ObjTrip request, grpc::CallOptions options)
      {
        // Returns as soon as the call has started. The reply, or an RpcException, comes when the
        // call object's ResponseAsync is awaited. The call object is IDisposable, and disposing it
        // before the reply arrives cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_InsertTrip, null, options, request);
      }
      /// <summary>
      /// Establish a stream to c receive trip events.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Sandal.WASM.ObjTrip> TripStream(global::Sandal.WASM.TripStreamReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return TripStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Establish a stream to c receive trip events.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Sandal.WASM.ObjTrip> TripStream(global::Sandal.WASM.TripStreamReq request, grpc::CallOptions options)
      {
        // The caller owns the returned call: read ResponseStream with MoveNext until it returns
        // false, and dispose the call to close the stream early. Until it is disposed, cancelled
        // or past its deadline, the stream stays open for as long as the server keeps it.
        return CallInvoker.AsyncServerStreamingCall(__Method_TripStream, null, options, request);
      }
      /// <summary>
      /// Add Itinerary To your choices type list "a-off".
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty MuTationItinerary(global::Sandal.WASM.MutationItineraryReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return MuTationItinerary(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Add Itinerary To your choices type list "a-off".
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty MuTationItinerary(global::Sandal.WASM.MutationItineraryReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_MuTationItinerary, null, options, request);
      }
      /// <summary>
      /// Add Itinerary To your choices type list "a-off".
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> MuTationItineraryAsync(global::Sandal.WASM.MutationItineraryReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return MuTationItineraryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Add Itinerary To your choices type list "a-off".
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> MuTationItineraryAsync(global::Sandal.WASM.MutationItineraryReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_MuTationItinerary, null, options, request);
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating trip related information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty MutationTrip(global::Sandal.WASM.MutationTripReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return MutationTrip(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating trip related information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty MutationTrip(global::Sandal.WASM.MutationTripReq request, grpc::CallOptions options)
      {
        // One of four mutation calls, MuTationItinerary, MutationTrip, MutationUser and
        // MutationTripUser, which all reply with Empty. Each has its own request type and
        // descriptor, so passing the request meant for another one does not compile.
        return CallInvoker.BlockingUnaryCall(__Method_MutationTrip, null, options, request);
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating trip related information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> MutationTripAsync(global::Sandal.WASM.MutationTripReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return MutationTripAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating trip related information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> MutationTripAsync(global::Sandal.WASM.MutationTripReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_MutationTrip, null, options, request);
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating users related information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty MutationUser(global::Sandal.WASM.MutationUserReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return MutationUser(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating users related information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty MutationUser(global::Sandal.WASM.MutationUserReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_MutationUser, null, options, request);
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating users related information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> MutationUserAsync(global::Sandal.WASM.MutationUserReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return MutationUserAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating users related information.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> MutationUserAsync(global::Sandal.WASM.MutationUserReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_MutationUser, null, options, request);
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating setups.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty MutationTripUser(global::Sandal.WASM.MutationTripUserReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return MutationTripUser(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating setups.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty MutationTripUser(global::Sandal.WASM.MutationTripUserReq request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_MutationTripUser, null, options, request);
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating setups.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> MutationTripUserAsync(global::Sandal.WASM.MutationTripUserReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return MutationTripUserAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Mutation refers to adding, deleting, or updating setups.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> MutationTripUserAsync(global::Sandal.WASM.MutationTripUserReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_MutationTripUser, null, options, request);
      }
      /// <summary>
      /// Conduct a query on a specific user
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Sandal.WASM.ObjUser QueryUser(global::Sandal.WASM.QueryUserReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return QueryUser(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Conduct a query on a specific user
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Sandal.WASM.ObjUser QueryUser(global::Sandal.WASM.QueryUserReq request, grpc::CallOptions options)
      {
        // Unlike the mutation calls, this reply carries data: a new ObjUser parsed from the
        // response. Failure still arrives only as RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_QueryUser, null, options, request);
      }
      /// <summary>
      /// Conduct a query on a specific user
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Sandal.WASM.ObjUser> QueryUserAsync(global::Sandal.WASM.QueryUserReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return QueryUserAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Conduct a query on a specific user
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Sandal.WASM.ObjUser> QueryUserAsync(global::Sandal.WASM.QueryUserReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_QueryUser, null, options, request);
      }
      /// <summary>
      /// Query data for multiple users
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Sandal.WASM.QueryUsersRes QueryUsers(global::Sandal.WASM.QueryUsersReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return QueryUsers(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Query data for multiple users
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Sandal.WASM.QueryUsersRes QueryUsers(global::Sandal.WASM.QueryUsersReq request, grpc::CallOptions options)
      {
        // The reply is a QueryUsersRes message rather than a bare list. A result with no users
        // still arrives as a QueryUsersRes, because parsing never yields null.
        return CallInvoker.BlockingUnaryCall(__Method_QueryUsers, null, options, request);
      }
      /// <summary>
      /// Query data for multiple users
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Sandal.WASM.QueryUsersRes> QueryUsersAsync(global::Sandal.WASM.QueryUsersReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return QueryUsersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Query data for multiple users
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Sandal.WASM.QueryUsersRes> QueryUsersAsync(global::Sandal.WASM.QueryUsersReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_QueryUsers, null, options, request);
      }
      /// <summary>
      /// Conduct a query for multiple itinerary records based on the conditions
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Sandal.WASM.QueryItinerariesRes QueryItineraries(global::Sandal.WASM.QueryItinerariesReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return QueryItineraries(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Conduct a query for multiple itinerary records based on the conditions
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Sandal.WASM.QueryItinerariesRes QueryItineraries(global::Sandal.WASM.QueryItinerariesReq request, grpc::CallOptions options)
      {
        // As with QueryUsers, the records come back wrapped in one QueryItinerariesRes message,
        // and an empty result is still a message, never null.
        return CallInvoker.BlockingUnaryCall(__Method_QueryItineraries, null, options, request);
      }
      /// <summary>
      /// Conduct a query for multiple itinerary records based on the conditions
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Sandal.WASM.QueryItinerariesRes> QueryItinerariesAsync(global::Sandal.WASM.QueryItinerariesReq request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return QueryItinerariesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Conduct a query for multiple itinerary records based on the conditions
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Sandal.WASM.QueryItinerariesRes> QueryItinerariesAsync(global::Sandal.WASM.QueryItinerariesReq request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_QueryItineraries, null, options, request);
      }
      /// <summary>
      /// Chat stream.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Sandal.WASM.ChatMessage> ChatStream(global::Sandal.WASM.ChatMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ChatStream(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Chat stream.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncServerStreamingCall<global::Sandal.WASM.ChatMessage> ChatStream(global::Sandal.WASM.ChatMessage request, grpc::CallOptions options)
      {
        // Same ownership as TripStream: each successful MoveNext on ResponseStream yields one
        // ChatMessage, and the caller has to dispose the call to stop the stream.
        return CallInvoker.AsyncServerStreamingCall(__Method_ChatStream, null, options, request);
      }
      /// <summary>
      /// Post on chat wall.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty PostChat(global::Sandal.WASM.ChatMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PostChat(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Post on chat wall.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty PostChat(global::Sandal.WASM.ChatMessage request, grpc::CallOptions options)
      {
        // A separate unary call with its own descriptor; it does not travel over an open
        // ChatStream call.
        return CallInvoker.BlockingUnaryCall(__Method_PostChat, null, options, request);
      }
      /// <summary>
      /// Post on chat wall.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> PostChatAsync(global::Sandal.WASM.ChatMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PostChatAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Post on chat wall.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> PostChatAsync(global::Sandal.WASM.ChatMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_PostChat, null, options, request);
      }
      /// <summary>
      /// Reccord Voice of Customer Messages.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty VoiceOfCustomer(global::Sandal.WASM.VocMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VoiceOfCustomer(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Reccord Voice of Customer Messages.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty VoiceOfCustomer(global::Sandal.WASM.VocMessage request, grpc::CallOptions options)
      {
        // VocMessage and FeedbackMessage are distinct request types sent to distinct wire methods,
        // VoiceOfCustomer and UserFeedback, so each call only accepts its own message type.
        return CallInvoker.BlockingUnaryCall(__Method_VoiceOfCustomer, null, options, request);
      }
      /// <summary>
      /// Reccord Voice of Customer Messages.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> VoiceOfCustomerAsync(global::Sandal.WASM.VocMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return VoiceOfCustomerAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Reccord Voice of Customer Messages.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> VoiceOfCustomerAsync(global::Sandal.WASM.VocMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_VoiceOfCustomer, null, options, request);
      }
      /// <summary>
      /// Reccord Feedback.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty UserFeedback(global::Sandal.WASM.FeedbackMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UserFeedback(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Reccord Feedback.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      public virtual global::Google.Protobuf.WellKnownTypes.Empty UserFeedback(global::Sandal.WASM.FeedbackMessage request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_UserFeedback, null, options, request);
      }
      /// <summary>
      /// Reccord Feedback.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> UserFeedbackAsync(global::Sandal.WASM.FeedbackMessage request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return UserFeedbackAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Reccord Feedback.
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      public virtual grpc::AsyncUnaryCall<global::Google.Protobuf.WellKnownTypes.Empty> UserFeedbackAsync(global::Sandal.WASM.FeedbackMessage request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_UserFeedback, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      protected override SandalgRpcClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase uses this to build a copy of the client with altered configuration. A
        // subclass has to override it to return its own type, or the copy comes back as this base
        // client.
        return new SandalgRpcClient(configuration);
      }
    }

  }
}
#endregion
