// State of the stand-in backend, held in memory for the life of the process.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Channels;
using Sandal.WASM;

namespace Sandal.Stub
{
    public class Store
    {
        public ConcurrentDictionary<string, ObjTrip> Trips { get; } = new();
        public ConcurrentDictionary<string, ObjItinerary> Itineraries { get; } = new();
        public ConcurrentDictionary<string, ObjUser> Users { get; } = new();
        public ConcurrentDictionary<string, List<Channel<ObjTrip>>> TripStreams { get; } = new();
        public ConcurrentDictionary<string, List<Channel<ChatMessage>>> ChatStreams { get; } = new();
        public ConcurrentQueue<VocMessage> Opinions { get; } = new();
        public ConcurrentQueue<FeedbackMessage> Reviews { get; } = new();

        /// <summary>
        /// Writes a copy of the message to every open stream in the list.
        /// </summary>
        public static void Send<T>(ConcurrentDictionary<string, List<Channel<T>>> streams, string tripId, T message)
        {
            var list = streams.GetOrAdd(tripId, _ => new List<Channel<T>>());
            lock (list)
            {
                foreach (var stream in list)
                {
                    stream.Writer.TryWrite(message);
                }
            }
        }

        public static void Add<T>(ConcurrentDictionary<string, List<Channel<T>>> streams, string tripId, Channel<T> stream, bool add)
        {
            var list = streams.GetOrAdd(tripId, _ => new List<Channel<T>>());
            lock (list)
            {
                if (add) list.Add(stream); else list.Remove(stream);
            }
        }
    }
}
