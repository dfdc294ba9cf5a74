/*
 * Sends trip and feedback calls to a gRPC server through gRPC-Web. CreateTrip maps a ClientTrip to
 * an ObjTrip, while PostVoc and PostFeedback forward their messages unchanged.
 */
using Grpc.Core;

using Grpc.Net.Client;

using Grpc.Net.Client.Web;

using System;

using System.Collections.Generic;

using System.Net.Http;

using System.Threading.Tasks;


using Sandal.WASM.Models;

using Google.Protobuf.WellKnownTypes;



namespace Sandal.WASM.Providers

{
    public class TripProvider : ITripProvider

    {
        /// <summary>
        /// Static, so every instance shares one channel and client to
        /// Constants.GrpcSettings.GrpcAddress. GrpcWebHandler carries the calls over HTTP in the
        /// gRPC-Web format.
        /// </summary>
        private static readonly GrpcChannel _channel =

            GrpcChannel.ForAddress(Constants.GrpcSettings.GrpcAddress, new GrpcChannelOptions
            {
                HttpHandler = new GrpcWebHandler(new HttpClientHandler())
            });

        private static readonly SandalgRpc.SandalgRpcClient client = new(_channel);
        private List<ClientTrip> trips = new List<ClientTrip>();
        private List<ClientItinerary> itineraries = new List<ClientItinerary>();
        private List<ClientUser> users = new List<ClientUser>();
        public async Task CreateTrip(ClientTrip trip)
        {
            // Dates are sent as yyyy-MM-dd text, which drops the time of day; the trip's Days and
            // Users are not sent.
            await client.InsertTripAsync(new ObjTrip
            {
                Id = trip.Id.ToString(),
                Name = trip.Name,
                StartDate = trip.StartDate.ToString("yyyy-MM-dd"),
                EndDate = trip.EndDate.ToString("yyyy-MM-dd"),
            });
        }
        public async Task PostVoc(VocMessage message)
        {
            await client.VoiceOfCustomerAsync(message);
        }
        public async Task PostFeedback(FeedbackMessage message)
        {
            await client.UserFeedbackAsync(message);
        }
    }

}
