/*
 * Writes a language file into the application path and clears Statics.Language so that it is
 * loaded again. GetString is then checked by section and key: a found entry comes back whole, with
 * the '|' and the later '=' kept, and a missing key or section returns the given default.
 */
using System.IO;
using System.Text;

using PWUtil5;
using Xunit;

namespace PWUtil.WPF.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void StaticsLanguageReadsTheLanguageFileAndFallsBackToTheDefault()
        {
            string file = Path.Combine(GlobalConsts.GetApplicationPath(), "PWWPFLNG.ENG");
            File.WriteAllText(file,
                "[wndLogDetails]\r\nbtOK=Close\r\n" +
                "[wndGetSearchText]\r\nbtOK=Übernehmen|Apply=now\r\n", Encoding.UTF8);
            try
            {
                Statics.Language = null;

                Assert.Equal("Übernehmen|Apply=now", Statics.Language.GetString("wndGetSearchText", "btOK", "OK"));
                Assert.Equal("Close", Statics.Language.GetString("wndLogDetails", "btOK", "OK"));
                Assert.Equal("Cancel", Statics.Language.GetString("wndGetSearchText", "btCancel", "Cancel"));
                Assert.Equal("OK", Statics.Language.GetString("ctrlSearch", "btOK", "OK"));
            }
            finally
            {
                File.Delete(file);
                // Clearing the language again keeps this file's strings from leaking into other
                // tests once the file is deleted.
                Statics.Language = null;
            }
        }
    }
}
