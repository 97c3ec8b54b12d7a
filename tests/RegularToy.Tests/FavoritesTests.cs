/*
 * UI tests for the favorites, driving the main form through the Ui helpers. They cover the star
 * button's dialog, the Favorites window's listing, edit and delete, and saving across a restart.
 * Each test starts on a fresh, empty settings folder, so no favorites are left over from another
 * test.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RegularToy.Tests
{
    public class FavoritesTests : Ui
    {
        /// <summary>
        /// Puts the expression in the main box and sets only the name in the dialog, because the
        /// dialog takes its expression from the main box. OK then adds the favorite.
        /// </summary>
        private static void AddFavorite(MainForm form, string name, string expression)
        {
            Get<TextBox>(form, "TxbRegular").Text = expression;
            WithModal(() => Click(form, "BtnFavorite"), dialog =>
            {
                Get<TextBox>(dialog, "TxbName").Text = name;
                Click(dialog, "BtnOK");
            });
        }

        /// <summary>
        /// Rows as "name=expression" strings, read from the window's own list, so the test sees
        /// what the user sees rather than the shared list.
        /// </summary>
        private static string[] Listed(Form window)
        {
            return Get<ListView>(window, "LvwFavorites").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems[0].Text + "=" + i.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void StarButton_OffersTheWholeExpressionAndAddsOnOkOnly()
        {
            var form = Start();
            var regular = Get<TextBox>(form, "TxbRegular");
            regular.Text = @"\d+x";
            // Selecting only "\d+" checks that the dialog still offers the whole text, not the
            // selection.
            regular.Select(0, 3);
            string name = null, expression = null;

            WithModal(() => Click(form, "BtnFavorite"), dialog =>
            {
                name = Get<TextBox>(dialog, "TxbName").Text;
                expression = Get<TextBox>(dialog, "TxbExpression").Text;
                Click(dialog, "BtnCancel");
            });
            Assert.Equal("", name);
            Assert.Equal(@"\d+x", expression);
            // Cancel must leave the shared list empty.
            Assert.Empty(Favorites.Instance);

            AddFavorite(form, "number", @"\d+");
            Assert.Equal(new[] {"number=\\d+"}, Favorites.Instance.Select(f => f.Name + "=" + f.Expression));
        }

        [Fact]
        public void FavoritesButton_OpensOneWindowThatListsEditsAndDeletes()
        {
            var form = Start();
            AddFavorite(form, "number", @"\d+");
            Click(form, "TsbFavorites");
            // Single() fails if a second Favorites window was opened.
            var window = Application.OpenForms.OfType<FavoritesManage>().Single();
            Assert.Equal(new[] {"number=\\d+"}, Listed(window));

            AddFavorite(form, "word", @"\w+");
            // Clicking again must bring back the same window. Activated stands in for the window
            // manager so the list refreshes with the new entry.
            Click(form, "TsbFavorites");
            Activated(window);
            Assert.Same(window, Application.OpenForms.OfType<FavoritesManage>().Single());
            Assert.Equal(new[] {"number=\\d+", "word=\\w+"}, Listed(window));

            var list = Get<ListView>(window, "LvwFavorites");
            // Row 0 carries the "number" Favorite in its Tag, so editing it changes that object in
            // place.
            list.Items[0].Selected = true;
            WithModal(() => Click(window, "BtnEdit"), dialog =>
            {
                Get<TextBox>(dialog, "TxbExpression").Text = "[0-9]+";
                Click(dialog, "BtnOK");
            });
            Assert.Equal(new[] {"number=[0-9]+", "word=\\w+"}, Listed(window));

            // With both rows selected, Delete must remove each one from the shared list, leaving
            // both the view and Favorites.Instance empty.
            list.Items[0].Selected = list.Items[1].Selected = true;
            Click(window, "BtnDelete");
            Assert.Empty(Listed(window));
            Assert.Empty(Favorites.Instance);
        }

        [Fact]
        public void Close_KeepsTheFavoritesForTheNextStart()
        {
            var form = Start();
            AddFavorite(form, "number", @"\d+");
            form.Close();
            // Clearing the in-memory list makes the next check prove the entry was read back from
            // the file written on close.
            Favorites.Instance.Clear();

            // Open, not Start, keeps the same settings folder.
            Open();
            Assert.Equal(new[] {"number=\\d+"}, Favorites.Instance.Select(f => f.Name + "=" + f.Expression));
        }
    }
}
