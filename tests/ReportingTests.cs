/*
 * Checks ReportType against the database. Save with id 0 creates a type and returns its new id,
 * and Save with that id renames it and returns the same id. LoadByUser marks the type editable and
 * deletable for the user who created it, while user 42 sees it without edit rights.
 */
using System;
using System.Linq;
using RenreBex.ReportingAndAnalytics.BLL;
using Xunit;

namespace RenreBex.Tests
{
    public class ReportingTests
    {
        [Fact]
        public void ASavedReportTypeIsListedEditableOnlyByItsCreator()
        {
            string name = "Sales " + Guid.NewGuid().ToString("N").Substring(0, 8);
            ReportType reportTypes = new ReportType();

            long id = reportTypes.Save(0, name, 41);
            Assert.True(id > 0);

            var mine = reportTypes.LoadByUser(41, null).Single(t => t.ID == id);
            Assert.Equal(name, mine.Name);
            Assert.True(mine.IsEdit && mine.IsDelete);
            Assert.False(reportTypes.LoadByUser(42, null).Single(t => t.ID == id).IsEdit);

            Assert.Equal(id, reportTypes.Save(id, name + " renamed", 41));
            Assert.Equal(name + " renamed", reportTypes.LoadByUser(41, null).Single(t => t.ID == id).Name);
        }
    }
}
