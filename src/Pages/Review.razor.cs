/*
 * Collects a feedback form's answers into one FeedbackMessage through button handlers, each
 * setting one numeric field. On send, it hands the message to the injected trip service and starts
 * a fresh one.
 */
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
        /// <summary>
        /// Created in OnInitialized, so the click handlers rely on it being set before they run.
        /// </summary>
        private FeedbackMessage message;
        private void onClickGenderBtn(int value)
        {
            message.Gender = value;
        }
        private void onClickAgeBtn(int value)
        {
            message.Age = value;
        }
        private void onClickTypeBtn(int value)
        {
            message.Type = value;
        }
        private void onClickPlanBtn(int value)
        {
            message.Plan = value;
        }
        private void onClickCommunicationBtn(int value)
        {
            message.Communication = value;
        }
        private void onClickSend()
        {
            tripService.PostFeedback(message);
            // Replacing the message resets every answer, so the next submission starts empty.
            message = new FeedbackMessage();
        }

        protected override void OnInitialized()
        {
            message = new FeedbackMessage();
        }
   
    }

}
