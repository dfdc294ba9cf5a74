/*
 * Exposes trip, voice-of-customer and feedback posting to callers by passing each call to the
 * injected ITripProvider.
 */
using System.Threading.Tasks;

using Google.Protobuf.WellKnownTypes;

using Sandal.WASM.Constants;

using Sandal.WASM.Providers;

using Microsoft.JSInterop;

using Sandal.WASM.Models;



namespace Sandal.WASM.Services
{
    public class TripService : ITripService

    {

        private readonly ITripProvider _tripProvider;

        private readonly IUserProvider _userProvider;

        public TripService(ITripProvider tripProvider, IUserProvider userProvider)

        {

            _tripProvider = tripProvider;

            _userProvider = userProvider;

        }

        /// <summary>
        /// Each method returns the provider's task without awaiting it, so completion and any
        /// failure reach the caller when it awaits.
        /// </summary>
        public Task PostVoc(VocMessage message)

        {

            return _tripProvider.PostVoc(message);

        }

        public Task PostTrip(ClientTrip trip)

        {

            return _tripProvider.CreateTrip(trip);

        }

        public Task PostFeedback(FeedbackMessage message)

        {

            return _tripProvider.PostFeedback(message);

        }

    }

}
