/*
 * Builds a user from an id, a name and an icon taken from Icons.IconOption, chosen either by index
 * or by icon address.
 */
using System;
using System.Linq;


namespace Sandal.WASM.Models

{
    public class ClientUser

    {

        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Icon { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// Appends the chosen option's iconName to the name; icon must be a valid index into the
        /// option list.
        /// </summary>
        public ClientUser(Guid id, string name, int icon)
        {
            Id = id;
            var iconlist = Icons.IconOption();
            Name = name + iconlist[icon].iconName;
            Icon = iconlist[icon].iconAddress;
            Color = iconlist[icon].iconColor;
        }
        public ClientUser(Guid id, string name, string icon)
        {
            Id = id;
            var iconlist = Icons.IconOption();
            var iconsel = iconlist.FirstOrDefault(a => a.iconAddress == icon);
            Name = name;
            Icon = iconsel.iconAddress;
            Color = iconsel.iconColor;
        }
    }
}
