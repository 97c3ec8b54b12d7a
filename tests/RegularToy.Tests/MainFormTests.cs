/*
 * UI tests for the main form: its title and toolbar, the Test and Get Matchs buttons with valid
 * and invalid expressions, the result tree's context menu and the Help window. Message-box text is
 * read through MessageOf. Invalid-expression messages are compared with what the Regex constructor
 * itself reports.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace RegularToy.Tests
{
    public class MainFormTests : Ui
    {
        /// <summary>
        /// Returns the Regex constructor's message for an invalid pattern, or null when it parses.
        /// The tests then expect exactly the parser's own wording rather than a fixed string.
        /// </summary>
        private static string ParserMessage(string expression)
        {
            try
            {
                new Regex(expression);
                return null;
            }
            catch (ArgumentException e)
            {
                // Regex reports a bad pattern with an ArgumentException.
                return e.Message;
            }
        }

        [Fact]
        public void Start_OpensTheTitledWindowWithItsToolbar()
        {
            var form = Start();

            Assert.True(form.Visible);
            Assert.Equal("Regular Toy (2.0)", form.Text);
            Assert.Equal(new[] {"Test", "Get Matchs", "Options", "Favorites", "Help"},
                         Get<ToolStrip>(form, "toolStrip1").Items.OfType<ToolStripButton>().Select(b => b.Text));
        }

        [Fact]
        public void Test_SaysWhetherTheExpressionOrItsSelectedPartMatches()
        {
            var form = Start();
            var regular = Get<TextBox>(form, "TxbRegular");
            regular.Text = "x|b";
            Get<TextBox>(form, "TxbStr").Text = "abc";

            Assert.Equal("Match", MessageOf(form, "TsbTest"));
            // With the first character selected, only "x" is tested, and it is not in "abc". The
            // whole "x|b" matched through the b.
            regular.Select(0, 1);
            Assert.Equal("Do not match", MessageOf(form, "TsbTest"));
        }

        [Fact]
        public void Test_ReportsAnInvalidExpression()
        {
            var form = Start();
            // "a(b" has an unclosed group, so the constructor throws.
            Get<TextBox>(form, "TxbRegular").Text = "a(b";

            Assert.Equal(ParserMessage("a(b"), MessageOf(form, "TsbTest"));
        }

        [Fact]
        public void GetMatchs_ListsEachMatchWithItsGroupsAndCaptures()
        {
            var form = Start();
            // "(\d)+" finds "123" and "45". Group 1 repeats, so it captures each digit and ends
            // holding the last one.
            Get<TextBox>(form, "TxbRegular").Text = @"(\d)+";
            Get<TextBox>(form, "TxbStr").Text = "a123 b45";

            Click(form, "TsbGetMatchs");

            var tree = Get<TreeView>(form, "treeResult");
            // The number in brackets is the text's length: "123" is 3 long, "45" is 2, and group
            // 1's final value "3" is 1. Only group 1 sits under the match, so the whole-match
            // group is not repeated as a child.
            Assert.Equal(new[] {"123(3)", "45(2)"}, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            var group = tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
            Assert.Equal("3(1)", group.Text);
            Assert.Equal(new[] {"1", "2", "3"}, group.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Image indexes 0, 1 and 2 mark the match, group and capture levels.
            Assert.Equal(new[] {0, 1, 2}, new[] {tree.Nodes[0], group, group.Nodes[0]}.Select(n => n.ImageIndex));
        }

        [Fact]
        public void GetMatchs_ReportsAnInvalidExpressionAndEmptiesTheTree()
        {
            var form = Start();
            var regular = Get<TextBox>(form, "TxbRegular");
            regular.Text = "a";
            Get<TextBox>(form, "TxbStr").Text = "a";
            Click(form, "TsbGetMatchs");
            // Breaking the expression after a successful run checks that the error also clears the
            // earlier results.
            regular.Text = "a(b";

            Assert.Equal(ParserMessage("a(b"), MessageOf(form, "TsbGetMatchs"));
            Assert.Empty(Get<TreeView>(form, "treeResult").Nodes);
        }

        [Fact]
        public void TreeMenu_ExpandsAndCollapsesOnlyWhenThereAreResults()
        {
            var form = Start();
            var tree = Get<TreeView>(form, "treeResult");
            var menu = Get<ContextMenuStrip>(form, "contextMenu1");
            var expand = Get<ToolStripMenuItem>(form, "MenuExpandAll");

            // Before any run the tree is empty, so both menu items must be disabled when the menu
            // opens.
            menu.Show(tree, 0, 0);
            Assert.False(expand.Enabled);
            Assert.False(Get<ToolStripMenuItem>(form, "MenuCollapseAll").Enabled);
            menu.Close();

            Get<TextBox>(form, "TxbRegular").Text = "(a)";
            Get<TextBox>(form, "TxbStr").Text = "a";
            Click(form, "TsbGetMatchs");
            menu.Show(tree, 0, 0);
            Assert.True(expand.Enabled);
            expand.PerformClick();
            // ExpandAll must reach below the top level: the group node under the match is expanded
            // too.
            Assert.True(tree.Nodes[0].Nodes[0].IsExpanded);
            Get<ToolStripMenuItem>(form, "MenuCollapseAll").PerformClick();
            Assert.False(tree.Nodes[0].IsExpanded);
        }

        [Fact]
        public void Help_OpensTheManual()
        {
            var form = Start();

            Click(form, "TsbHelp");

            var manual = Application.OpenForms.OfType<ManualDialog>().Single();
            // The manual window must be owned by the main form.
            Assert.Same(form, manual.Owner);
            // Looking for one option name checks that the resource text was loaded, without
            // pinning the whole manual.
            Assert.Contains("IgnoreCase", Get<TextBox>(manual, "TxbManual").Text);
        }
    }
}
