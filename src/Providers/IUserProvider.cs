/*
 * Contract for saving a user and looking users up, one by Guid or several by string ids.
 */
using System;
using System.Collections.Generic;

using Sandal.WASM.Models;

namespace Sandal.WASM.Providers
{
    public interface IUserProvider
    {
        void MutationUser(ClientUser clientUser);
        ClientUser QueryUser(Guid userId);
        List<ClientUser> QueryUsers(List<string> userList);
    }
}
