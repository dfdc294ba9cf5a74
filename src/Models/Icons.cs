/*
 * Describes 21 icons in two parallel forms: a dictionary from em- class name to hex color, and a
 * list of Icons objects that also carry a Korean display name. Both are rebuilt on every call. The
 * two tables are kept in step only by hand, with the same class names, the same colors and the
 * same order, so an icon added to one must be added to the other.
 */
using System.Collections.Generic;

namespace Sandal.WASM.Models
{
    public class Icons
    {
        public string iconName { get; set; }
        public string iconColor { get; set; }
        /// <summary>
        /// Holds the em- class name, which matches a key returned by IconDic.
        /// </summary>
        public string iconAddress { get; set; }
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so a duplicate class name
        /// fails when this runs. Colors do repeat: hamster and shrimp share #EA6A59, and mouse and
        /// wolf share #66757F. Because of that, the map cannot be inverted from color back to name.
        /// </summary>
        public static Dictionary<string,string> IconDic()
        {
            Dictionary<string, string> icons = new Dictionary<string, string>();
            icons.Add("em-hedgehog", "#774517");
            icons.Add("em-bear", "#C1694F");
            icons.Add("em-beetle", "#DD2E44");
            icons.Add("em-boar", "#B7BCBF");
            icons.Add("em-cat", "#F18F26");
            icons.Add("em-dog", "#D99E82");
            icons.Add("em-dragon_face", "#3E721D");
            icons.Add("em-crab", "#A0041E");
            icons.Add("em-hamster", "#EA6A59");
            icons.Add("em-frog", "#77B255");
            icons.Add("em-hatching_chick", "#FFCC4D");
            icons.Add("em-lion_face", "#9C693B");
            icons.Add("em-monkey_face", "#BF6952");
            icons.Add("em-owl", "#3E5B86");
            icons.Add("em-mouse", "#66757F");
            icons.Add("em-octopus", "#9266CC");
            icons.Add("em-panda_face", "#000000");
            icons.Add("em-pig", "#F4ABBA");
            icons.Add("em-shrimp", "#EA6A59");
            icons.Add("em-whale", "#3B88C3");
            icons.Add("em-wolf", "#66757F");
            return icons;
        }

        /// <summary>
        /// List order is insertion order, and anything built from this list shows the icons in that
        /// order; finding an icon by class name means scanning the list.
        /// </summary>
        public static List<Icons> IconOption()
        {
            List<Icons> icons = new List<Icons>();
            icons.Add(new Icons { iconName = "고슴도치", iconColor = "#774517", iconAddress = "em-hedgehog" });
            icons.Add(new Icons { iconName = "곰", iconColor = "#C1694F", iconAddress = "em-bear" });
            icons.Add(new Icons { iconName = "딱정벌레", iconColor = "#DD2E44", iconAddress = "em-beetle" });
            icons.Add(new Icons { iconName = "보어", iconColor = "#B7BCBF", iconAddress = "em-boar" });
            icons.Add(new Icons { iconName = "고양이", iconColor = "#F18F26", iconAddress = "em-cat" });
            icons.Add(new Icons { iconName = "강아지", iconColor = "#D99E82", iconAddress = "em-dog" });
            icons.Add(new Icons { iconName = "용", iconColor = "#3E721D", iconAddress = "em-dragon_face" });
            icons.Add(new Icons { iconName = "게", iconColor = "#A0041E", iconAddress = "em-crab" });
            icons.Add(new Icons { iconName = "햄스터", iconColor = "#EA6A59", iconAddress = "em-hamster" });
            icons.Add(new Icons { iconName = "개구리", iconColor = "#77B255", iconAddress = "em-frog" });
            icons.Add(new Icons { iconName = "병아리", iconColor = "#FFCC4D", iconAddress = "em-hatching_chick" });
            icons.Add(new Icons { iconName = "사자", iconColor = "#9C693B", iconAddress = "em-lion_face" });
            icons.Add(new Icons { iconName = "원숭이", iconColor = "#BF6952", iconAddress = "em-monkey_face" });
            icons.Add(new Icons { iconName = "올빼미", iconColor = "#3E5B86", iconAddress = "em-owl" });
            icons.Add(new Icons { iconName = "쥐", iconColor = "#66757F", iconAddress = "em-mouse" });
            icons.Add(new Icons { iconName = "문어", iconColor = "#9266CC", iconAddress = "em-octopus" });
            icons.Add(new Icons { iconName = "판다", iconColor = "#000000", iconAddress = "em-panda_face" });
            icons.Add(new Icons { iconName = "돼지", iconColor = "#F4ABBA", iconAddress = "em-pig" });
            icons.Add(new Icons { iconName = "새우", iconColor = "#EA6A59", iconAddress = "em-shrimp" });
            icons.Add(new Icons { iconName = "고래", iconColor = "#3B88C3", iconAddress = "em-whale" });
            icons.Add(new Icons { iconName = "늑대", iconColor = "#66757F", iconAddress = "em-wolf" });
            return icons;
        }
    }
}
