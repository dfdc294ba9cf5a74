/*
 * Contract for creating a trip asynchronously and posting VocMessage and FeedbackMessage items.
 */
using System.Threading.Tasks;
using Sandal.WASM.Models;

namespace Sandal.WASM.Providers
{
    public interface ITripProvider
    {
        Task CreateTrip(ClientTrip trip);
        Task PostVoc(VocMessage message);
        Task PostFeedback(FeedbackMessage message);
    }
}
