using System;
using Google.Protobuf.Collections;
using grpc = global::Grpc.Core;

using Microsoft.AspNetCore.Components;
using System.Net.Http;
using Sandal.WASM.Services;

namespace Sandal.WASM.Pages
{
    public partial class Review
    {
        [Inject]
        private ITripService tripService { get; set; }
        private FeedbackMessage message;
        /// <summary>
        /// Values 1 to 3 come from the gender radios in markup order.
        /// </summary>
        private void onClickGenderBtn(int obj)
        {
            message.Gender = obj;
        }
        private void onClickAgeBtn(int obj)
        {
            message.Age = obj;
        }
        private void onClickTypeBtn(int obj)
        {
            message.Type = obj;
        }
        private void onClickPlanBtn(int obj)
        {
            message.Plan = obj;
        }
        private void onClickCommunicationBtn(int obj)
        {
            message.Communication = obj;
        }
        private void onClickSend()
        {
            tripService.PostFeedback(message);
            // A fresh message clears every answer so the next send does not carry the previous
            // one's values.
            message = new FeedbackMessage();
        }

        protected override void OnInitialized()
        {
            // Created here, not at the field, because the markup's @bind to message.Message and
            // message.Email dereferences it on first render; a null message would throw there.
            message = new FeedbackMessage();
        }
   
    }

}
