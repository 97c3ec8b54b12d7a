/*
 * Window that shows Favorites.Instance in a two-column list and edits or removes entries of that
 * shared list directly. Each row keeps its Favorite in Tag, so Edit and Delete act on the real
 * object instead of matching text. The list is rebuilt from the shared list on Load and on every
 * Activated event. This picks up entries added elsewhere while the window stays open.
 */
using System;
using System.Windows.Forms;

namespace RegularToy
{
    /// <summary>
    /// 收藏夹窗体
    /// </summary>
    internal class FavoritesManage : System.Windows.Forms.Form
    {
        #region 设计器变量

        private System.Windows.Forms.ListView LvwFavorites;
        private System.Windows.Forms.ColumnHeader ColName;
        private System.Windows.Forms.ColumnHeader ColExpression;
        private System.Windows.Forms.Button BtnEdit;
        private System.Windows.Forms.Button BtnDelete;

        #endregion

        public FavoritesManage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 列出收藏夹，窗体打开和每次被激活时刷新
        /// </summary>
        private void ListFavorites(object sender, EventArgs e)
        {
            LvwFavorites.Items.Clear();
            foreach (var favorite in Favorites.Instance)
            {
                // Tag holds the very object from the shared list. Favorite does not override
                // Equals, so Remove in BtnDelete_Click finds it by reference.
                LvwFavorites.Items.Add(new ListViewItem(new[] {favorite.Name, favorite.Expression}) {Tag = favorite});
            }
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            // With nothing selected, Edit does nothing. With several rows selected, only the first
            // is edited.
            if (LvwFavorites.SelectedItems.Count == 0)
                return;
            var dialog = new FavoriteDialog();
            dialog.MyFavorite = (Favorite) LvwFavorites.SelectedItems[0].Tag;
            // The dialog has already written the edits into the Favorite, so a rebuild is all that
            // is needed. After Cancel the row is unchanged.
            if (dialog.ShowDialog(this) == DialogResult.OK)
                ListFavorites(sender, e);
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            // The loop removes only from the shared list, so SelectedItems does not change while
            // it is walked. The rebuild afterwards drops the rows. With nothing selected it just
            // rebuilds the same list.
            foreach (ListViewItem item in LvwFavorites.SelectedItems)
            {
                Favorites.Instance.Remove((Favorite) item.Tag);
            }
            ListFavorites(sender, e);
        }

        #region 设计器函数

        private void InitializeComponent()
        {
            LvwFavorites = new System.Windows.Forms.ListView();
            ColName = new System.Windows.Forms.ColumnHeader();
            ColExpression = new System.Windows.Forms.ColumnHeader();
            BtnEdit = new System.Windows.Forms.Button();
            BtnDelete = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // LvwFavorites
            // 
            LvwFavorites.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            LvwFavorites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {ColName, ColExpression});
            LvwFavorites.FullRowSelect = true;
            LvwFavorites.HideSelection = false;
            LvwFavorites.Location = new System.Drawing.Point(12, 12);
            LvwFavorites.Name = "LvwFavorites";
            LvwFavorites.Size = new System.Drawing.Size(436, 247);
            LvwFavorites.TabIndex = 0;
            LvwFavorites.View = System.Windows.Forms.View.Details;
            // 
            // ColName
            // 
            ColName.Text = "Name";
            ColName.Width = 120;
            // 
            // ColExpression
            // 
            ColExpression.Text = "Expression";
            ColExpression.Width = 300;
            // 
            // BtnEdit
            // 
            BtnEdit.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BtnEdit.Location = new System.Drawing.Point(292, 265);
            BtnEdit.Name = "BtnEdit";
            BtnEdit.Size = new System.Drawing.Size(75, 23);
            BtnEdit.TabIndex = 1;
            BtnEdit.Text = "Edit";
            BtnEdit.Click += new System.EventHandler(BtnEdit_Click);
            // 
            // BtnDelete
            // 
            BtnDelete.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BtnDelete.Location = new System.Drawing.Point(373, 265);
            BtnDelete.Name = "BtnDelete";
            BtnDelete.Size = new System.Drawing.Size(75, 23);
            BtnDelete.TabIndex = 2;
            BtnDelete.Text = "Delete";
            BtnDelete.Click += new System.EventHandler(BtnDelete_Click);
            // 
            // FavoritesManage
            // 
            ClientSize = new System.Drawing.Size(460, 300);
            Controls.Add(LvwFavorites);
            Controls.Add(BtnEdit);
            Controls.Add(BtnDelete);
            Name = "FavoritesManage";
            ShowInTaskbar = false;
            Text = "Favorites";
            Load += new System.EventHandler(ListFavorites);
            Activated += new System.EventHandler(ListFavorites);
            ResumeLayout(false);
        }

        #endregion
    }
}
