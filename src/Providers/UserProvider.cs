/*
 * Keeps known users in an in-memory list matched by Id, adding or replacing them and looking them
 * up.
 */
using Grpc.Core;

using Grpc.Net.Client;

using System;

using System.Collections.Generic;

using System.Net.Http;



using Sandal.WASM.Models;

using System.Linq;

namespace Sandal.WASM.Providers

{
    public class UserProvider : IUserProvider
    {
        private List<ClientUser> users = new List<ClientUser>();
        public void MutationUser(ClientUser user)
        {

            // An existing user with the same Id is replaced at the same index, which keeps the
            // list order; otherwise the user is appended.
            ClientUser existing = QueryUser(user.Id);
            if (existing != null)
            {
                int i = this.users.IndexOf(existing);
                this.users.RemoveAt(i);
                this.users.Insert(i, user);
            }
            else
            {
                this.users.Add(user);
            }
        }
        public ClientUser QueryUser(Guid userId)
        {
            return users.FirstOrDefault(a => a.Id == userId);
        }
        /// <summary>
        /// Returns one entry per id in input order, with null for unknown ids; Guid.Parse throws
        /// FormatException on a malformed id.
        /// </summary>
        public List<ClientUser> QueryUsers(List<string> userList)
        {
            List<ClientUser> output = new List<ClientUser>();
            foreach (var user in userList)
            {
                output.Add(this.QueryUser(Guid.Parse(user)));
            }
            return output;
        }
    }
}
