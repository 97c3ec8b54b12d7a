/*
 * Modal form that edits one Favorite in place. The MyFavorite setter copies the favorite's Name
 * and Expression into two text boxes. Only the OK click copies the box contents back onto that
 * same object, so the caller sees the changes through its own reference. Cancel, Esc or the close
 * box leave the object as it was. OK and Enter both end the dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace RegularToy
{
    /// <summary>
    /// 编辑一个收藏的对话框
    /// </summary>
    internal class FavoriteDialog : System.Windows.Forms.Form
    {
        #region 设计器变量

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxbName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TxbExpression;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;

        #endregion

        /// <summary>
        /// Set only through MyFavorite. BtnOK_Click writes into it, so the setter must run before
        /// the dialog is shown.
        /// </summary>
        private Favorite myFavorite;

        public FavoriteDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 编辑的收藏，设置时填入文本框，按 OK 时写回
        /// </summary>
        public Favorite MyFavorite
        {
            get { return myFavorite; }
            set
            {
                myFavorite = value;
                // The boxes take the values once, when the setter runs. A later change to the
                // object does not show in them.
                TxbName.Text = value.Name;
                TxbExpression.Text = value.Expression;
            }
        }

        /// <summary>
        /// Writes the edits while the dialog is still open, so they are on the Favorite by the time
        /// ShowDialog returns OK.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            myFavorite.Name = TxbName.Text;
            myFavorite.Expression = TxbExpression.Text;
        }

        #region 设计器函数

        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            TxbName = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            TxbExpression = new System.Windows.Forms.TextBox();
            BtnOK = new System.Windows.Forms.Button();
            BtnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 15);
            label1.Name = "label1";
            label1.Text = "Name:";
            // 
            // TxbName
            // 
            TxbName.Location = new System.Drawing.Point(85, 12);
            TxbName.Name = "TxbName";
            TxbName.Size = new System.Drawing.Size(335, 20);
            TxbName.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 41);
            label2.Name = "label2";
            label2.Text = "Expression:";
            // 
            // TxbExpression
            // 
            TxbExpression.Font = new System.Drawing.Font("Courier New", 9F);
            TxbExpression.Location = new System.Drawing.Point(85, 38);
            TxbExpression.Name = "TxbExpression";
            TxbExpression.Size = new System.Drawing.Size(335, 21);
            TxbExpression.TabIndex = 3;
            // 
            // BtnOK
            // 
            BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            BtnOK.Location = new System.Drawing.Point(264, 68);
            BtnOK.Name = "BtnOK";
            BtnOK.Size = new System.Drawing.Size(75, 23);
            BtnOK.TabIndex = 4;
            BtnOK.Text = "OK";
            BtnOK.Click += new System.EventHandler(BtnOK_Click);
            // 
            // BtnCancel
            // 
            BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            BtnCancel.Location = new System.Drawing.Point(345, 68);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(75, 23);
            BtnCancel.TabIndex = 5;
            BtnCancel.Text = "Cancel";
            // 
            // FavoriteDialog
            // 
            AcceptButton = BtnOK;
            CancelButton = BtnCancel;
            ClientSize = new System.Drawing.Size(432, 103);
            Controls.Add(label1);
            Controls.Add(TxbName);
            Controls.Add(label2);
            Controls.Add(TxbExpression);
            Controls.Add(BtnOK);
            Controls.Add(BtnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FavoriteDialog";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Favorite";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
