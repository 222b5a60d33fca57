using System.IO;
using System.Linq;
using Xunit;

public class LoadTests
{
    [Fact]
    public void StartListsEveryMapOfThePageByNumberAndKeepsThePage()
    {
        using (RunningForm run = new RunningForm(RunningForm.Wiki.Port))
        {
            string[][] rows = run.Rows("dataGridViewAll");
            Assert.Equal(new[] { "3", "12", "25", "101", "104", "110", "205", "210", "301", "330", "412", "450", "507", "520" }, rows.Select(r => r[0]));
            Assert.Equal(new[] { "3", "F-1", "はじまりの町近く" }, rows[0]);
            // An unknown skill shows as "?" after the letter.
            Assert.Equal(new[] { "110", "E-?", "古い橋の下" }, rows[5]);
            Assert.Equal(new[] { "520", "A-8", "魔王の城" }, rows[13]);
            Assert.Empty(run.Messages);
            // A good load keeps the page as TreasureMap_Wiki.htm and leaves no _New copy behind.
            Assert.True(File.Exists(run.File("TreasureMap_Wiki.htm")));
            Assert.False(File.Exists(run.File("TreasureMap_Wiki_New.htm")));
        }
    }
}
