/*
 * Works out a numeric license status for one application from a per-application .glc file and,
 * where needed, a chain of web requests. validateLicense first moves any such file from
 * LicenseData._oldIxroRixLicenseProjektPath into LicenseData.IxroRixLicenseProjektPath and reads
 * it through LicenseData.getLicenseDataFromFile. It then checks a 47-character key with
 * VerfyLicense.verityLicense, or reads any other stored text as the start date of a
 * demozeitraum-day trial. OnlineValidation builds its query URLs from the fields that
 * validateLicense sets, so it is only called after them. Results of 0 or more pass as success in
 * this code; failures return fixed negative codes or a numeric code taken from a server reply.
 */
using System;
using System.Linq;
using System.Threading;
using IxroRix.License.Verifier;
using System.Windows;
using System.IO;
using System.Net;


namespace IxroRix.License.ControlV3.Functions
{
    /// <summary>
    /// Keeps the encryption string and server address from the latest validateLicense call in
    /// instance fields, where OnlineValidation reads them.
    /// </summary>
    public class ServiceLicenseCheck
    {

        #region Variables

        /// <summary>
        /// Helper thread that exists only during the final polling loop in OnlineValidation; that
        /// loop runs while this thread is alive.
        /// </summary>
        private Thread myActivationThread;
        /// <summary>
        /// Key given to Crypting.EncryptString for every query value; set on each validateLicense
        /// call.
        /// </summary>
        private string CryptString = string.Empty;
        private string Webpassword = string.Empty;
        /// <summary>
        /// Base address with "?p=" and the password already appended, so every request in
        /// OnlineValidation adds its own parameters with "&amp;".
        /// </summary>
        private string WebAdress = string.Empty;
        #endregion

        #region Functions


        /// <summary>
        /// Returns the verifier's result or an online/trial result when it is 0 or more, otherwise
        /// a negative code. With checkOnlyOffline true a full key is checked only locally. With
        /// false, a full key also needs its stored OfflineKey to match or an online check to pass.
        /// userCount, editionsCode and the major version parsed from appVersion go into the
        /// LicenseObject that the key is verified with.
        /// </summary>
        public int validateLicense(string appname, string appVersion, int userCount, int editionsCode, string currentVersion, int applicationCode,bool checkOnlyOffline,int demozeitraum, string cryptString, string webPassword, string webAdress)

        {
            CryptString = cryptString;
            Webpassword = webPassword;
            // For example, webAdress "A" and webPassword "B" give "A?p=B".
            WebAdress = webAdress + "?p=" + webPassword;
            try
            {
                // If a file for this application is still in the old folder, it is copied into the
                // current folder, overwriting any file there, and then removed from the old
                // folder. IO errors are swallowed, so validation goes on with whatever the current
                // folder holds.
                if (System.IO.File.Exists(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, applicationCode + ".glc")) == true)
                {
                    try
                    {
                        FileInfo lastFile = new FileInfo(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, applicationCode + ".glc"));

                        System.IO.File.Copy(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, applicationCode + ".glc"), System.IO.Path.Combine(LicenseData.IxroRixLicenseProjektPath, applicationCode + ".glc"), true);

                        FileInfo newFile = new FileInfo(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, applicationCode + ".glc"));

                        newFile.Attributes = lastFile.Attributes;
                        System.IO.File.Delete(lastFile.FullName);
                        System.IO.File.Delete(newFile.FullName);
                    }
                    catch
                    {



                    }
                }

                // A failed creation is ignored here; the check below then ends in -111 if the
                // folder is still missing.
                if (System.IO.Directory.Exists(LicenseData.IxroRixLicenseProjektPath) == false)
                {
                    try
                    {

                        System.IO.Directory.CreateDirectory(LicenseData.IxroRixLicenseProjektPath);
                    }
                    catch
                    {



                    }
                }
                if (System.IO.Directory.Exists(LicenseData.IxroRixLicenseProjektPath) == true)
                {
                    // Offline-only branch: a full key is never checked against the server, but a
                    // trial is still confirmed through OnlineValidation.
                    if (checkOnlyOffline == true)
                    {
                        // Without a file for this application the branch falls through to -120.
                        if (System.IO.File.Exists(System.IO.Path.Combine(LicenseData.IxroRixLicenseProjektPath, applicationCode + ".glc")) == true)
                        {
                            LicenseData theLicenseData;
                            theLicenseData = LicenseData.getLicenseDataFromFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);

                            // In this branch a null key gives -115 and the stored marker "-1"
                            // gives -114.
                            if (theLicenseData.License != null)
                            {
                                if (theLicenseData.License != "-1")
                                {
                                    // Exactly 47 characters marks a full key; any other text is
                                    // handled as a trial start date in the else branch. Count() is
                                    // LINQ over the string's characters, the same as Length.
                                    if (theLicenseData.License.Count() == 47)
                                    {
                                        // Major version: "3.2.1" splits to "3" and gives 3. If the
                                        // first part is not a number, as with "v3.2", the whole
                                        // string is tried, and if that also fails the version
                                        // becomes 1. A null appVersion makes Split throw, and
                                        // Convert.ToInt32(null) then gives 0.
                                        int appMainVersion = 0;
                                        try
                                        {
                                            string[] theVersionSplit = appVersion.Split('.');

                                            appMainVersion = Convert.ToInt32(theVersionSplit[0]);


                                        }
                                        catch
                                        {
                                            try
                                            {
                                                appMainVersion = Convert.ToInt32(appVersion);


                                            }
                                            catch
                                            {

                                                appMainVersion = 1;
                                            }


                                        }

                                        // Describes this install for the verifier: user count,
                                        // edition, major version, application code, the local time
                                        // now, a virtual-machine flag and an instance count.
                                        LicenseObject theLicenseObject = new LicenseObject(userCount, editionsCode, appMainVersion, applicationCode, DateTime.Now, CheckVirtualMaschine.isVirtualMachine(), GetInstancesCount.getInstacesCount());

                                        int result = 0;

                                        result = VerfyLicense.verityLicense(theLicenseData.License, theLicenseObject);



                                        // Both branches return the verifier's value unchanged, so
                                        // a negative verifier code reaches the caller as it is.
                                        if (result >= 0)
                                        {

                                            return result;
                                        }
                                        else
                                        {
                                            return result;
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // Trial: the stored text is read as the start date, so
                                            // a start on day D with demozeitraum 30 is valid while
                                            // local time is before D + 30 days. Text that is not a
                                            // date throws and returns -113.
                                            if (DateTime.Now < Convert.ToDateTime(theLicenseData.License).AddDays(demozeitraum))
                                            {

                                                LicenseeData theLicenseeData = new LicenseeData(theLicenseData.Email, theLicenseData.Firma, theLicenseData.Kundennummer, theLicenseData.Nachname, theLicenseData.Vorname);
                                                int resultonline = 0;

                                                // The trial is confirmed online under the literal
                                                // key "DEMOVERSION", with demozeitraum as the
                                                // period; any non-negative online result, such as
                                                // the days left, becomes 1 in this branch.
                                                resultonline = OnlineValidation(appname, appVersion, applicationCode, demozeitraum, "DEMOVERSION", theLicenseeData, theLicenseData);
                                                if (resultonline >= 0)
                                                {

                                                    return 1;
                                                }
                                                else
                                                {
                                                    return resultonline;
                                                }


                                            }
                                            else
                                            {
                                                // -112: the local trial period is over; no request
                                                // is made.
                                                return -112;

                                            }
                                        }
                                        catch
                                        {
                                            return -113;

                                        }
                                    }
                                }
                                else
                                {

                                    return -114;
                                }
                            }
                            else
                            {


                                return -115;
                            }
                        }
                        return -120;

                    }
                    else
                    {

                        // Branch with network access allowed: it mirrors the offline-only checks
                        // but consults the server for full keys.
                        if (System.IO.File.Exists(System.IO.Path.Combine(LicenseData.IxroRixLicenseProjektPath, applicationCode + ".glc")) == true)
                        {
                            LicenseData theLicenseData;
                            theLicenseData = LicenseData.getLicenseDataFromFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);

                            if (theLicenseData.License != null)
                            {
                                if (theLicenseData.License != "-1")
                                {
                                    if (theLicenseData.License.Count() == 47)
                                    {
                                        int appMainVersion = 0;
                                        try
                                        {
                                            string[] theVersionSplit = appVersion.Split('.');

                                            appMainVersion = Convert.ToInt32(theVersionSplit[0]);


                                        }
                                        catch
                                        {
                                            try
                                            {
                                                appMainVersion = Convert.ToInt32(appVersion);


                                            }
                                            catch
                                            {

                                                appMainVersion = 1;
                                            }


                                        }
                                        LicenseObject theLicenseObject = new LicenseObject(userCount, editionsCode, appMainVersion, applicationCode, DateTime.Now, CheckVirtualMaschine.isVirtualMachine(), GetInstancesCount.getInstacesCount());

                                        int result = 0;

                                        result = VerfyLicense.verityLicense(theLicenseData.License, theLicenseObject);



                                        // A valid key is accepted without network access only when
                                        // CheckOfflineCheckSum of the key and the current
                                        // LicenseObject equals the stored OfflineKey; otherwise
                                        // the server is asked.
                                        if (result >= 0)
                                        {
                                            LicenseeData theLicenseeData = new LicenseeData(theLicenseData.Email, theLicenseData.Firma, theLicenseData.Kundennummer, theLicenseData.Nachname, theLicenseData.Vorname);
                                            bool isMatch = false;
                                            if (VerfyLicense.CheckOfflineCheckSum(theLicenseData.License, theLicenseObject) == theLicenseData.OfflineKey)
                                            {
                                                isMatch = true;
                                            }
                                            if (isMatch == false)
                                            {
                                                int resultonline = 0;
                                                // A 99999-day period (about 273 years) means the
                                                // server's start date practically always passes the
                                                // period test in OnlineValidation, so the server's
                                                // status field decides.
                                                resultonline = OnlineValidation(appname, appVersion, applicationCode, 99999, theLicenseData.License, theLicenseeData, theLicenseData);
                                                if (resultonline >= 0)
                                                {

                                                    // On online success the verifier's result, not the
                                                    // online value, is returned.
                                                    return result;
                                                }
                                                else
                                                {
                                                    return resultonline;

                                                }
                                            }
                                            else
                                            {

                                                return result;
                                            }

                                        }
                                        else
                                        {
                                            return result;

                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            if (DateTime.Now < Convert.ToDateTime(theLicenseData.License).AddDays(demozeitraum))
                                            {

                                                LicenseeData theLicenseeData = new LicenseeData(theLicenseData.Email, theLicenseData.Firma, theLicenseData.Kundennummer, theLicenseData.Nachname, theLicenseData.Vorname);
                                                int resultonline = 0;

                                                // Unlike the offline-only branch, the online result
                                                // (for instance the trial days left) is returned as
                                                // it is.
                                                resultonline = OnlineValidation(appname, appVersion, applicationCode, demozeitraum, "DEMOVERSION", theLicenseeData, theLicenseData);
                                                if (resultonline >= 0)
                                                {

                                                    return resultonline;
                                                }
                                                else
                                                {
                                                    return resultonline;
                                                }

                                            }
                                            else
                                            {
                                                return -112;

                                            }
                                        }
                                        catch
                                        {
                                            // Text that is not a date gives -110 here, against
                                            // -113 in the offline-only branch.
                                            return -110;

                                        }
                                    }
                                }
                                else
                                {

                                    return -114;
                                }
                            }
                            else
                            {


                                // A null key gives -114 here, where the offline-only branch
                                // returns -115.
                                return -114;
                            }
                        }
                        return -120;
                    }
                }
                // -111: the license folder is missing even after the creation attempt.
                return -111;


            }
            catch
            {
                // Any exception that escapes the branches above becomes -110.
                return -110;

            }
        }

        /// <summary>
        /// Runs a chain of GET requests and returns days left, 1, a code from the server or a fixed
        /// negative code. The first reply carries an id, a start date and a status. Status "1"
        /// returns the days left at once. Any other status except "-9" leads to four more requests
        /// that identify the install: application name, customer fields, last name with PC and
        /// user, and e-mail. Each is tied to the id and must answer "1". After that, status is
        /// polled until it turns "1".
        /// </summary>
        private int OnlineValidation(string appname, string appVersion, int applicationCode, int demozeitraum, string licenseKey, LicenseeData theLicesenseeData, LicenseData theLicenseData)
        {
            try
            {
                WebClient wc = new WebClient();
                // A null Proxy makes WebClient connect directly, without the system proxy.
                wc.Proxy = null;
                // Same major-version parsing as in validateLicense: the first dot part, else the
                // whole string, else 1.
                int appMainVersion = 0;
                try
                {
                    string[] theVersionSplit = appVersion.Split('.');

                    appMainVersion = Convert.ToInt32(theVersionSplit[0]);


                }
                catch
                {
                    try
                    {
                        appMainVersion = Convert.ToInt32(appVersion);


                    }
                    catch
                    {

                        appMainVersion = 1;
                    }


                }



                string checkurl = string.Empty;

                // The first request sends the license key, the hardware id, the application code
                // and the major version, each encrypted with CryptString and then base64-encoded.
                checkurl = WebAdress + "&lz=" + Crypting.base64Encode(Crypting.EncryptString(licenseKey, CryptString)) + "&pc=" + Crypting.base64Encode(Crypting.EncryptString(PcParameter.GetHardwareId(), CryptString)) + "&ac=" + Crypting.base64Encode(Crypting.EncryptString(applicationCode.ToString(), CryptString)) + "&av=" + Crypting.base64Encode(Crypting.EncryptString(appMainVersion.ToString(), CryptString));
                // A URL of 255 characters or more is never sent: -103 here and at every later
                // step.
                if (checkurl.Count() < 255)
                {
                    string result = string.Empty;

                    result = wc.DownloadString(checkurl);

                    // A reply shaped like "id||date||status||date" splits into four fields.
                    // results[0] is the id used by the later requests, results[1] the start date,
                    // results[2] the status and results[3] a date that must be today.
                    string[] results = result.Split(new string[] { "||" }, StringSplitOptions.None);


                    // Any other field count returns -107.
                    if (results.Count() == 4)
                    {
                        // The reply's last date must equal today's UTC date, else -106.
                        if (Convert.ToDateTime(results[3]) == DateTime.UtcNow.Date)
                        {
                            DateTime theFirstDate = Convert.ToDateTime(results[1]);
                            DateTime theDemoDate = theFirstDate.AddDays(demozeitraum);
                            // The period must still be running: the start plus demozeitraum days
                            // must be after today in UTC, else -102.
                            if (theDemoDate > DateTime.UtcNow.Date)
                            {
                                if (results[2] == "1")
                                {
                                    int diffDays = 0;
                                    // Days left: start on day D, demozeitraum 30 and today D+25
                                    // give 5. If the start carries a time of 12:00, TotalDays is
                                    // 4.5, and Convert.ToInt32 rounds it to the even 4.
                                    diffDays = Convert.ToInt32(((TimeSpan)(theDemoDate - DateTime.UtcNow.Date)).TotalDays);
                                    return diffDays;

                                }
                                else if (results[2] == "-9")
                                {
                                }
                                else
                                {
                                    string theAppValidationUrl = string.Empty;

                                    // Second step: the application name plus the id from the first
                                    // reply.
                                    theAppValidationUrl = WebAdress + "&np=" + Crypting.base64Encode(Crypting.EncryptString(appname, CryptString)) + "&id=" + Crypting.base64Encode(Crypting.EncryptString(results[0], CryptString));
                                    if (theAppValidationUrl.Count() < 255)
                                    {
                                        string theAppValidation = string.Empty;

                                        theAppValidation = wc.DownloadString(theAppValidationUrl);
                                        // A reply other than "1" is returned as a number when it
                                        // parses, else -105; the later steps handle their replies
                                        // the same way.
                                        if (theAppValidation == "1")
                                        {
                                            string theLicensorCustomerIdUrl = string.Empty;

                                            // Third step: customer number, company and first name
                                            // from the license file, plus the id.
                                            theLicensorCustomerIdUrl = WebAdress + "&kd=" + Crypting.base64Encode(Crypting.EncryptString(theLicesenseeData.Kundennummer, CryptString)) + "&fn=" + Crypting.base64Encode(Crypting.EncryptString(theLicesenseeData.Firma, CryptString)) + "&vn=" + Crypting.base64Encode(Crypting.EncryptString(theLicesenseeData.Vorname, CryptString)) + "&id=" + Crypting.base64Encode(Crypting.EncryptString(results[0], CryptString));
                                            if (theLicensorCustomerIdUrl.Count() < 255)
                                            {
                                                string theLicensorCustomerId = string.Empty;

                                                theLicensorCustomerId = wc.DownloadString(theLicensorCustomerIdUrl);

                                                if (theLicensorCustomerId == "1")
                                                {
                                                    string theLicenseeLastnameUrl = string.Empty;

                                                    // Fourth step: the last name, this PC's name and the
                                                    // current user, plus the id.
                                                    theLicenseeLastnameUrl = WebAdress + "&nn=" + Crypting.base64Encode(Crypting.EncryptString(theLicesenseeData.Nachname, CryptString)) + "&pn=" + Crypting.base64Encode(Crypting.EncryptString(PcParameter.getPcName(), CryptString)) + "&us=" + Crypting.base64Encode(Crypting.EncryptString(PcParameter.getCurrentUser(), CryptString)) + "&id=" + Crypting.base64Encode(Crypting.EncryptString(results[0], CryptString));
                                                    if (theLicenseeLastnameUrl.Count() < 255)
                                                    {
                                                        string theLicenseeLastname = string.Empty;

                                                        theLicenseeLastname = wc.DownloadString(theLicenseeLastnameUrl);

                                                        if (theLicenseeLastname == "1")
                                                        {

                                                            string theLicenseeEmailUrl = string.Empty;

                                                            // Fifth step: the e-mail address, plus the id.
                                                            theLicenseeEmailUrl = WebAdress + "&e=" + Crypting.base64Encode(Crypting.EncryptString(theLicesenseeData.Email, CryptString)) + "&id=" + Crypting.base64Encode(Crypting.EncryptString(results[0], CryptString));
                                                            if (theLicenseeEmailUrl.Count() < 255)
                                                            {
                                                                string theLicenseeEmail = string.Empty;

                                                                theLicenseeEmail = wc.DownloadString(theLicenseeEmailUrl);

                                                                if (theLicenseeEmail == "1")
                                                                {


                                                                    // Once all steps answer "1", status is polled. The
                                                                    // helper thread only sleeps until stoptime, about 69
                                                                    // days away at first. This thread resends the first
                                                                    // request every round while the helper is alive. The
                                                                    // lambda captures stoptime, so moving it into the
                                                                    // past ends the helper and with it the loop.
                                                                    DateTime stoptime = DateTime.Now.AddMinutes(100000);
                                                                    // -104 stays only if the loop ends before any
                                                                    // four-field reply has been applied.
                                                                    int returnCode = -104;
                                                                    myActivationThread = new Thread(() =>
                                                                    {
                                                                        while (stoptime > DateTime.Now)
                                                                        {
                                                                            Thread.Sleep(10);
                                                                        }
                                                                    });
                                                                    myActivationThread.Start();
                                                                    while (myActivationThread.IsAlive)
                                                                    {
                                                                        Thread.Sleep(10);
                                                                       
                                                                       
                                                                        string checkurl2 = string.Empty;

                                                                        // Rebuilt each round from the same values as the
                                                                        // first request.
                                                                        checkurl2 = WebAdress + "&lz=" + Crypting.base64Encode(Crypting.EncryptString(licenseKey, CryptString)) + "&pc=" + Crypting.base64Encode(Crypting.EncryptString(PcParameter.GetHardwareId(), CryptString)) + "&ac=" + Crypting.base64Encode(Crypting.EncryptString(applicationCode.ToString(), CryptString)) + "&av=" + Crypting.base64Encode(Crypting.EncryptString(appMainVersion.ToString(), CryptString));
                                                                        if (checkurl2.Count() < 255)
                                                                        {
                                                                            string result2 = string.Empty;
                                                                            Thread.Sleep(10);
                                                                            // A failed download throws to the outer catch and
                                                                            // gives -108, while the helper thread keeps sleeping
                                                                            // until its own stoptime.
                                                                            result2 = wc.DownloadString(checkurl2);

                                                                            string[] results2 = result2.Split(new string[] { "||" }, StringSplitOptions.None);

                                                                            Thread.Sleep(10);

                                                                            // Replies without four fields are skipped and
                                                                            // polling goes on; their date fields are not checked
                                                                            // here.
                                                                            if (results2.Count() == 4)
                                                                            {
                                                                              
                                                                                if (results2[2] == "1")
                                                                                {
                                                                                    
                                                                                    // Status "1" moves stoptime 1000 hours back, so the
                                                                                    // helper exits and the loop returns 1.
                                                                                    stoptime = DateTime.Now.AddHours(-1000);
                                                                                    returnCode = 1;

                                                                                }
                                                                                else
                                                                                {
                                                                                    // Any other status pushes the end to 1000 seconds
                                                                                    // from now and becomes the result, or -105 if it is
                                                                                    // not a number, unless a later reply changes it.
                                                                                    stoptime = DateTime.Now.AddSeconds(1000);
                                                                                    try
                                                                                    {
                                                                                        returnCode = Convert.ToInt32(results2[2]);
                                                                                    }
                                                                                    catch
                                                                                    {
                                                                                        returnCode = -105;
                                                                                    }
                                                                                }


                                                                            }
                                                                        }
                                                                    }
                                                                    return returnCode;


                                                                }
                                                                else
                                                                {

                                                                    try
                                                                    {
                                                                        return Convert.ToInt32(theLicenseeEmail);
                                                                    }
                                                                    catch
                                                                    {
                                                                        return -105;
                                                                    }
                                                                }
                                                            }

                                                            else
                                                            {
                                                                return -103;
                                                            }

                                                        }

                                                        else
                                                        {

                                                            try
                                                            {
                                                                return Convert.ToInt32(theLicenseeLastname);
                                                            }
                                                            catch
                                                            {
                                                                return -105;
                                                            }
                                                        }
                                                    }

                                                    else
                                                    {
                                                        return -103;
                                                    }

                                                }

                                                else
                                                {

                                                    try
                                                    {
                                                        return Convert.ToInt32(theLicensorCustomerId);
                                                    }
                                                    catch
                                                    {
                                                        return -105;
                                                    }
                                                }
                                            }

                                            else
                                            {
                                                return -103;
                                            }

                                        }

                                        else
                                        {

                                            try
                                            {
                                                return Convert.ToInt32(theAppValidation);
                                            }
                                            catch
                                            {
                                                return -105;
                                            }
                                        }
                                    }

                                    else
                                    {
                                        return -103;
                                    }


                                }
                                // Status "-9", and any status path that returns nothing above,
                                // ends here with -116.
                                return -116;
                            }
                            else
                            {

                                return -102;
                            }
                        }
                        else
                        {
                            return -106;
                        }
                    }
                    else
                    {
                        return -107;
                    }
                }
                // -103: the first URL was 255 characters or more.
                return -103;

            }

            catch
            {
                // Any exception, such as a failed DownloadString or a date in the reply that
                // cannot be parsed, becomes -108.
                return -108;
            }

        }




        #endregion
    }
}
