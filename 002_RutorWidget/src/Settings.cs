/*
 * Fixed category keys and their Russian tab titles. A key is appended to CategoriesUri to form a
 * tab's URL, and Act looks up titles here for every enabled category. The default download folder
 * sits under the app's external files directory.
 */
using System.Collections.Generic;
using System.IO;

namespace RutorWidget
{
    public static class Settings
    {
        /// <summary>
        /// Catalogue category key to the title shown on its tab or check box.
        /// </summary>
        public static readonly Dictionary<string, string> Categories = new()
        {
            {"torrents", "Все раздачи"},
            {"top24", "Топ за 24 часа"},
            {"kino", "Зарубежные фильмы"},
            {"nashe_kino", "Наши фильмы"},
            {"seriali", "Зарубежные сериалы"},
            {"nashi_seriali", "Наши сериалы"},
            {"multiki", "Мультипликация"},
            {"anime", "Аниме"},
            {"jumor", "Юмор"},
            {"nauchno_popularnoe", "Научно-популярное"},
            {"tv", "Телевизор"},
            {"inostrannoe", "Иностранные релизы"},
            {"games", "Игры"},
            {"soft", "Софт"},
            {"sport", "Спорт и здоровье"},
            {"knigi", "Книги"},
            {"audio", "Музыка"},
            {"byt", "Хозяйство и быт"}
        };

        /// <summary>
        /// Statics.SdPath is the app's external files directory, so with a path P this is
        /// P/Download.
        /// </summary>
        public static string DefaultSavePath => Path.Combine(Statics.SdPath, "Download");
    }
}
