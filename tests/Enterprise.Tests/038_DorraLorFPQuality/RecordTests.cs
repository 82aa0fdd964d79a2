/*
 * A single theory runs every record kind through create, list, edit and delete. The menu item
 * names are built from the kind, and the table name is given with it. Each step is checked in the
 * list grid and also by querying the table directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DorraLor.DLKData;
using Xunit;

namespace Enterprise.Tests.FPQuality
{
    /// <summary>
    /// Each kind of record of the quality manual through MainForm: create from the menu, see it in
    /// the list, edit it from the list, delete it from the list.
    /// </summary>
    public class RecordTests : QualityTestBase
    {
        [Theory]
        [InlineData("Feature", "qa_feature")]
        [InlineData("Acceptance", "qa_acceptance")]
        [InlineData("Sampling", "qa_sampling")]
        [InlineData("Utensil", "qa_utensil")]
        [InlineData("Document", "qa_document")]
        [InlineData("Account", "qa_account")]
        [InlineData("Nonconformity", "qa_nonconformity")]
        [InlineData("Solution", "qa_solution")]
        [InlineData("Phase", "qa_phase")]
        [InlineData("Plan", "qa_plan")]
        public void CreateListEditDelete(string kind, string table)
        {
            // tiCreate and the kind make the menu item name, for example tiCreatePlan.
            ClickMenu("tiCreate" + kind);
            Control edit = Current;
            Find<TextBox>(edit, "tbName").Text = "First";
            Click(edit, "bAccept");
            Assert.Equal(1L, Convert.ToInt64(Scalar(QualityDb, "SELECT COUNT(*) FROM " + table + " WHERE name='First'")));

            // The nonconformity list is opened through the item named tiViewNonconfomity, so for
            // that kind the name is not built from the kind.
            ClickMenu(kind == "Nonconformity" ? "tiViewNonconfomity" : "tiView" + kind);
            Control list = Current;
            Assert.Equal(new[] { "First" }, GridTexts(list));

            // Renamed in the editor opened from the list: the list follows through EventsProxy.
            SelectRow(list, "First");
            ClickTool(list, "bindingNavigatorEditItem");
            edit = Current;
            Find<TextBox>(edit, "tbDescription").Text = "changed";
            // When an editor makes tbName read-only, the name stays First. The later lookups use
            // whatever tbName holds.
            if (!Find<TextBox>(edit, "tbName").ReadOnly)
                Find<TextBox>(edit, "tbName").Text = "Second";
            string name = Find<TextBox>(edit, "tbName").Text;
            Click(edit, "bAccept");
            Assert.Same(list, Current);
            Assert.Equal(new[] { name }, GridTexts(list));
            // The name is passed as the @n parameter rather than joined into the SQL.
            Assert.Equal("changed", Scalar(QualityDb, "SELECT description FROM " + table + " WHERE name=@n", "@n", name));

            SelectRow(list, name);
            using (MessageBoxAnswer answer = new MessageBoxAnswer(DialogResult.Yes))
            {
                ClickTool(list, "bindingNavigatorDeleteItem");
                Assert.True(answer.Shown);
            }
            Assert.Empty(GridTexts(list));
            // The whole table is counted, so no row at all may remain.
            Assert.Equal(0L, Convert.ToInt64(Scalar(QualityDb, "SELECT COUNT(*) FROM " + table)));
        }
    }
}
