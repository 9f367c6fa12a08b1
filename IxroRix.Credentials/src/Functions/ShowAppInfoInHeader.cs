/*
 * Builds a window-title string of the form "AppName Edition AppVersion" from the edition code in
 * the installed license. The license is fetched and verified in one nested call, and its
 * EditionsCode picks a label from a small lookup list. A missing license, or any exception while
 * reading it, gives the "Demo" label instead. An edition code with no label gives "NA".
 */
using IxroRix.License.ControlV3.Functions;
using IxroRix.License.Verifier;
using System.Collections.Generic;

namespace IxroRix.Credentials.Functions
{
    public class ShowAppInfoInHeader
    {
        public static string ShowInfoInHeader(string AppId , string AppName, string AppVersion)
        {
            try
            {
                // Index 0 is an empty placeholder so that edition codes 1 to 3 can index the list
                // directly; code 0 is never looked up.
                List<string> Editions = new List<string>();

                Editions.Add("");
                Editions.Add("Standard");
                Editions.Add("Professional");
                Editions.Add("Ultimate");

                LicenseObject LicObj = null;

                try
                {
                    // Any exception thrown while loading or verifying the license is caught by the
                    // inner catch and produces the Demo label.
                    LicObj = VerfyLicense.GetLicenseValues(LicenseParameters.getLicense(LicenseData.IxroRixLicenseProjektPath, 10));

                    if (LicObj != null)
                    {
                        int EditionCode = 0;

                        EditionCode = LicObj.EditionsCode;

                        // For example, EditionsCode 2 with AppName "X" and AppVersion "1.0"
                        // returns "X Professional 1.0".
                        if (EditionCode == 1)
                        {
                            return AppName + " " + Editions[EditionCode] + " " + AppVersion;
                        }

                        if (EditionCode == 2)
                        {
                            return AppName + " " + Editions[EditionCode] + " " + AppVersion;
                        }

                        if (EditionCode == 3)
                        {
                            return AppName + " " + Editions[EditionCode] + " " + AppVersion;
                        }

                        // Codes outside 1 to 3, including 0 and negative values, reach this line.
                        return AppName + " NA " + AppVersion;
                    }
                    else
                    {
                        return AppName + " Demo " + AppVersion;
                    }
                }
                catch
                {
                    return AppName + " Demo " + AppVersion;
                }
            }
            catch
            {
                return AppName + " Demo " + AppVersion;
            }
        }
    }
}
