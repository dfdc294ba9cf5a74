/*
 * Adds extension methods on IJSRuntime that pass an ElementReference to the global JavaScript
 * functions BlazorFocusElement and EnterKeyHandler, completing when the JS call finishes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace Sandal.WASM.JsInteropClasses
{
    public static class JSInteropFocusExtensions
    {
        public static ValueTask FocusAsync(this IJSRuntime jsRuntime, ElementReference elementReference)
                => jsRuntime.InvokeVoidAsync("BlazorFocusElement", elementReference);

        public static ValueTask EnterPress(this IJSRuntime jSRuntime, Microsoft.AspNetCore.Components.ElementReference elementReference)
                => jSRuntime.InvokeVoidAsync("EnterKeyHandler", elementReference);
    }
}
