/*
 * Dialog that shows one check box per RegexOptions flag and turns the ticked boxes into a combined
 * RegexOptions value and back. The caller sets RegexOptions before showing the dialog and reads it
 * after OK. The dialog keeps no other state.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace RegularToy
{
    /// <summary>
    /// 正则表达式选项对话框
    /// </summary>
    internal class OptionsDialog : System.Windows.Forms.Form
    {
        #region 设计器变量

        private System.Windows.Forms.CheckedListBox LstOptions;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;

        #endregion

        public OptionsDialog()
        {
            InitializeComponent();

            // 每个选项一个复选框，None 除外
            foreach (RegexOptions option in Enum.GetValues(typeof (RegexOptions)))
            {
                // None is zero, so its box could never be ticked by the setter's bitwise test and
                // would add nothing when OR-ed in.
                if (option != RegexOptions.None)
                    LstOptions.Items.Add(option);
            }
        }

        /// <summary>
        /// 勾选的选项
        /// </summary>
        public RegexOptions RegexOptions
        {
            get
            {
                // Starting from None means no ticked box yields None. Ticking IgnoreCase and
                // Multiline gives 1 | 2 = 3.
                var options = RegexOptions.None;
                foreach (RegexOptions option in LstOptions.CheckedItems)
                    options |= option;
                return options;
            }
            set
            {
                // Each box is ticked when its flag bit is set in value and cleared otherwise.
                // Value 3 ticks IgnoreCase and Multiline only.
                for (var i = 0; i < LstOptions.Items.Count; i++)
                    LstOptions.SetItemChecked(i, (value & (RegexOptions) LstOptions.Items[i]) != 0);
            }
        }

        #region 设计器函数

        private void InitializeComponent()
        {
            LstOptions = new System.Windows.Forms.CheckedListBox();
            BtnOK = new System.Windows.Forms.Button();
            BtnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // LstOptions
            // 
            LstOptions.CheckOnClick = true;
            LstOptions.Location = new System.Drawing.Point(12, 12);
            LstOptions.Name = "LstOptions";
            LstOptions.Size = new System.Drawing.Size(206, 169);
            LstOptions.TabIndex = 0;
            // 
            // BtnOK
            // 
            BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            BtnOK.Location = new System.Drawing.Point(62, 187);
            BtnOK.Name = "BtnOK";
            BtnOK.Size = new System.Drawing.Size(75, 23);
            BtnOK.TabIndex = 1;
            BtnOK.Text = "OK";
            // 
            // BtnCancel
            // 
            BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            BtnCancel.Location = new System.Drawing.Point(143, 187);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(75, 23);
            BtnCancel.TabIndex = 2;
            BtnCancel.Text = "Cancel";
            // 
            // OptionsDialog
            // 
            AcceptButton = BtnOK;
            CancelButton = BtnCancel;
            ClientSize = new System.Drawing.Size(230, 222);
            Controls.Add(LstOptions);
            Controls.Add(BtnOK);
            Controls.Add(BtnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "OptionsDialog";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Options";
            ResumeLayout(false);
        }

        #endregion
    }
}
