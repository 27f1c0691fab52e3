/*
 * Checks the add-in's state right after start-up, and checks that settings and questions written
 * through ClsDB can be read back; both tests begin from TestEnv.Reset.
 */
using System.IO;
using CalriTix.MyClass;
using Xunit;

namespace CalriTix.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartupReadsSettingsAndRibbonShowsThisVersionsButtons()
        {
            // Reset hands back the shared host whose Startup has already run, so these values come
            // from the freshly installed settings.
            var host = TestEnv.Reset();
            ThisAddIn a = host.AddIn;
            Assert.Equal("/srv/CalriTix/Network", a.NetworkPath);
            Assert.Equal("user01", a.UserID);
            Assert.Equal("MATH", a.CurrentKyokaID);
            Assert.True(a.SetteiRead_F);
            Assert.Equal("user01", Assert.Single(a.UsersDic.Keys));
            Assert.NotEqual(default(System.DateTime), a.MyDbupTime);
            Assert.Equal("プリント作成", host.Button("button_MakePrint").Label);
            Assert.False(host.Button("button_KanriMenu").Visible);
            Assert.NotNull(host.Group("group1").DialogLauncher);
        }

        [Fact]
        public void SettingsAndRepositoryRoundTripThroughTheReplacement()
        {
            TestEnv.Reset();
            ClsDB.SetSettings("QuestionGridSave", "ON");
            ClsDB.SetSettings("NewKey", "値");
            Assert.Equal("ON", ClsDB.GetSettings("QuestionGridSave"));
            Assert.Equal("値", ClsDB.GetSettings("NewKey"));

            // The first MATH id is 100001. After a question is saved under it, the next call gives
            // 100002.
            string id = ClsDB.GetMondaiID2("MATH", 1, 2);
            Assert.Equal("100001", id);
            string[] fields = new string[18];
            fields[11] = "q1.docx";
            fields[12] = "たしざん_j";
            fields[13] = "小1>たしざん>たしざん(1)";
            Assert.Equal(0, ClsDB.ExcelQuestionSave("MATH", id, fields));
            Assert.Equal("100002", ClsDB.GetMondaiID2("MATH", 1, 2));
            // DbMarge is expected to return an empty string here. The category code is then read
            // straight from the SQLite file.
            Assert.Equal("", ClsDB.DbMarge());
            Assert.Equal("たしざん_上", ClsDB.GetQuestionTitle("MATH", id));
            Assert.Equal("01-01-01", TestEnv.Sql(TestEnv.Es + "/MATH/Repository.sdf", "SELECT category_code FROM questions"));
        }
    }
}
