/*
 * Holds one chat message as displayed, with sender, display type, icon, color, text and time.
 */
namespace Sandal.WASM.Models

{
    public class ClientMessage

    {

        public string user { get; set; }

        public string type { get; set; }

        public string icon { get; set; }

        public string color { get; set; }

        public string message { get; set; }

        public string time { get; set; }
    }
}
