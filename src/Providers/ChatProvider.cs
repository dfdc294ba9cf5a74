/*
 * Keeps chat messages for each trip in memory and gives each new message a type string that marks
 * its place in a run of messages. GetMessages finds or creates a trip's list. InsertChat converts
 * an incoming ChatMessage, appends it to that list and may retype the previous last message.
 */
using Grpc.Core;

using Grpc.Net.Client;

using System;

using System.Collections.Generic;

using System.Net.Http;



using Sandal.WASM.Models;

using Google.Protobuf.WellKnownTypes;

using System.Linq;


namespace Sandal.WASM.Providers

{
    public class ChatProvider : IChatProvider

    {
        private class ClientChat
        {

            public string Trip { get; set; }
            public List<ClientMessage> Messages { get; set; }
        }
        private List<ClientChat> chats = new List<ClientChat>();
        /// <summary>
        /// Maps an icon to its color; InsertChat throws KeyNotFoundException for an icon that is
        /// not in this map.
        /// </summary>
        private static readonly Dictionary<string, string> _icons = Icons.IconDic();
        /// <summary>
        /// Returns the live list for the trip, creating and storing an empty one on the first
        /// request so that later calls share it.
        /// </summary>
        public List<ClientMessage> GetMessages(string tripid)
        {
            if (chats.Count > 0)
            {
                ClientChat assignedChat = chats.Find(v => v.Trip == tripid);
                if (assignedChat == null)
                {
                    ClientChat addedChat = new ClientChat { Trip = tripid, Messages = new List<ClientMessage>() };
                    chats.Add(addedChat);
                    assignedChat = addedChat;
                }
                return assignedChat.Messages;
            }
            else
            {
                ClientChat addedChat = new ClientChat { Trip = tripid, Messages = new List<ClientMessage>() };
                chats.Add(addedChat);
                return addedChat.Messages;
            }

        }
        public void InsertChat(ChatMessage message, string tripid, string userid)
        {
            List<ClientMessage> assignedMessages = GetMessages(tripid);
            ClientMessage last = assignedMessages.LastOrDefault();
            ClientMessage newM = new ClientMessage
            {
                user = message.UserName,
                type = "first-type",
                icon = message.UserIcon,
                color = _icons[message.UserIcon],
                message = message.Message,
                time = DateTime.Parse(message.UpdateTime).ToString("HH:mm")
            };
            // A message is the user's own when its UserId matches userid, and it becomes
            // sixth-type; if the previous message had the same user name, that one turns
            // fifth-type.
            if (assignedMessages.Count > 0)
            {
                if (message.UserId == userid)
                {
                    if (last.user == message.UserName)
                    {
                        last.type = "fifth-type";
                    }
                    newM.type = "sixth-type";
                    assignedMessages.Add(newM);
                    return;
                }
                else
                {
                    // For other senders, consecutive messages under the same name form a run: the
                    // first becomes second-type, middle ones fourth-type and the newest
                    // third-type. Three in a row end up as second, fourth and third.
                    if (last.user == message.UserName)
                    {
                        newM.type = "third-type";
                        if (last.type == "third-type")
                        {
                            last.type = "fourth-type";
                        }
                        else
                        {
                            last.type = "second-type";
                        }
                        assignedMessages.Add(newM);
                        return;
                    }
                    else
                    {
                        assignedMessages.Add(newM);
                        return;
                    }
                }


            }
            else
            {
                // The first message of a trip stays first-type unless it is the user's own.
                if (message.UserId == userid)
                {
                    newM.type = "sixth-type";
                }
                assignedMessages.Add(newM);
                return;
            }

        }
    }
}
