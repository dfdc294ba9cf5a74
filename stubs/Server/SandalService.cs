// The stand-in backend's methods: each does the real work on the in-memory store.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Channels;
using System.Threading.Tasks;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Sandal.WASM;

namespace Sandal.Stub
{
    public class SandalService : SandalgRpc.SandalgRpcBase
    {
        private static readonly Empty Done = new();
        private readonly Store _store;

        public SandalService(Store store)
        {
            _store = store;
        }

        public override Task<Empty> InsertTrip(ObjTrip request, ServerCallContext context)
        {
            _store.Trips[request.Id] = request;
            return Task.FromResult(Done);
        }

        /// <summary>
        /// Joins the user to the trip, sends the trip to every open stream of it, this one
        /// included, then writes the trip again after every change until the client goes away.
        /// </summary>
        public override async Task TripStream(TripStreamReq request, IServerStreamWriter<ObjTrip> responseStream, ServerCallContext context)
        {
            if (!_store.Trips.TryGetValue(request.TripId, out var trip))
            {
                throw new RpcException(new Status(StatusCode.NotFound, "No trip " + request.TripId));
            }
            _store.Users[request.User.Id] = request.User;
            lock (trip)
            {
                if (!trip.Users.Contains(request.User.Id)) trip.Users.Add(request.User.Id);
            }
            await Serve(_store.TripStreams, request.TripId, () => SendTrip(request.TripId), responseStream, context);
        }

        public override Task<Empty> MutationTrip(MutationTripReq request, ServerCallContext context)
        {
            _store.Trips[request.Trip.Id] = request.Trip;
            SendTrip(request.Trip.Id);
            return Task.FromResult(Done);
        }

        public override Task<Empty> MuTationItinerary(MutationItineraryReq request, ServerCallContext context)
        {
            _store.Itineraries[request.Itinerary.Id] = request.Itinerary;
            return Task.FromResult(Done);
        }

        public override Task<Empty> MutationUser(MutationUserReq request, ServerCallContext context)
        {
            _store.Users[request.User.Id] = request.User;
            return Task.FromResult(Done);
        }

        public override Task<Empty> MutationTripUser(MutationTripUserReq request, ServerCallContext context)
        {
            if (_store.Trips.TryGetValue(request.TripId, out var trip))
            {
                lock (trip)
                {
                    int i = trip.Users.IndexOf(request.UserId);
                    if (i >= 0) trip.Users[i] = request.ChangeId;
                }
                SendTrip(request.TripId);
            }
            return Task.FromResult(Done);
        }

        public override Task<QueryUsersRes> QueryUsers(QueryUsersReq request, ServerCallContext context)
        {
            var res = new QueryUsersRes();
            res.Users.AddRange(request.Users.Where(_store.Users.ContainsKey).Select(id => _store.Users[id]));
            return Task.FromResult(res);
        }

        public override Task<QueryItinerariesRes> QueryItineraries(QueryItinerariesReq request, ServerCallContext context)
        {
            var res = new QueryItinerariesRes();
            res.Itineraries.AddRange(request.Itineraries.Where(_store.Itineraries.ContainsKey).Select(id => _store.Itineraries[id]));
            return Task.FromResult(res);
        }

        /// <summary>
        /// Keeps the stream open for the trip; the request, the join notice, goes to every open chat
        /// stream of the trip, this one included.
        /// </summary>
        public override async Task ChatStream(ChatMessage request, IServerStreamWriter<ChatMessage> responseStream, ServerCallContext context)
        {
            await Serve(_store.ChatStreams, request.TripId, () => Store.Send(_store.ChatStreams, request.TripId, request), responseStream, context);
        }

        public override Task<Empty> PostChat(ChatMessage request, ServerCallContext context)
        {
            Store.Send(_store.ChatStreams, request.TripId, request);
            return Task.FromResult(Done);
        }

        public override Task<Empty> VoiceOfCustomer(VocMessage request, ServerCallContext context)
        {
            _store.Opinions.Enqueue(request);
            Console.WriteLine("VoiceOfCustomer: " + request);
            return Task.FromResult(Done);
        }

        public override Task<Empty> UserFeedback(FeedbackMessage request, ServerCallContext context)
        {
            _store.Reviews.Enqueue(request);
            Console.WriteLine("UserFeedback: " + request);
            return Task.FromResult(Done);
        }

        /// <summary>
        /// Opens a stream of the trip, runs onOpen, then writes what the stream receives until the
        /// client goes away.
        /// </summary>
        private static async Task Serve<T>(ConcurrentDictionary<string, List<Channel<T>>> streams, string tripId, Action onOpen,
            IServerStreamWriter<T> responseStream, ServerCallContext context)
        {
            var stream = Channel.CreateUnbounded<T>();
            Store.Add(streams, tripId, stream, true);
            try
            {
                onOpen();
                await foreach (var message in stream.Reader.ReadAllAsync(context.CancellationToken))
                {
                    await responseStream.WriteAsync(message);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                Store.Add(streams, tripId, stream, false);
            }
        }

        /// <summary>
        /// Writes a copy of the trip as it is now to every open stream of it.
        /// </summary>
        private void SendTrip(string tripId)
        {
            if (_store.Trips.TryGetValue(tripId, out var trip))
            {
                ObjTrip snapshot;
                lock (trip)
                {
                    snapshot = trip.Clone();
                }
                Store.Send(_store.TripStreams, tripId, snapshot);
            }
        }
    }
}
