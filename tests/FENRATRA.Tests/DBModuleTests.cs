/*
 * Checks DBModule's general script and query calls against the laboratory database, and its
 * amount-to-words conversion. The constructor's Db.Init call sets up the connection first.
 */
using System;
using System.Data;
using FENRATRA.common;
using Xunit;

namespace FENRATRA.Tests
{
    public class DBModuleTests
    {
        public DBModuleTests()
        {
            Db.Init();
        }

        [Fact]
        public void ExecuteScript_WritesRowThatExecuteQueryReadsBack()
        {
            string text = "dbmodule " + Guid.NewGuid();

            string error = DBModule.ExecuteScript("INSERT INTO `modificationlog` (`MODULE`, `DESCRIPTION`, `MODIFIEDBY`) VALUES ('test', '" + text + "', '7')", out long id);
            DataTable table = DBModule.ExecuteQuery("SELECT `DESCRIPTION`, `MODIFIEDBY` FROM `modificationlog` WHERE `ID` = '" + id + "'");

            Assert.Null(error);
            Assert.Equal(text, table.Rows[0].Field<string>("DESCRIPTION"));
            // Field<int> shows that MODIFIEDBY is read back as a numeric column, even though '7'
            // was inserted as a quoted string.
            Assert.Equal(7, table.Rows[0].Field<int>("MODIFIEDBY"));
        }

        [Fact]
        public void ExecuteScript_ReturnsSqlErrorAsText()
        {
            string error = DBModule.ExecuteScript("INSERT INTO `nosuchtable` (`ID`) VALUES ('1')", out long id);

            Assert.Contains("nosuchtable", error);
            // When the statement fails, the error text is returned and the out id is left at 0.
            Assert.Equal(0, id);
        }

        [Theory]
        [InlineData("1115.17", "unmiiosutacincisprazece lei sisaptesprazece bani")]
        [InlineData("5013345,36", "cincimilioanetreisprazecemiitreisutepatruzecisicinci lei sitreizecisisase bani")]
        public void Value2Text_SpellsAmount(string amount, string expected)
        {
            // The amount may use '.' or ',' as decimal separator. The last three arguments supply
            // the currency word, the sub-unit word and the joining word, all of which appear in
            // the spelled-out result.
            Assert.Equal(expected, Value2Text.ConvertValueToText(amount, "lei", "bani", "si"));
        }
    }
}
