using System;
using System.IO;
using System.Linq;
using LocalDatabaseSample.Model;
using Xunit;

namespace PlannerTests
{
    public class StartTests : PhoneTest
    {
        [Fact]
        public void FirstStartCreatesTheDatabaseAndWelcomesUntilTheFlagIsSaved()
        {
            Assert.True(File.Exists("isostore:/ToDo.sdf"));
            Assert.Contains("MESSAGE Power Planner: Welcome to Power Planner!", Screen);
            SettingsData settings = ViewModel.SettingsItems.Single();
            Assert.True(settings.ReminderDayBefore && settings.ReminderDayOf && settings.FirstClass && settings.FirstHomework && settings.FirstViewClass);

            AddClass("Math");
            Restart();

            Assert.DoesNotContain("Welcome", Screen);
            Assert.Contains("0. math", Screen);
        }
    }
}
