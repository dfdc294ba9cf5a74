/*
 * Reads and writes the browser clipboard text by calling navigator.clipboard.readText and
 * writeText through the JS runtime, passing the text as the single argument on write.
 */
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace Sandal.WASM.JsInteropClasses
{
    public sealed class ClipboardService
    {
        private readonly IJSRuntime _jsRuntime;

        public ClipboardService(IJSRuntime jsRuntime)
        {
            _jsRuntime = jsRuntime;
        }

        public ValueTask<string> ReadTextAsync() =>
            _jsRuntime.InvokeAsync<string>("navigator.clipboard.readText");

        public ValueTask WriteTextAsync(string text) =>
            _jsRuntime.InvokeVoidAsync(
                "navigator.clipboard.writeText", text);
    }
}
