/*
 * A Windows Forms window for trying regular expressions. The pattern box, or only its selected
 * part, is compiled with the current RegexOptions. It is then either tested once against the text
 * box or run for all matches, which appear as a tree of matches, groups and captures. Options and
 * favorites are loaded on Load and saved on Closed. The pattern, text and last normal window size
 * go through the shared Options object, which Resize keeps updated.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace RegularToy
{
    internal class MainForm : System.Windows.Forms.Form
    {
        #region 设计器变量

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxbRegular;
        private System.Windows.Forms.TextBox TxbStr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TreeView treeResult;
        private System.Windows.Forms.ImageList images;
        private System.Windows.Forms.ContextMenuStrip contextMenu1;
        private System.Windows.Forms.ToolStripMenuItem MenuCollapseAll;
        private System.Windows.Forms.ToolStripMenuItem MenuExpandAll;
        private System.Windows.Forms.Panel PalTop;
        private System.Windows.Forms.Button BtnFavorite;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton TsbTest;
        private System.Windows.Forms.ToolStripButton TsbGetMatchs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton TsbOptions;
        private System.Windows.Forms.ToolStripButton TsbFavorites;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton TsbHelp;
        private System.Windows.Forms.SplitContainer splitContainer1;

        #endregion

        #region 私有变量

        //正则表达式设置
        private Options Options;

        /// <summary>
        /// Kept so DoFavorites can bring an open manager window to the front instead of opening a
        /// second one; once that window is closed or hidden, a new one replaces it.
        /// </summary>
        private FavoritesManage FavoritesForm; //收藏夹窗体

        #endregion

        #region 主窗体事件处理

        #region 窗口

        public MainForm()
        {
            InitializeComponent();


            Options = new Options();
            // IgnoreCase is the starting setting; DoOptions replaces it with whatever the options
            // dialog returns on OK.
            Options.RegexOptions = RegexOptions.IgnoreCase; //默认忽略大小写

            // Order matters: Match lands at index 0, Group at 1 and Capture at 2, which are the
            // ImageIndex values DoGetMatch gives to match, group and capture nodes.
            images.Images.Add(Properties.Resources.Match);
            images.Images.Add(Properties.Resources.Group);
            images.Images.Add(Properties.Resources.Capture);
        }

        private void FmMain_Load(object sender, System.EventArgs e)
        {
            // Options are loaded before the window is shown, so the restored pattern, text and
            // size appear at once.
            LoadOptions();
            Favorites.Instance.Load(); //装载收藏夹
        }

        private void FmMain_Closed(object sender, System.EventArgs e)
        {
            // The favorites are saved even if saving the options fails. An error is shown, and the
            // window still closes.
            try
            {
                //保存
                try
                {
                    SaveOptions();
                }
                finally
                {
                    Favorites.Instance.Save();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #endregion

        #region 工具栏和菜单

        private void contextMenu1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The expand and collapse items only make sense once DoGetMatch has put at least one
            // node in the tree.
            if (treeResult.Nodes.Count > 0)
            {
                MenuCollapseAll.Enabled = true;
                MenuExpandAll.Enabled = true;
            }
            else
            {
                MenuCollapseAll.Enabled = false;
                MenuExpandAll.Enabled = false;
            }
        }

        private void TsbTest_Click(object sender, System.EventArgs e)
        {
            DoTestMatch();
        }

        private void TsbGetMatchs_Click(object sender, System.EventArgs e)
        {
            DoGetMatch();
        }

        private void TsbOptions_Click(object sender, System.EventArgs e)
        {
            DoOptions();
        }

        private void TsbFavorites_Click(object sender, System.EventArgs e)
        {
            DoFavorites();
        }

        private void BtnFavorite_Click(object sender, System.EventArgs e)
        {
            DoNewFavorites();
        }

        private void TsbHelp_Click(object sender, System.EventArgs e)
        {
            DoShowManual();
        }

        private void MenuExpandAll_Click(object sender, System.EventArgs e)
        {
            treeResult.ExpandAll();
        }

        private void MenuCollapseAll_Click(object sender, System.EventArgs e)
        {
            treeResult.CollapseAll();
        }

        #endregion

        #endregion

        #region 实际功能的函数

        /// <summary>
        /// 匹配测试
        /// </summary>
        private void DoTestMatch()
        {
            try
            {
                Regex regex;
                // When part of the pattern is selected, only that part is compiled, so a
                // sub-expression such as \d+ inside (\w+)-(\d+) can be tried alone. HideSelection
                // is false on this box, so the selection stays visible while the toolbar is used.
                if (TxbRegular.SelectionLength > 0)
                {
                    regex = new Regex(TxbRegular.SelectedText, Options.RegexOptions);
                }
                else
                {
                    regex = new Regex(TxbRegular.Text, Options.RegexOptions);
                }
                string srcStr = TxbStr.Text;
                MessageBox.Show(this, regex.IsMatch(srcStr) ? "Match" : "Do not match", Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Both an invalid pattern from the Regex constructor and an error while matching
                // end up here and are shown as a stop message.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        //得到匹配
        private void DoGetMatch()
        {
            // Cleared first, so after a bad pattern the tree is empty rather than showing results
            // of the previous run.
            treeResult.Nodes.Clear();

            Regex regex;
            try
            {
                // Same selection rule as DoTestMatch: a selected part of the pattern is used
                // instead of the whole text.
                if (TxbRegular.SelectionLength > 0)
                {
                    regex = new Regex(TxbRegular.SelectedText, Options.RegexOptions);
                }
                else
                {
                    regex = new Regex(TxbRegular.Text, Options.RegexOptions);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            var srcStr = TxbStr.Text;
            MatchCollection rsc;
            try
            {
                // If this fails, the message is shown and the tree stays empty.
                rsc = regex.Matches(srcStr);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Each match becomes a top-level node. Example: (\w)+ on "ab cd" gives nodes "ab(2)"
            // and "cd(2)"; each has a group node "b(1)" holding the captures "a" and "b".
            foreach (Match matched in rsc)
            {
                var nodeMatch = new TreeNode();
                //设置Match节点的属性
                nodeMatch.ImageIndex = 0;
                nodeMatch.SelectedImageIndex = 0;
                nodeMatch.Text = matched.Value;
                treeResult.Nodes.Add(nodeMatch); //添加匹配节点

                if (matched.Success)
                {
                    // Starts at 1 because group 0 is the whole match, which the top-level node
                    // already shows.
                    for (var j = 1; j < matched.Groups.Count; j++) //添加匹配组
                    {
                        var nodeGroup = new TreeNode();
                        //设置Group节点的属性
                        nodeGroup.Text = matched.Groups[j].Value;
                        nodeGroup.ImageIndex = 1;
                        nodeGroup.SelectedImageIndex = 1;
                        nodeMatch.Nodes.Add(nodeGroup);

                        // A group under a quantifier has one capture per repetition; a group that
                        // took no part in the match has no captures and gets no children.
                        for (var k = 0; k < matched.Groups[j].Captures.Count; k++) //添加捕获
                        {
                            var nodeCapture = new TreeNode();
                            //设置Capture节点的属性
                            nodeCapture.Text = matched.Groups[j].Captures[k].Value;
                            nodeCapture.ImageIndex = 2;
                            nodeCapture.SelectedImageIndex = 2;
                            nodeGroup.Nodes.Add(nodeCapture);
                        }
                        // The length is appended only after the captures are added. Group.Length
                        // is the length of the group's last capture, so an unmatched group shows
                        // as "(0)" with empty text.
                        nodeGroup.Text = nodeGroup.Text + "(" + matched.Groups[j].Length + ")"; //添加匹配组的长度
                    }
                }
                // An empty match, for example from a*, shows as just "(0)".
                nodeMatch.Text = nodeMatch.Text + "(" + matched.Length + ")"; //添加匹配的长度
            }
        }

        /// <summary>
        /// 收藏夹操作
        /// </summary>
        private void DoFavorites()
        {
            // A closed manager reports Visible as false, so this branch is skipped and a fresh
            // window is created.
            if (FavoritesForm != null && FavoritesForm.Visible)
            {
                FavoritesForm.Activate();
            }
            else
            {
                FavoritesForm = new FavoritesManage(); //分配内存
                FavoritesForm.Owner = this;
                FavoritesForm.Show();
            }
        }

        /// <summary>
        /// 添加新的收藏
        /// </summary>
        private void DoNewFavorites()
        {
            FavoriteDialog dialog = new FavoriteDialog();
            // The new favorite is prefilled with the whole pattern, not the selection. It reaches
            // Favorites only if the dialog returns OK.
            dialog.MyFavorite = new Favorite(string.Empty, TxbRegular.Text);
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                Favorites.Instance.Add(dialog.MyFavorite);
            }
        }

        /// <summary>
        /// 设置选项
        /// </summary>
        private void DoOptions()
        {
            OptionsDialog dialog = new OptionsDialog();
            // The dialog starts from the current options; Options changes only on OK, so Cancel
            // leaves it as it was.
            dialog.RegexOptions = Options.RegexOptions;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                Options.RegexOptions = dialog.RegexOptions;
            }
        }

        /// <summary>
        /// 显示帮助
        /// </summary>
        private void DoShowManual()
        {
            //显示帮助
            ManualDialog dialog = new ManualDialog();
            // Shown without blocking. It copies TopMost so it is not hidden behind a topmost main
            // window. Being owned, it stays above this form and closes with it.
            dialog.TopMost = TopMost;
            dialog.Owner = this;
            dialog.Show();
        }

        #endregion

        #region 辅助功能函数

        /// <summary>
        /// 装载选项
        /// </summary>
        private void LoadOptions()
        {
            Options.Load();
            TxbRegular.Text = Options.LastExpression;
            TxbStr.Text = Options.LastText;
            // The stored size is applied only when both sides are positive; a zero or unset size
            // leaves the designer's default size.
            if (Options.MainFormSize.Width > 0 && Options.MainFormSize.Height > 0)
                Size = Options.MainFormSize;
        }

        /// <summary>
        /// 保存选项
        /// </summary>
        private void SaveOptions()
        {
            // The text boxes are copied in just before Save so their latest content is written.
            // The window size was already put into Options by MainForm_Resize.
            Options.LastExpression = TxbRegular.Text;
            Options.LastText = TxbStr.Text;
            Options.Save();
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Only a normal window's size is recorded, so SaveOptions writes the size the window last
            // had before it was minimized or maximized.
            if (WindowState == FormWindowState.Normal)
                Options.MainFormSize = Size;
        }

        #endregion

        #region 设计器函数

        /// <summary>
        ///     必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the context menu and image list, which
            // InitializeComponent creates with it. It is disposed only on an explicit Dispose, not
            // from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     设计器支持所需的方法 - 不要使用代码编辑器修改
        ///     此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            label1 = new System.Windows.Forms.Label();
            TxbRegular = new System.Windows.Forms.TextBox();
            TxbStr = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            treeResult = new System.Windows.Forms.TreeView();
            contextMenu1 = new System.Windows.Forms.ContextMenuStrip(components);
            MenuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            MenuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            images = new System.Windows.Forms.ImageList(components);
            PalTop = new System.Windows.Forms.Panel();
            BtnFavorite = new System.Windows.Forms.Button();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            TsbTest = new System.Windows.Forms.ToolStripButton();
            TsbGetMatchs = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            TsbOptions = new System.Windows.Forms.ToolStripButton();
            TsbFavorites = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            TsbHelp = new System.Windows.Forms.ToolStripButton();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            contextMenu1.SuspendLayout();
            PalTop.SuspendLayout();
            toolStrip1.SuspendLayout();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 11);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(47, 13);
            label1.TabIndex = 0;
            label1.Text = "Regular:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TxbRegular
            // 
            TxbRegular.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            TxbRegular.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            TxbRegular.HideSelection = false;
            TxbRegular.Location = new System.Drawing.Point(64, 7);
            TxbRegular.Name = "TxbRegular";
            TxbRegular.Size = new System.Drawing.Size(515, 21);
            TxbRegular.TabIndex = 1;
            // 
            // TxbStr
            // 
            TxbStr.AcceptsReturn = true;
            TxbStr.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            TxbStr.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            TxbStr.Location = new System.Drawing.Point(64, 34);
            TxbStr.Multiline = true;
            TxbStr.Name = "TxbStr";
            TxbStr.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            TxbStr.Size = new System.Drawing.Size(544, 65);
            TxbStr.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 38);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(31, 13);
            label2.TabIndex = 2;
            label2.Text = "Text:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // treeResult
            // 
            treeResult.ContextMenuStrip = contextMenu1;
            treeResult.Dock = System.Windows.Forms.DockStyle.Fill;
            treeResult.ImageIndex = 0;
            treeResult.ImageList = images;
            treeResult.Location = new System.Drawing.Point(0, 0);
            treeResult.Name = "treeResult";
            treeResult.SelectedImageIndex = 0;
            treeResult.Size = new System.Drawing.Size(620, 247);
            treeResult.TabIndex = 7;
            // 
            // contextMenu1
            // 
            contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {MenuExpandAll, MenuCollapseAll});
            contextMenu1.Name = "contextMenu1";
            contextMenu1.Size = new System.Drawing.Size(123, 48);
            contextMenu1.Opening += new System.ComponentModel.CancelEventHandler(contextMenu1_Opening);
            // 
            // MenuExpandAll
            // 
            MenuExpandAll.Name = "MenuExpandAll";
            MenuExpandAll.Size = new System.Drawing.Size(122, 22);
            MenuExpandAll.Text = "全部展开";
            MenuExpandAll.Click += new System.EventHandler(MenuExpandAll_Click);
            // 
            // MenuCollapseAll
            // 
            MenuCollapseAll.Name = "MenuCollapseAll";
            MenuCollapseAll.Size = new System.Drawing.Size(122, 22);
            MenuCollapseAll.Text = "全部收起";
            MenuCollapseAll.Click += new System.EventHandler(MenuCollapseAll_Click);
            // 
            // images
            // 
            images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            images.ImageSize = new System.Drawing.Size(16, 16);
            images.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // PalTop
            // 
            PalTop.Controls.Add(BtnFavorite);
            PalTop.Controls.Add(label2);
            PalTop.Controls.Add(label1);
            PalTop.Controls.Add(toolStrip1);
            PalTop.Controls.Add(TxbRegular);
            PalTop.Controls.Add(TxbStr);
            PalTop.Dock = System.Windows.Forms.DockStyle.Fill;
            PalTop.Location = new System.Drawing.Point(0, 0);
            PalTop.Name = "PalTop";
            PalTop.Size = new System.Drawing.Size(620, 127);
            PalTop.TabIndex = 13;
            // 
            // BtnFavorite
            // 
            BtnFavorite.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            BtnFavorite.Image = Properties.Resources.Favorite;
            BtnFavorite.Location = new System.Drawing.Point(585, 6);
            BtnFavorite.Name = "BtnFavorite";
            BtnFavorite.Size = new System.Drawing.Size(23, 23);
            BtnFavorite.TabIndex = 17;
            BtnFavorite.UseVisualStyleBackColor = true;
            BtnFavorite.Click += new System.EventHandler(BtnFavorite_Click);
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {TsbTest, TsbGetMatchs, toolStripSeparator1, TsbOptions, TsbFavorites, toolStripSeparator3, TsbHelp});
            toolStrip1.Location = new System.Drawing.Point(0, 102);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            toolStrip1.Size = new System.Drawing.Size(620, 25);
            toolStrip1.TabIndex = 16;
            toolStrip1.Text = "toolStrip1";
            // 
            // TsbTest
            // 
            TsbTest.Image = Properties.Resources.Test;
            TsbTest.ImageTransparentColor = System.Drawing.Color.Magenta;
            TsbTest.Name = "TsbTest";
            TsbTest.Size = new System.Drawing.Size(48, 22);
            TsbTest.Text = "Test";
            TsbTest.Click += new System.EventHandler(TsbTest_Click);
            // 
            // TsbGetMatchs
            // 
            TsbGetMatchs.Image = Properties.Resources.GetMatchs;
            TsbGetMatchs.ImageTransparentColor = System.Drawing.Color.Magenta;
            TsbGetMatchs.Name = "TsbGetMatchs";
            TsbGetMatchs.Size = new System.Drawing.Size(81, 22);
            TsbGetMatchs.Text = "Get Matchs";
            TsbGetMatchs.Click += new System.EventHandler(TsbGetMatchs_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // TsbOptions
            // 
            TsbOptions.Image = Properties.Resources.Options;
            TsbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            TsbOptions.Name = "TsbOptions";
            TsbOptions.Size = new System.Drawing.Size(64, 22);
            TsbOptions.Text = "Options";
            TsbOptions.Click += new System.EventHandler(TsbOptions_Click);
            // 
            // TsbFavorites
            // 
            TsbFavorites.Image = Properties.Resources.Favorite;
            TsbFavorites.ImageTransparentColor = System.Drawing.Color.Magenta;
            TsbFavorites.Name = "TsbFavorites";
            TsbFavorites.Size = new System.Drawing.Size(72, 22);
            TsbFavorites.Text = "Favorites";
            TsbFavorites.Click += new System.EventHandler(TsbFavorites_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // TsbHelp
            // 
            TsbHelp.Image = Properties.Resources.Help;
            TsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            TsbHelp.Name = "TsbHelp";
            TsbHelp.Size = new System.Drawing.Size(48, 22);
            TsbHelp.Text = "Help";
            TsbHelp.Click += new System.EventHandler(TsbHelp_Click);
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(PalTop);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(treeResult);
            splitContainer1.Size = new System.Drawing.Size(620, 378);
            splitContainer1.SplitterDistance = 127;
            splitContainer1.TabIndex = 16;
            // 
            // MainForm
            // 
            ClientSize = new System.Drawing.Size(620, 378);
            Controls.Add(splitContainer1);
            Icon = Properties.Resources.Logo;
            Name = "MainForm";
            Text = "Regular Toy (2.0)";
            Load += new System.EventHandler(FmMain_Load);
            Closed += new System.EventHandler(FmMain_Closed);
            Resize += new System.EventHandler(MainForm_Resize);
            contextMenu1.ResumeLayout(false);
            PalTop.ResumeLayout(false);
            PalTop.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
