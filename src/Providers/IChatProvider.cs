/*
 * Contract for loading a trip's chat messages and for storing a new one, both synchronous.
 */
using System.Collections.Generic;
using Sandal.WASM.Models;

namespace Sandal.WASM.Providers
{
    public interface IChatProvider
    {
        List<ClientMessage> GetMessages(string tripid);
        void InsertChat(ChatMessage message, string tripid, string userid);
    }
}
