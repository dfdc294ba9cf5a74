// Browser functions that the app's C# calls by name (ChatRoom, ChatRoomService,
// JSInteropFocusExtensions) and the chat box's inline handlers.

// Heights for the chat panel and its message room, from the window's height.
function setChatContainerHeight() {
    return Math.max(window.innerHeight - 120, 300) + "px";
}

function setChatHeight() {
    return Math.max(window.innerHeight - 120, 300) - 180 + "px";
}

// A window resize calls ChatRoomService.OnBrowserResize; registered once for the page.
function registerResizeCallback() {
    if (window.sandalResizeRegistered) return;
    window.sandalResizeRegistered = true;
    window.addEventListener("resize", function () {
        DotNet.invokeMethodAsync("Sandal.WASM", "OnBrowserResize");
    });
}

// Draws the messages into the room; the text goes in as text, never as HTML.
function renderChat(messages) {
    var room = document.getElementById("adcde");
    if (!room) return;
    room.replaceChildren();
    messages.forEach(function (m) {
        var item = document.createElement("div");
        item.className = "chat-message " + m.type;
        var icon = document.createElement("i");
        icon.className = "em " + m.icon;
        var user = document.createElement("span");
        user.className = "chat-user";
        user.style.color = m.color;
        user.textContent = m.user;
        var text = document.createElement("div");
        text.className = "chat-text";
        text.textContent = m.message;
        var time = document.createElement("span");
        time.className = "chat-time";
        time.textContent = m.time;
        item.append(icon, user, text, time);
        room.appendChild(item);
    });
}

function scrollBottom() {
    var room = document.getElementById("adcde");
    if (room) room.scrollTop = room.scrollHeight;
}

// Returns the chat box's text and empties the box.
function getChatValue() {
    var box = document.querySelector(".chat-textarea");
    if (!box) return "";
    var value = box.value;
    box.value = "";
    activeBtn();
    return value;
}

// Marks the send button active while the box has text.
function activeBtn() {
    var box = document.querySelector(".chat-textarea");
    var btn = document.querySelector(".chat-send-btn");
    if (box && btn) btn.classList.toggle("active", box.value !== "");
    return true;
}

// Enter sends, Shift+Enter makes a new line.
function enterHandler(event) {
    if (event.key === "Enter" && !event.shiftKey) {
        DotNet.invokeMethodAsync("Sandal.WASM", "OnSend");
        return false;
    }
    return true;
}

function BlazorFocusElement(element) {
    if (element) element.focus();
}

// Enter in the element first hands its value in through the change event, then calls
// TripList.OnTripEnter. Attached once per element.
function EnterKeyHandler(element) {
    if (!element || element.sandalEnter) return;
    element.sandalEnter = true;
    element.addEventListener("keydown", function (event) {
        if (event.key !== "Enter") return;
        event.preventDefault();
        element.dispatchEvent(new Event("change", { bubbles: true }));
        DotNet.invokeMethodAsync("Sandal.WASM", "OnTripEnter");
    });
}
