/*
 * Asynchronous contract for posting a trip, a VocMessage and a FeedbackMessage.
 */
using System.Threading.Tasks;
using Sandal.WASM.Models;

namespace Sandal.WASM.Services
{
    public interface ITripService
    {
        Task PostTrip(ClientTrip trip);
        Task PostVoc(VocMessage message);
        Task PostFeedback(FeedbackMessage message);
    }
}
