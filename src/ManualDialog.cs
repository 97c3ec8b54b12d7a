/*
 * Resizable, read-only window that shows the Manual text resource in a fixed-width, unwrapped text
 * box filling the form, with scroll bars in both directions.
 */
using System;
using System.Windows.Forms;

namespace RegularToy
{
    /// <summary>
    /// 帮助窗体
    /// </summary>
    internal class ManualDialog : System.Windows.Forms.Form
    {
        #region 设计器变量

        private System.Windows.Forms.TextBox TxbManual;

        #endregion

        public ManualDialog()
        {
            InitializeComponent();
        }

        #region 设计器函数

        private void InitializeComponent()
        {
            TxbManual = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // TxbManual
            // 
            TxbManual.Dock = System.Windows.Forms.DockStyle.Fill;
            TxbManual.Font = new System.Drawing.Font("Courier New", 9F);
            TxbManual.Multiline = true;
            TxbManual.Name = "TxbManual";
            TxbManual.ReadOnly = true;
            TxbManual.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            TxbManual.Text = Properties.Resources.Manual;
            TxbManual.WordWrap = false;
            // 
            // ManualDialog
            // 
            ClientSize = new System.Drawing.Size(600, 450);
            Controls.Add(TxbManual);
            Name = "ManualDialog";
            ShowInTaskbar = false;
            Text = "Manual";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
