/*
 * Drives the main screen's menu through the shared test device and checks which screen or view
 * each entry brings up, and what it leaves in the database and shared preferences. Each test
 * starts the app itself, with Launch, or with ThreeEpisodes and then LaunchWithEpisodes, and waits
 * with Device.RunUntil after each tap because screens appear asynchronously. Preferences are read
 * back from the default shared preferences of the top activity. Some tests change the Podcast and
 * Blog tables through Db between taps, which shows that the screens read stored data again.
 */
using System.Linq;
using Android.Views;
using Android.Preferences;
using Android.Support.V4.Content;
using RallaVex.RallaVexDataBase;
using Xunit;

namespace RallaVex.Tests
{
    public class MenuTests : AppTest
    {
        /// <summary>
        /// Reads an int from the default shared preferences of whichever activity is on top; unset
        /// is returned when the key was never written, so passing -1 lets a test tell "never
        /// stored" apart from a stored 0.
        /// </summary>
        int Pref(string key, int unset = 0) => PreferenceManager.GetDefaultSharedPreferences(Device.TopActivity).GetInt(key, unset);

        /// <summary>
        /// Formats a colour as the "bg=#AARRGGBB" fragment that screen lines are matched against;
        /// X8 keeps all eight hex digits, alpha included, so -1 gives "bg=#FFFFFFFF".
        /// </summary>
        string Bg(int color) => "bg=#" + color.ToString("X8");

        /// <summary>
        /// Opens the entry and waits until the top activity is a T, with the screen dump as the
        /// failure message. Back must then return to MainActivity with the entry no longer shown,
        /// so the menu is folded as well as the screen closed.
        /// </summary>
        void OpensAndClosesMenu<T>(string button)
        {
            Menu(button);
            Assert.True(Device.RunUntil(() => Device.TopActivity is T), Device.Screen());
            Device.Back();
            Assert.True(Device.RunUntil(() => Device.TopActivity is MainActivity && !Shown(button)));
        }

        [Fact]
        public void MenuOpensEachScreenAndShares()
        {
            Launch();
            // Sharing must produce exactly one text, the SubjeChangeText resource; Single fails on
            // none or on several.
            Menu("shareBtn");
            Assert.Equal(Text(Resource.String.SubjeChangeText), Device.SharedTexts.Single());

            OpensAndClosesMenu<TwitterActivity>("twitterBtn");
            OpensAndClosesMenu<DownloadActivity>("downloadBtn");
            OpensAndClosesMenu<ConfigActivity>("configBtn");
            OpensAndClosesMenu<BlogActivity>("blogBtn");
            // Search opens in place rather than as another activity: the year spinner appears on
            // the main screen and the menu entry hides.
            Menu("searchBtn");
            Assert.True(Device.RunUntil(() => Device.FindView("yearSpinner") != null && !Shown("searchBtn")));
        }

        [Fact]
        public void FindListsAYearFavouritesAndSearches()
        {
            // The seeded data includes CG1 to CG3 of 2005 and CG4 of 2006, as the screen checks
            // below show.
            ThreeEpisodes();
            LaunchWithEpisodes(3);

            Menu("searchBtn");
            Assert.True(Device.RunUntil(() => Device.FindView("yearSpinner") != null));
            // Index 2 picks 2006: the find view closes, the list shows only that year, and the
            // choice is stored under cDeafultYear.
            Device.SelectSpinner("yearSpinner", 2);
            Assert.True(Device.RunUntil(() => Device.FindView("yearSpinner") == null && Device.Screen().Contains("[ CG4 - 2006 ]")));
            Assert.DoesNotContain("[ CG1 - 2005 ]", Device.Screen());
            Assert.Equal(2006, Pref("cDeafultYear"));

            // The favourite flag is set directly in the table, so the favourites filter can only
            // show CG2 by reading storage.
            using (var db = Db())
                db.Execute("update Podcast set IsFavorite = 1 where Title = ?", "CG2");
            Menu("searchBtn");
            Assert.True(Device.RunUntil(() => Device.FindView("favoritesButton") != null));
            Device.Tap("favoritesButton");
            Assert.True(Device.RunUntil(() => Device.FindView("yearSpinner") == null && Device.Screen().Contains("[ CG2 - 2005 ]")));
            Assert.DoesNotContain("[ CG4 - 2006 ]", Device.Screen());

            // A title search for "estrellas" lists CG3 and drops CG2, which the favourites filter
            // had shown.
            Menu("searchBtn");
            Assert.True(Device.RunUntil(() => Device.FindView("tituloText") != null));
            Device.Type("tituloText", "estrellas");
            Device.Tap("searchButton");
            Assert.True(Device.RunUntil(() => Device.FindView("yearSpinner") == null && Device.Screen().Contains("[ CG3 - 2005 ]")));
            Assert.DoesNotContain("[ CG2 - 2005 ]", Device.Screen());
        }

        [Fact]
        public void FindIgnoresEmptyTextNoYearAndNoMatch()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            Menu("searchBtn");
            Assert.True(Device.RunUntil(() => Device.FindView("yearSpinner") != null));

            // Year index 0 with an empty search, then a title that matches nothing, must each be
            // ignored: the find view stays open, the 2005 list is unchanged and cDeafultYear stays
            // 0.
            Device.SelectSpinner("yearSpinner", 0);
            Device.Tap("searchButton");
            Device.Type("tituloText", "no existe");
            Device.Tap("searchButton");
            // A fixed half-second run, because the checks are for something not happening and
            // RunUntil would have no condition to wait on.
            Device.Run(500);

            Assert.NotNull(Device.FindView("yearSpinner"));
            Assert.Contains("[ CG1 - 2005 ]", Device.Screen());
            Assert.Equal(0, Pref("cDeafultYear"));
            // The sagas spinner shows the tag and the text of each entry.
            var saga = Main.Resources.GetStringArray(Resource.Array.sagaNombre)[0].Split('|');
            // Each sagaNombre entry is split at '|' into two halves, and both must be on screen.
            Assert.Contains(saga[0], Device.Screen());
            Assert.Contains(saga[1], Device.Screen());
        }

        [Fact]
        public void BlogStoresTheFetchedPostsAndReloads()
        {
            ThreeEpisodes();
            LaunchWithEpisodes(3);
            Menu("blogBtn");
            // Opening the blog fetches the posts and shows them; the title checked is one of the
            // seeded episodes.
            Assert.True(Device.RunUntil(() => Device.TopActivity is BlogActivity && Device.Screen().Contains("Programa 1 - La luna")));
            using (var db = Db())
            {
                // The fetch stored four rows. A fifth is inserted straight into the table, and
                // with Control.Rss.Blogposts empty, the reload from clockbutton can only find it
                // in storage.
                Assert.Equal(4, db.Table<BlogTable>().Count());
                db.Insert(new BlogTable { Title = "Entrada nueva", TheDate = "hoy", Description = "texto" });
            }
            Assert.Empty(Control.Rss.Blogposts);

            Device.Tap("clockbutton");
            Assert.Contains("Entrada nueva", Device.Screen());
        }

        [Fact]
        public void ConfigPicksStoresAndResetsColours()
        {
            Launch();
            Menu("configBtn");
            Assert.True(Device.RunUntil(() => Device.TopActivity is ConfigActivity));
            // Defaults: the volume bar uses ultra_light_gray and the position bar customOrange1,
            // each shown as bg=# in its button's line.
            int initial = ContextCompat.GetColor(Device.TopActivity, Resource.Color.ultra_light_gray);
            Assert.Contains(Bg(initial), Line("volbutton"));
            Assert.Contains(Bg(ContextCompat.GetColor(Device.TopActivity, Resource.Color.customOrange1)), Line("positionbutton"));

            Device.Tap("volbutton");
            Assert.True(Device.RunUntil(() => Line("Colors") != null));
            // Touching the picker and then cancelling stores nothing: the key still reads as the
            // -1 fallback.
            Device.Touch("Colors", 20, 20);
            Device.Tap("pickerCancelarButton");
            Assert.True(Device.RunUntil(() => Line("Colors") == null));
            Assert.Equal(-1, Pref("cVolumeSeekBarColor", -1));

            Device.Tap("volbutton");
            Assert.True(Device.RunUntil(() => Line("Colors") != null));
            Device.Touch("Colors", 20, 20);
            // Two touches at different points give different previews on the accept button. Only
            // the last one, the second, is stored when accepted.
            var first = Line("pickerAceptarButton");
            Device.Touch("Colors", 200, 200);
            var second = Line("pickerAceptarButton");
            Assert.NotEqual(first, second);
            Device.Tap("pickerAceptarButton");
            Assert.True(Device.RunUntil(() => Line("Colors") == null));
            int picked = Pref("cVolumeSeekBarColor");
            Assert.Contains(Bg(picked), second);
            Assert.Contains(Bg(picked), Line("volbutton"));
            Assert.NotEqual(initial, picked);
            // The stored colour is fully opaque: its top byte, the alpha, is 255.
            Assert.Equal(255, (picked >> 24) & 0xFF);
            // Only the volume key is written; the position colour stays unset.
            Assert.Equal(-1, Pref("cPositionSeekBarColor", -1));

            // Default writes the initial resource colour back at once, with no wait, and repaints
            // the button.
            Device.Tap("defaultbutton");
            Assert.Equal(initial, Pref("cVolumeSeekBarColor"));
            Assert.Contains(Bg(initial), Line("volbutton"));
        }
    }
}
