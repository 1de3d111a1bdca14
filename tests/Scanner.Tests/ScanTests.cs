/*
 * Scans a file job and an object job in one request and checks each job row's status and its SQL
 * counts by kind. The file holds a comment line and four statements, expected to come out as one
 * complex, one simple, one problematic and one invalid. The object job is expected to complete
 * with one complex statement.
 */
using System;
using System.Data;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Scanner;
using Xunit;

namespace Scanner.Tests
{
    [Collection("Scanner")]
    public class ScanTests
    {
        private readonly ScannerApp App = ScannerApp.Instance;

        private const string Source =
            "-- orders\n" +
            "SELECT o.id, c.name FROM orders o JOIN customers c ON c.id = o.customer_id WHERE o.id = 1;\n" +
            "SELECT name FROM customers WHERE id = 2;\n" +
            "DELETE FROM orders;\n" +
            "UPDATE orders SET WHERE id = 3;\n";

        [Fact]
        public void ScanningJobsClassifiesTheirSQLAndCountsIt()
        {
            string vFile = App.WriteSource("orders.sql", Source);
            Group vGroup = App.GroupWithJobs("Scan group",
                ScannerApp.FileJob(vFile, TCommonScanJobSubType.SQLplus),
                ScannerApp.ObjectJob("SCOTT", "HIGH_EARNERS", TCommonScanJobSubType.FUNCTION));
            // Both jobs go in one scan request, and the call waits until each one has finished.
            App.Scan(vGroup, "orders.sql", "HIGH_EARNERS");

            DataRow vFileRow = App.JobRow("orders.sql");
            // Convert.ToInt32 reads the cell whatever integer type it holds.
            Assert.Equal((int)TScanJobStatus.Completed, Convert.ToInt32(vFileRow["colStatus"]));
            Assert.Equal(1, Convert.ToInt32(vFileRow["colComplex_sql"]));
            Assert.Equal(1, Convert.ToInt32(vFileRow["colSimple_sql"]));
            Assert.Equal(1, Convert.ToInt32(vFileRow["colProblem_sql"]));
            Assert.Equal(1, Convert.ToInt32(vFileRow["colInvalid_sql"]));

            DataRow vObjectRow = App.JobRow("HIGH_EARNERS");
            Assert.Equal((int)TScanJobStatus.Completed, Convert.ToInt32(vObjectRow["colStatus"]));
            Assert.Equal(1, Convert.ToInt32(vObjectRow["colComplex_sql"]));
        }
    }
}
