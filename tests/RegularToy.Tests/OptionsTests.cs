/*
 * UI tests for the saved options. They cover the defaults on a first start, their return after
 * close and reopen, and the Options dialog applying ticked flags only on OK. "^b" against "a\r\nb"
 * is used because ^ matches after the line break only under Multiline.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace RegularToy.Tests
{
    public class OptionsTests : Ui
    {
        [Fact]
        public void Close_KeepsTheStateForTheNextStart()
        {
            var form = Start();
            Assert.Equal("", Get<TextBox>(form, "TxbRegular").Text);
            Assert.Equal("", Get<TextBox>(form, "TxbStr").Text);
            // Default client size when the settings folder is empty.
            Assert.Equal(new Size(620, 378), form.ClientSize);
            // A first start has IgnoreCase as its only option.
            Assert.Equal(RegexOptions.IgnoreCase, Get<Options>(form, "Options").RegexOptions);

            Get<TextBox>(form, "TxbRegular").Text = "^b";
            // The line break checks that a newline survives being stored in an XML attribute.
            Get<TextBox>(form, "TxbStr").Text = "a\r\nb";
            form.Size = new Size(700, 500);
            Get<Options>(form, "Options").RegexOptions = RegexOptions.Multiline;
            form.Close();

            form = Open();
            Assert.Equal("^b", Get<TextBox>(form, "TxbRegular").Text);
            Assert.Equal("a\r\nb", Get<TextBox>(form, "TxbStr").Text);
            // Compares Size, not ClientSize, since Size is what was set before closing.
            Assert.Equal(new Size(700, 500), form.Size);
            Assert.Equal(RegexOptions.Multiline, Get<Options>(form, "Options").RegexOptions);
        }

        [Fact]
        public void OptionsButton_AppliesTheTickedOptionsOnOkOnly()
        {
            var form = Start();
            Get<TextBox>(form, "TxbRegular").Text = "^b";
            Get<TextBox>(form, "TxbStr").Text = "a\r\nb";
            var shown = RegexOptions.None;

            WithModal(() => Click(form, "TsbOptions"), dialog =>
            {
                // The dialog opens showing the form's current options, so IgnoreCase is read here.
                shown = ((OptionsDialog) dialog).RegexOptions;
                var boxes = Get<CheckedListBox>(dialog, "LstOptions");
                boxes.SetItemChecked(boxes.Items.IndexOf(RegexOptions.Multiline), true);
                Click(dialog, "BtnCancel");
            });
            Assert.Equal(RegexOptions.IgnoreCase, shown);
            // After Cancel the options are still IgnoreCase alone, so "^b" finds no b at the start
            // of the text.
            Assert.Equal("Do not match", MessageOf(form, "TsbTest"));

            WithModal(() => Click(form, "TsbOptions"), dialog =>
            {
                var boxes = Get<CheckedListBox>(dialog, "LstOptions");
                boxes.SetItemChecked(boxes.Items.IndexOf(RegexOptions.IgnoreCase), false);
                boxes.SetItemChecked(boxes.Items.IndexOf(RegexOptions.Multiline), true);
                Click(dialog, "BtnOK");
            });
            // Under Multiline, ^ also matches after "\r\n", so "^b" matches on the second line.
            Assert.Equal("Match", MessageOf(form, "TsbTest"));
            // IgnoreCase is now off, so "A" does not match "a", and the only result is the b, one
            // character long.
            Get<TextBox>(form, "TxbRegular").Text = "^b|A";
            Click(form, "TsbGetMatchs");
            Assert.Equal("b(1)", Get<TreeView>(form, "treeResult").Nodes[0].Text);
        }
    }
}
