/*
 * Supplies a fixed list of twelve CSS class strings, each of the form "em em-<name>". Every call
 * builds a new list, so a caller can change its copy without affecting later calls.
 */
using System.Collections.Generic;
namespace Sandal.WASM.Models
{
    public class EmojiOptionValue
    {
        public static List<string> EmojiOptions()
        {
            List<string> emojiValues = new List<string>
            {
                "em em-beach_with_umbrella",
                "em em-beers",
                "em em-cake",
                "em em-camping",
                "em em-city_sunset",
                "em em-mosque",
                "em em-national_park",
                "em em-toolbox",
                "em em-stew",
                "em em-scooter",
                "em em-popcorn",
                "em em-pizza"
            };
            return emojiValues;
        }
    }
}
