/*
 * Tests licence key parsing and checking in VerfyLicense, the two string encryption helpers, the
 * licence data file and the service licence check. Each test gets its own temporary folder as
 * LicenseData's project paths. Results are negative integer codes, compared exactly. The assembly
 * attribute below turns off parallel test runs for the whole assembly; both this class and
 * DoMyJobTests set static paths.
 */
using System;
using System.IO;
using IxroRix.License.ControlV3.Functions;
using IxroRix.License.Verifier;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxroRix.Tests
{
    public class LicenseTests : IDisposable
    {
        /// <summary>
        /// The edition code used for the wanted licence, the data file name and the service check
        /// alike.
        /// </summary>
        private const int Code = 77;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ixrorix-lic-" + Guid.NewGuid());

        public LicenseTests()
        {
            Directory.CreateDirectory(folder);
            LicenseData.IxroRixLicenseProjektPath = folder;
            LicenseData._oldIxroRixLicenseProjektPath = Path.Combine(folder, "old");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static LicenseObject Wanted()
        {
            return new LicenseObject(1, 1, 1, Code, DateTime.Now, false, 0);
        }

        /// <summary>
        /// Each malformed key shape maps to its own code, and a null key gives -99.
        /// </summary>
        [Theory]
        [InlineData("1100100-0300000-0000000-0000000-0000000", -89)]
        [InlineData("110-0300000-0000000-0000000-0000000-0000000", -88)]
        [InlineData("1100100-03-0000000-0000000-0000000-0000000", -86)]
        [InlineData("1100100-0400000-0000000-0000000-0000000-0000000", -85)]
        [InlineData(null, -99)]
        public void VerityLicenseRefusesMalformedKeys(string key, int expected)
        {
            Assert.Equal(expected, VerfyLicense.verityLicense(key, Wanted()));
        }

        /// <summary>
        /// GetLicenseValues does not throw on bad keys; it returns values whose EditionsCode holds
        /// a negative code.
        /// </summary>
        [Theory]
        [InlineData("1100100-0300000", -2)]
        [InlineData("110-0300000-0000000-0000000-0000000-0000000", -3)]
        [InlineData("0000000-0000000-0000000-0000000-0000000-0000000", -4)]
        [InlineData(null, -1)]
        public void GetLicenseValuesMarksMalformedKeys(string key, int expected)
        {
            LicenseObject values = VerfyLicense.GetLicenseValues(key);
            Assert.Equal(expected, values.EditionsCode);
            // Malformed keys also get a validity date in the past, so nothing built from them
            // counts as valid.
            Assert.True(values.ValidTillDate < DateTime.Now);
        }

        [Fact]
        public void EncryptionRoundTripsThroughCryptographieAndCrypting()
        {
            Cryptographie crypto = new Cryptographie();
            string sealedText = crypto.EncryptString("Lizenz ä 123", "secret");
            Assert.NotEqual("Lizenz ä 123", sealedText);
            Assert.Equal("Lizenz ä 123", crypto.DecryptString(sealedText, "secret"));
            // Crypting gives the same ciphertext as Cryptographie for the same text and password,
            // so the output is repeatable and the two helpers match; the base64 helpers round-trip
            // non-ASCII text.
            Assert.Equal(sealedText, Crypting.EncryptString("Lizenz ä 123", "secret"));
            Assert.Equal("Lizenz ä 123", Cryptographie.Base64Decode(Crypting.base64Encode("Lizenz ä 123")));
        }

        private static LicenseData Sample(string license)
        {
            return new LicenseData("a@b.example", "Firma", "K-1", "Muster", "Max", license, Code, "offline", true, "proxy.local", 8080);
        }

        [Fact]
        public void LicenseDataIsReadBackAndRefusedOnceTheFileTimeChanges()
        {
            // With no file yet, the read returns null instead of throwing.
            Assert.Null(LicenseData.getLicenseDataFromFile(folder, Code));
            Assert.True(LicenseData.setLicenseDataToFile(Sample("KEY"), folder, Code));

            LicenseData read = LicenseData.getLicenseDataFromFile(folder, Code);
            Assert.Equal(new object[] { "a@b.example", "Firma", "K-1", "Muster", "Max", "KEY", "offline", true, "proxy.local", 8080 },
                new object[] { read.Email, read.Firma, read.Kundennummer, read.Nachname, read.Vorname, read.License, read.OfflineKey, read.BenutzeProxy, read.ProxyAdresse, read.ProxyPort });
            // getLicense reads only the licence text from the same file.
            Assert.Equal("KEY", LicenseParameters.getLicense(folder, Code));

            // Changing the file's write time makes the next read return License "-1", so a file
            // touched after writing is refused.
            File.SetLastWriteTime(Path.Combine(folder, Code + ".glc"), DateTime.Now);
            Assert.Equal("-1", LicenseData.getLicenseDataFromFile(folder, Code).License);
        }

        [Fact]
        public void GetLicenseIsEmptyWithoutFile()
        {
            Assert.Equal(string.Empty, LicenseParameters.getLicense(folder, Code));
        }

        private static int ServiceCheck()
        {
            // The URL points at a loopback port, so no licence server is reached during the test.
            return new ServiceLicenseCheck().validateLicense("Test", "1.0.0.0", 1, 1, "1.0.0.0", Code, false, 30, "<LICENSE_KEY>", "<LICENSE_APP_ID>", "http://127.0.0.1:9/lic.php");
        }

        [Fact]
        public void ServiceLicenseCheckRefusesWithoutFileAndWithExpiredDemo()
        {
            // With no licence file the check returns -120.
            Assert.Equal(-120, ServiceCheck());

            // The stored licence text is a date 31 days back, one more than the 30 passed to
            // validateLicense, and the check then returns -112.
            LicenseData.setLicenseDataToFile(Sample(DateTime.Now.AddDays(-31).ToString()), folder, Code);
            Assert.Equal(-112, ServiceCheck());
        }
    }
}
