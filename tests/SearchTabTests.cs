/*
 * Tests the search grid, whose rows take a map number and show that map's rank and area from the
 * loaded list. Type edits on the form's thread and returns the whole grid after the edit ends. The
 * save and load buttons write and read save.txt in the form's working directory.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

public class SearchTabTests
{
    // Types into the number cell of the given row and ends the edit, as Enter does.
    private static string[][] Type(RunningForm run, int row, string text)
    {
        run.Do(() =>
        {
            DataGridView view = run.Find<DataGridView>("dataGridViewSearch");
            view.CurrentCell = view.Rows[row].Cells[0];
            view.BeginEdit(true);
            view.EditingControl.Text = text;
            view.EndEdit();
        });
        return run.Rows("dataGridViewSearch");
    }

    [Fact]
    public void TypedNumberFillsInRankAndAreaAndOtherEntriesKeepOrClearThem()
    {
        using (RunningForm run = new RunningForm(RunningForm.Wiki.Port))
        {
            Assert.Equal(new[] { new[] { "210", "D-4", "砂漠の入口" } }, Type(run, 0, "210"));
            Assert.Equal(new[] { "210", "D-4", "砂漠の入口", "402", "(0)", "-512", "サソリ", "" }, AllTabTests.Click(run, "dataGridViewSearch", "210"));
            // An unknown number leaves the rank and area from the previous entry in place, while
            // text that is not a number clears them.
            Assert.Equal(new[] { new[] { "999", "D-4", "砂漠の入口" } }, Type(run, 0, "999"));
            Assert.Equal(new[] { new[] { "abc", "", "" } }, Type(run, 0, "abc"));
        }
    }

    [Fact]
    public void SaveThenLoadBringsTheListBackAndLoadWithoutAFileKeepsIt()
    {
        using (RunningForm run = new RunningForm(RunningForm.Wiki.Port))
        {
            Type(run, 0, "210");
            string[][] saved = Type(run, 1, "999");
            // The new second row has nothing to keep, so its unknown number shows empty cells.
            Assert.Equal(new[] { new[] { "210", "D-4", "砂漠の入口" }, new[] { "999", "", "" } }, saved);
            run.Do(() => run.Find<Button>("buttonsave").PerformClick());
            // The file holds three lines: the two numbers and an empty one.
            Assert.Equal(new[] { "210", "999", "" }, File.ReadAllLines(run.File("save.txt")));

            Type(run, 0, "330");
            // Load replaces the edited first row with the saved list.
            run.Do(() => run.Find<Button>("buttonload").PerformClick());
            Assert.Equal(saved, run.Rows("dataGridViewSearch"));

            File.Delete(run.File("save.txt"));
            string[][] changed = Type(run, 0, "330");
            // With save.txt deleted, load leaves the grid exactly as it was.
            run.Do(() => run.Find<Button>("buttonload").PerformClick());
            Assert.Equal(changed, run.Rows("dataGridViewSearch"));
        }
    }
}
