/*
 * Page for one trip. It invents a temporary user and cascades that user to a TripC and a ChatRoom
 * for the same trip id. TripC can replace the user through OnChangeUser, which triggers a
 * re-render that cascades the new user.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Sandal.WASM.Components;
using Sandal.WASM.Models;
using System;

namespace Sandal.WASM.Pages
{
    /// <summary>
    /// The route segment binds to _tripId.
    /// </summary>
    [Route("/Trip/{_tripId}")]
    public class Trip : ComponentBase
    {
        [Parameter] public string _tripId { get; set; }
        private ClientUser _user;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<ClientUser>>(0);
            // Cascades whatever _user holds at render time.
            builder.AddAttribute(1, "Value", _user);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<TripC>(3);
                content.AddAttribute(4, "_tripId", _tripId);
                content.AddAttribute(5, "OnChangeUser", new Action<ClientUser>(e => onUserChange(e)));
                content.CloseComponent();
                content.AddMarkupContent(6, "\r\n    ");
                content.OpenComponent<ChatRoom>(7);
                content.AddAttribute(8, "_tripId", _tripId);
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void onUserChange(ClientUser user)
        {
            // A new instance is built from the user's Id, Name and Icon, so the cascaded value is
            // a different object from the one passed in.
            _user = new ClientUser(user.Id, user.Name, user.Icon);
            StateHasChanged();
        }
        // 임시 닉네임
        string[] nicknames = new string[] {"속고 속이는 ", "오늘만 사는 ", "카페인 과다 ", "정신줄 놓은 ",
                "쉬지 않고 뛰는 ", "한없이 바쁜 ", "퇴근 못하는 ", "보고도 모르는 ", "떠나고 싶은 ",
                "하와이 셔츠 입은 ", "선크림 바른 ", "출근 중인 ", "퇴근하고 싶은 ", "바다가 좋은 ",
                "꼼꼼한 ", "세계일주 중인 ", "귀여운 ", "사랑스러운 ", "목마른 ", "배부른 ",
                "산책 중인 ", "공항 가는 중인 ", "샌들 신은 ", "선글라스 낀 "};

        /// <summary>
        /// Runs on every parameter set, so a new random user replaces any user set through
        /// onUserChange. The nickname comes from Next(0, 24), which gives indexes 0–23 into the 24
        /// entries, each ending in a space. The icon is a number from 0 to 19.
        /// </summary>
        protected override void OnParametersSet()
        {
            Random random = new Random();
            _user = new ClientUser(Guid.NewGuid(), nicknames[random.Next(0, nicknames.Length)], random.Next(0, 20));

        }
    }
}
