using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class AllTabTests
{
    private static readonly string[] Labels = { "labelnum", "labelrank", "labelarea", "labelx", "labely", "labelz", "labelguard", "labelmemo" };

    public static string[] Click(RunningForm run, string grid, string num)
    {
        return run.Do(() =>
        {
            DataGridView view = run.Find<DataGridView>(grid);
            // First throws if no row carries that number; a null cell compares as null, so an
            // empty row never matches.
            view.CurrentCell = view.Rows.Cast<DataGridViewRow>().First(r => num.Equals(r.Cells[0].Value == null ? null : r.Cells[0].Value.ToString())).Cells[0];
            return Labels.Select(l => run.Find<Label>(l).Text).ToArray();
        });
    }

    [Fact]
    public void ClickedMapShowsItsDetailsAndQuestionMarksForUnknownValues()
    {
        using (RunningForm run = new RunningForm(RunningForm.Wiki.Port))
        {
            Assert.Equal(new[] { "25", "F-2", "北の草原", "-210", "(12)", "305", "ゴブリン", "岩の陰 夜のみ" }, Click(run, "dataGridViewAll", "25"));
            // Map 104 lacks some values on the page: those labels show "?", the fifth shows "(?)"
            // and the memo stays empty.
            Assert.Equal(new[] { "104", "E-3", "?", "5", "(?)", "7", "?", "" }, Click(run, "dataGridViewAll", "104"));
        }
    }

    // Sorts as a header click does: the direction opposite to the glyph now shown.
    private static string[] SortBy(RunningForm run, int column)
    {
        run.Do(() =>
        {
            DataGridView view = run.Find<DataGridView>("dataGridViewAll");
            view.Sort(view.Columns[column], view.Columns[column].HeaderCell.SortGlyphDirection == SortOrder.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            // Exactly one column may show a glyph after a sort: the one just sorted.
            Assert.Equal(new[] { column }, view.Columns.Cast<DataGridViewColumn>().Where(c => c.HeaderCell.SortGlyphDirection != SortOrder.None).Select(c => c.Index));
        });
        return run.Rows("dataGridViewAll").Select(r => r[column]).ToArray();
    }

    [Fact]
    public void NumberHeaderSortsByValueAndASecondClickReverses()
    {
        using (RunningForm run = new RunningForm(RunningForm.Wiki.Port))
        {
            // Numbers sort by value, so "101" follows "25" rather than "3".
            string[] up = { "3", "12", "25", "101", "104", "110", "205", "210", "301", "330", "412", "450", "507", "520" };
            // The first call gives descending order, so the loaded list must already show an
            // ascending glyph on this column; the second call flips it back.
            Assert.Equal(up.Reverse(), SortBy(run, 0));
            Assert.Equal(up, SortBy(run, 0));
        }
    }

    [Fact]
    public void RankHeaderSortsHigherLetterFirstThenSkillWithUnknownSkillFirst()
    {
        using (RunningForm run = new RunningForm(RunningForm.Wiki.Port))
        {
            // Column 1 starts without a glyph, so the first call ascends: letters from F down to
            // A, then skill upward, with "E-?" before "E-3".
            string[] up = { "F-1", "F-1", "F-2", "E-?", "E-3", "E-3", "D-4", "D-4", "C-5", "C-5", "B-6", "B-6", "A-7", "A-8" };
            Assert.Equal(up, SortBy(run, 1));
            Assert.Equal(up.Reverse(), SortBy(run, 1));
        }
    }

    [Fact]
    public void AreaHeaderSortsByTextAndASecondClickReverses()
    {
        using (RunningForm run = new RunningForm(RunningForm.Wiki.Port))
        {
            // Mono's own column sort puts the empty area last.
            string[] up = { "オアシス", "はじまりの町近く", "北の草原", "古い橋の下", "天空の塔", "氷の洞窟", "港町の東", "溶岩の川", "火山の火口", "砂漠の入口", "西の森", "雪山のふもと", "魔王の城", "" };
            Assert.Equal(up, SortBy(run, 2));
            Assert.Equal(up.Reverse(), SortBy(run, 2));
        }
    }
}
