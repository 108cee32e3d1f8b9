/*
 * Checks that CheckOfficeVersion reads the number after the last dot of the default value under
 * Word.Application\CurVer in HKEY_CLASSES_ROOT, and returns 9 when the key is absent.
 */
using Microsoft.Win32;
using SolteRia.CutomClasses;
using Xunit;

namespace SolteRia.Tests
{
    public class OfficeVersionTests
    {
        [Fact]
        public void WordCurVerGivesTheNumberAfterTheLastDot_NineWhenMissing()
        {
            // Passing false means no exception is thrown if the key is already gone.
            Registry.ClassesRoot.DeleteSubKeyTree("Word.Application", false);
            Assert.Equal(9, new CheckOfficeVersion().GetOfficeVersion());

            using (RegistryKey curVer = Registry.ClassesRoot.CreateSubKey("Word.Application\\CurVer"))
            {
                curVer.SetValue("", "Word.Application.16");
            }
            try
            {
                Assert.Equal(16, new CheckOfficeVersion().GetOfficeVersion());
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree("Word.Application", false);
            }
        }
    }
}
