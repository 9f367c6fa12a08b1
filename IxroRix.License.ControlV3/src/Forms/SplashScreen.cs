/*
 * Runs the license check behind a borderless splash form. Once the form is shown, CheckLicense
 * calls validateLicense, which reads or creates the stored license file and then does one of three
 * things: verifies the key locally, asks the user for data through CustomerData, or hands off to
 * OnlineValidation for a web round trip. Each path returns an int where zero or more means success
 * and a negative value is a failure code. CheckLicense turns that int into _LicenseValid, a status
 * label and, on failure, a FehlerFenster dialog that can restart the whole check with
 * ActivateOtherLicense set. OnlineValidation builds request URLs from the WebAdress base set in
 * the constructor and can block in a polling loop whose length is tied to myActivationThread,
 * which the closing handlers abort.
 */
using IxroRix.License.ControlV3.Functions;
using IxroRix.License.Verifier;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading;

namespace IxroRix.License.ControlV3.Forms
{
    public partial class SplashScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Win32 message that asks which part of a window lies under the cursor; WndProc answers it
        /// for this form.
        /// </summary>
        private const int WM_NCHITTEST = 0x0084;

        private const int HT_CLIENT = 0x0001;
        /// <summary>
        /// Hit-test result for a caption area. Returning it for the form body lets the borderless
        /// window be dragged from any point, because Windows treats the press as a press on a title
        /// bar.
        /// </summary>
        private const int HT_CAPTION = 0x0002;


        /// <summary>
        /// Shown as window title and as the application label. OnlineValidation also sends it,
        /// encrypted, as the np value in its name step.
        /// </summary>
        private string Appname = string.Empty;
        /// <summary>
        /// Version text for the label. Its leading number becomes the major version checked by the
        /// verifier and sent as the av value.
        /// </summary>
        private string AppVersion = string.Empty;
        private System.Drawing.Image SplashImage;
        private System.Drawing.Icon SplashIcon;
        /// <summary>
        /// UserCount, EditionsCode and ApplicationCode feed every LicenseObject that a key is
        /// verified against. ApplicationCode also names the license file as the code followed by
        /// .glc and is sent as the ac value.
        /// </summary>
        private int UserCount = 1;
        private int EditionsCode;
        private string CurrentVersion = "1";
        private int ApplicationCode = 1;
        /// <summary>
        /// Set to true only just before the successful Close in CheckLicense, and set to false on
        /// cancel. It is public, so the result can still be read from the instance after the form
        /// has closed.
        /// </summary>
        public bool _LicenseValid = false;
        /// <summary>
        /// Selects between the two halves of validateLicense. Even when true, demo licenses still
        /// go through OnlineValidation.
        /// </summary>
        private bool CheckOnlyOffline;
        /// <summary>
        /// Key passed to Crypting.EncryptString for every query value that OnlineValidation appends
        /// to a request URL.
        /// </summary>
        private string CryptString = string.Empty;
        /// <summary>
        /// Number of days added to a demo start date, both in the local demo test and in the server
        /// date test inside OnlineValidation.
        /// </summary>
        private int Demozeitraum = 1;
        private string Webpassword = string.Empty;
        /// <summary>
        /// After the constructor runs, this holds the request base including its ?p= part, so
        /// OnlineValidation only has to append further name=value pairs joined with an ampersand.
        /// </summary>
        private string WebAdress = string.Empty;
        /// <summary>
        /// When true, validateLicense deletes the stored license file before anything else. That
        /// sends the check down the first-licensing path, where the CustomerData dialog asks for
        /// new data.
        /// </summary>
        private bool ActivateOtherLicense = false;
        /// <summary>
        /// Points to a file in a subfolder of the machine-wide common application data folder, so
        /// the path is the same for every user on the machine.
        /// </summary>
        public string LicenseeDataFilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IxroRix", "licenseeData.cfg");
        /// <summary>
        /// Created only in OnlineValidation's activation wait. Its lifetime bounds the polling loop
        /// there, so aborting it from a close handler ends that loop. Every Abort call on it sits
        /// in a try block whose empty catch absorbs any exception, including the case where no
        /// thread was ever started.
        /// </summary>
        private Thread myActivationThread;





        /// <summary>
        /// Only stores the arguments and prepares the request base; no file or network work runs
        /// until the Shown event, so the form can be built and displayed first.
        /// </summary>
        public SplashScreen(string appname, string appVersion, System.Drawing.Image splashImage, System.Drawing.Icon splashIcon, int userCount, int editionsCode, string currentVersion, int applicationCode, bool checkOnlyOffline, int demozeitraum, string cryptString, string webAdress, string webpassword, bool activateOtherLicense)
        {
            this.InitializeComponent();
            this.Appname = appname;
            this.AppVersion = appVersion;
            this.SplashImage = splashImage;
            this.SplashIcon = splashIcon;
            this.UserCount = userCount;
            this.EditionsCode = editionsCode;
            this.CurrentVersion = currentVersion;
            this.ApplicationCode = applicationCode;
            this.Demozeitraum = demozeitraum;
            this.CheckOnlyOffline = checkOnlyOffline;
            // Example: webAdress x with webpassword y gives x?p=y. Later requests then extend this
            // to x?p=y&lz=... and so on, so the first parameter separator is already in place
            // here.
            this.WebAdress = webAdress + "?p=" + webpassword;
            this.CryptString = cryptString;
            this.Webpassword = webpassword;
            this.ActivateOtherLicense = activateOtherLicense;

            // Turns on visual styles for the whole application, not just for this form.
            System.Windows.Forms.Application.EnableVisualStyles();

        }


        /// <summary>
        /// The default handler computes the hit-test first, and only the WM_NCHITTEST result is
        /// then replaced. Other messages pass through unchanged. Child controls such as the two
        /// buttons have their own windows, so clicks on them still reach their handlers.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_NCHITTEST)
            { m.Result = (IntPtr)HT_CAPTION; }
        }



        /// <summary>
        /// Copies the constructor values into the designer controls, replacing the designer's
        /// placeholder texts and image. This runs before the form first appears; the license check
        /// waits for Shown.
        /// </summary>
        private void SplashScreen_Load(object sender, EventArgs e)
        {
            this.labelApplicationName.Text = this.Appname;
            this.labelVersionText.Text = this.AppVersion;
            this.pictureBoxSplashImage.Image = this.SplashImage;
            this.Icon = this.SplashIcon;
            this.Text = this.Appname;
            this.labelCopyright.Text = "© 2014 - " + System.DateTime.Now.Year.ToString() + " IxroRix - Jonas Beispiel ";



        }

        /// <summary>
        /// Ends the activation wait thread, if one is running, however the form is closed. With
        /// that thread gone, the polling loop in OnlineValidation stops at its next IsAlive test
        /// and returns the last code it stored.
        /// </summary>
        private void SplashScreen_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {this.myActivationThread.Abort();
            this.myActivationThread = null;
            }
            catch { }
        }

        /// <summary>
        /// Starting the check from Shown means the splash is already on screen while the check
        /// blocks the UI thread. Any exception escaping the check is swallowed here, so
        /// _LicenseValid keeps whatever value it had.
        /// </summary>
        private void SplashScreen_Shown(object sender, EventArgs e)
        {
            try
            {
                this.CheckLicense();
            }
            catch
            { }
        }



        /// <summary>
        /// Runs one validation and reacts to the sign of the result: zero or more closes the form
        /// as valid, while a negative code shows FehlerFenster. If the user does not cancel there,
        /// the method sets ActivateOtherLicense and calls itself. Each retry therefore deletes the
        /// stored file and asks for new customer data, and this repeats until a success or a
        /// cancel.
        /// </summary>
        private void CheckLicense()
        {
            int licenseCode = 0;
            // validateLicense receives the form's fields as arguments. Between retries, the only
            // field that changes is ActivateOtherLicense.
            licenseCode = validateLicense(this.Appname, this.AppVersion, this.SplashImage, this.SplashIcon, this.UserCount, this.EditionsCode, this.CurrentVersion, this.ApplicationCode, this.CheckOnlyOffline, this.Demozeitraum,this.ActivateOtherLicense);

            // Any non-negative code counts as success. Example: 1 from an offline demo, 0 from an
            // online recheck that was skipped, or 12 as the days left from an online demo all pass
            // this test.
            if (licenseCode >= 0)
            {
                //success
                 this.ActivateOtherLicense = false;

                this.labelLoadingProgress.Text = "Lizenz ist aktiviert";

                // Holds the success text for about half a second. DoEvents runs every 100 ms so
                // the form repaints and stays draggable; a single Sleep would freeze it for the
                // whole wait.
                System.DateTime waiting = System.DateTime.Now.AddMilliseconds(500);
                while (System.DateTime.Now < waiting)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                // The flag is set before Close, so it is already true while FormClosing runs and
                // after the form has gone.
                this._LicenseValid = true;
                this.Close();
            }
            else
            {
                //failture
                this.ActivateOtherLicense = false;
                this.labelLoadingProgress.ForeColor = System.Drawing.Color.Red;
                this.labelLoadingProgress.Text = "Lizenz ist nicht aktiviert";

                // Shows the failure text in red for one and a half seconds before the dialog, then
                // restores white so the next attempt starts with the normal colour.
                System.DateTime waiting2 = System.DateTime.Now.AddMilliseconds(1500);
                while (System.DateTime.Now < waiting2)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                this.labelLoadingProgress.ForeColor = System.Drawing.Color.White;

                // FehlerFenster receives the negative code. Its modal ShowDialog returns only
                // after the user decides, and its _Abbrechen flag carries that decision back to
                // this method.
                FehlerFenster myWindow = new FehlerFenster(licenseCode);
                myWindow.ShowDialog();

                if (myWindow._Abbrechen == false)
                {
                    myWindow.Dispose();
                    // Setting the flag before the recursive call makes the next validateLicense
                    // delete the license file first. The call below then starts the whole check
                    // again from the top.
                    this.ActivateOtherLicense = true;
                    this.CheckLicense();
                }
                else
                {
                    myWindow.Dispose();
                    // Cancel path: the form stays invalid and shows the cancel text for five
                    // seconds, pumping messages with a 1 ms sleep between them. It then stops any
                    // activation thread, asks every application message loop to end, and disposes
                    // the form. Each of these last steps ignores its own failure.
                    this._LicenseValid = false;
                    this.labelLoadingProgress.ForeColor = System.Drawing.Color.Red;
                    this.labelLoadingProgress.Text = "Aktivierung abgebrochen!"; 


                    System.DateTime waiting = System.DateTime.Now.AddSeconds(5);
                    while (System.DateTime.Now < waiting)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(1);
                   }

                    try
                    {
                        this.myActivationThread.Abort();
                    }
                    catch { }

                    try
                    {
                        System.Windows.Forms.Application.Exit();
                    }
                    catch { }
                    try
                    {
                        this.Dispose();
                    }
                    catch { }

                }


            }


        }



        /// <summary>
        /// Decides the license state from the stored .glc file, which is named by applicationCode,
        /// and returns a code where zero or more means valid. With a file present it checks the
        /// stored value: exactly 47 characters is a full key, and anything else is read as a demo
        /// start date. With no file it opens CustomerData. checkOnlyOffline decides whether stored
        /// keys can be rechecked online and whether a first activation may contact the server. Any
        /// exception that reaches the outer catch deletes the file and returns -110.
        /// </summary>
        public int validateLicense(string appname, string appVersion, System.Drawing.Image splashImage, System.Drawing.Icon splashIcon, int userCount, int editionsCode, string currentVersion, int applicationCode, bool checkOnlyOffline, int demozeitraum,bool actitivateOtherLicense)
        {
            try
            {
                // Forces a fresh activation. With the file gone, the later existence test fails
                // and the CustomerData dialog opens.
                if (actitivateOtherLicense == true)
                { LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode); }

               
                //alten Licensdateiordner kopieren und auf neuen Ordner ändern!
                if (System.IO.File.Exists(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, applicationCode + ".glc")) == true)
                {
                    // Moves a license file for this application code from the older folder into
                    // the current one, overwriting any file already there. Any failure in this
                    // block is ignored and the check continues.
                    try
                    {
                        System.IO.FileInfo alteLicenseFileInfos = new System.IO.FileInfo(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, applicationCode + ".glc"));


                        System.IO.File.Copy(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, applicationCode + ".glc"),System.IO.Path.Combine(LicenseData.IxroRixLicenseProjektPath, applicationCode + ".glc"),true);

                        System.IO.FileInfo newLicenseFileInfos = new System.IO.FileInfo(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, applicationCode + ".glc"));

                        newLicenseFileInfos.Attributes= alteLicenseFileInfos.Attributes;

                        System.IO.File.Delete(alteLicenseFileInfos.FullName);
                        System.IO.File.Delete(newLicenseFileInfos.FullName);


                    }
                    catch { }
                  }


                // Creates the license folder when it is missing, ignoring any failure. If the
                // folder still does not exist, the next test sends control to the branch that
                // deletes the file and returns -111.
                if (System.IO.Directory.Exists(LicenseData.IxroRixLicenseProjektPath) == false)
                { try { System.IO.Directory.CreateDirectory(LicenseData.IxroRixLicenseProjektPath); } catch { } }



                if (System.IO.Directory.Exists(LicenseData.IxroRixLicenseProjektPath) == true)
                {

                    

                    // Offline mode: a stored full key is verified locally only, but demos, stored
                    // or new, still call OnlineValidation.
                    if (checkOnlyOffline == true)
                    {
                        if (System.IO.File.Exists(System.IO.Path.Combine(LicenseData.IxroRixLicenseProjektPath, applicationCode + ".glc")) == true)
                        {
                           // The tests below read the record's License field in this order: null,
                           // the marker -1, a 47-character key, and finally a demo date.
                           LicenseData myLicenseData = LicenseData.getLicenseDataFromFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);

                            // A null License ends with -115, and the marker -1 ends with -114.
                            if (myLicenseData.License != null)
                            {
                                if (myLicenseData.License != "-1")
                                {


                                        // Count() here is LINQ counting characters. Only a value
                                        // of exactly 47 characters is treated as a full key; any
                                        // other length falls through to the demo branch.
                                        if (myLicenseData.License.Count() == 47)
                                        {


                                            // Takes the major version from appVersion. 12.00
                                            // splits into 12 and 00 and gives 12. A value without
                                            // dots, such as 7, gives 7 from its single part. Empty
                                            // or non-numeric text, such as abc, fails both parses
                                            // and gives 1. A null appVersion makes Split throw,
                                            // and Convert.ToInt32 of a null string then returns 0.
                                            int major = 0;
                                            try
                                            {
                                                string[] parts = appVersion.Split('.');
                                                major = Convert.ToInt32(parts[0]);
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    major = Convert.ToInt32(appVersion);
                                                }
                                                catch
                                                {
                                                    major = 1;
                                                }
                                            }



                                        // The key is checked against this object, not against the
                                        // stored customer fields. It carries the expected user
                                        // count, edition, major version and application code, the
                                        // current time, and the results of
                                        // CheckVirtualMaschine.isVirtualMachine and
                                        // GetInstancesCount.getInstacesCount.
                                        LicenseObject myLicenseObject = new LicenseObject(userCount, editionsCode, major, applicationCode, System.DateTime.Now, Verifier.CheckVirtualMaschine.isVirtualMachine(), Verifier.GetInstancesCount.getInstacesCount());


                                        int verifyInt = 0;
                                        // Both branches below return verifyInt, so for a stored
                                        // full key in offline mode its sign alone decides the
                                        // outcome.
                                        verifyInt = Verifier.VerfyLicense.verityLicense(myLicenseData.License, myLicenseObject);


                                        if (verifyInt >= 0)
                                        {
                                            return verifyInt;
                                        }
                                        else
                                        {
                                            return verifyInt;
                                        }
                                    }
                                        else
                                        {
                                            //Demoversion wird geprüft!
                                            try
                                            {
                               
                                                // Demo branch: License holds the demo start date.
                                                // Example with demozeitraum 30: a start 10 days ago
                                                // passes, while a start 31 days ago returns -112. A
                                                // value that Convert.ToDateTime cannot read with the
                                                // current culture throws and returns -113.
                                                if (System.DateTime.Now<System.Convert.ToDateTime(myLicenseData.License).AddDays(demozeitraum))
                                                {


                                                    LicenseeData myLicenseeData = new LicenseeData(myLicenseData.Email, myLicenseData.Firma, myLicenseData.Kundennummer, myLicenseData.Nachname, myLicenseData.Vorname);


                                                    int onlineValidationCode = 0;
                                                    // Online confirmation of the demo. Any non-negative
                                                    // result is reduced to 1 here, whereas the
                                                    // online-mode branch returns the server's day count
                                                    // itself.
                                                    onlineValidationCode = OnlineValidation(this.Appname, this.AppVersion, this.ApplicationCode, Demozeitraum, "DEMOVERSION", myLicenseeData, myLicenseData);


                                                    if (onlineValidationCode >= 0)
                                                    {//Demoversion noch gültig
                                                        return 1;
                                                    }
                                                    else
                                                    {//Demoversion nicht mehr gültig
                                                        return onlineValidationCode;
                                                    }


                                                }
                                                else
                                                {
                                                   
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
                        else
                        { //erste lizensierung ohne onlinecheck!
                            //Hier nur offlinecheck und dann demoversion

                            CustomerData myCustomerData = new CustomerData(appname,splashIcon);
                            // First licensing in offline mode. The modal dialog collects customer
                            // data, a key or the demo choice, an offline key and proxy settings.
                            // If it closes with _Aborted set, the method returns -109.
                            myCustomerData.ShowDialog();


                            if (myCustomerData._Aborted != true)
                            {
                                if (myCustomerData._Demo != true)
                                {
                                    // Same major version rule as in the stored-key branch above.
                                    int major = 0;

                                    try
                                    {
                                        string[] parts = appVersion.Split('.');

                                        major = Convert.ToInt32(parts[0]);
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            major = Convert.ToInt32(appVersion);
                                        }
                                        catch
                                        {
                                            major = 1;
                                        }
                                    }



                                    Verifier. LicenseObject myLicenseObject = new Verifier.LicenseObject(userCount, editionsCode, major, applicationCode, System.DateTime.Now, Verifier.CheckVirtualMaschine.isVirtualMachine(), Verifier.GetInstancesCount.getInstacesCount());



                                    int verifyInt = 0;
                                    // The key typed into the dialog is verified before anything is
                                    // saved. A rejected key leaves no file behind and returns the
                                    // verifier's negative code.
                                    verifyInt = Verifier.VerfyLicense.verityLicense(myCustomerData._Lizenzschlüssel, myLicenseObject);


                                    if (verifyInt >= 0)
                                    {
                                        Functions.LicenseData myLicenseData = new Functions.LicenseData(myCustomerData._Email, myCustomerData._Firma, myCustomerData._Kundennummer, myCustomerData._Nachname, myCustomerData._Vorname, myCustomerData._Lizenzschlüssel,this.ApplicationCode,myCustomerData._OfflineKey,myCustomerData._BenutzeProxy,myCustomerData._ProxyAdresse,myCustomerData._ProxyPort);

                                        // Only a verified key is written to the license file. If
                                        // the write fails, the method returns -101 even though the
                                        // key itself passed.
                                        if (LicenseData.setLicenseDataToFile(myLicenseData,LicenseData.IxroRixLicenseProjektPath,this.ApplicationCode) == true)
                                        {
                                            return verifyInt;
                                        }
                                        else
                                        {
                                           
                                            return -101;
                                        }


                                    }


                                    else
                                    {
                                        return verifyInt;

                                    }
                                }
                                else//Demoversion
                                {

                                    // Demo choice: the dialog data is packed into both record
                                    // types and sent for online demo registration. No file is
                                    // written here; OnlineValidation writes it on its own success
                                    // paths.
                                    LicenseData myLicenseData = new LicenseData(myCustomerData._Email, myCustomerData._Firma, myCustomerData._Kundennummer, myCustomerData._Nachname, myCustomerData._Vorname, myCustomerData._Lizenzschlüssel, this.ApplicationCode, myCustomerData._OfflineKey, myCustomerData._BenutzeProxy, myCustomerData._ProxyAdresse, myCustomerData._ProxyPort);
                                    LicenseeData myLicenseeData = new LicenseeData(myCustomerData._Email, myCustomerData._Firma, myCustomerData._Kundennummer, myCustomerData._Nachname, myCustomerData._Vorname);
                                    int onlineValidationCode = 0;
                                    onlineValidationCode = OnlineValidation(this.Appname,this.AppVersion, this.ApplicationCode,Demozeitraum, "DEMOVERSION", myLicenseeData, myLicenseData);


                                    if (onlineValidationCode >= 0)
                                    {
                                        return 1;
                                    }
                                    else
                                    {
                                        return onlineValidationCode;
                                    }
                                    
                                }
                            }
                            else
                            { return -109; }




                        }

                    }
                    else
                    {

                        // Online mode with a stored file. Unlike offline mode, a null License also
                        // returns -114, and a successfully verified key may be rechecked with the
                        // server.
                        if (System.IO.File.Exists(System.IO.Path.Combine(LicenseData.IxroRixLicenseProjektPath, applicationCode + ".glc")) == true)
                        {
                            LicenseData myLicenseData = LicenseData.getLicenseDataFromFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);

                            if (myLicenseData.License != null)
                            {
                                if (myLicenseData.License != "-1")
                                {

                                    if (myLicenseData.License.Count() == 47)
                                    {


                                        int major = 0;

                                        try
                                        {
                                            string[] parts = appVersion.Split('.');

                                            major = Convert.ToInt32(parts[0]);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                major = Convert.ToInt32(appVersion);
                                            }
                                            catch
                                            {
                                                major = 1;
                                            }
                                        }

                                        // Built the same way as in offline mode, so a stored key
                                        // must still match this machine's counts, edition and
                                        // major version before any online step is tried.
                                        LicenseObject myLicenseObject = new LicenseObject(userCount, editionsCode, major, applicationCode, System.DateTime.Now, Verifier.CheckVirtualMaschine.isVirtualMachine(), Verifier.GetInstancesCount.getInstacesCount());


                                        int verifyInt = 0;
                                        verifyInt = Verifier.VerfyLicense.verityLicense(myLicenseData.License, myLicenseObject);


                                        if (verifyInt >= 0)
                                        {
                                            LicenseeData myLicenseeData = new LicenseeData(myLicenseData.Email, myLicenseData.Firma, myLicenseData.Kundennummer, myLicenseData.Nachname, myLicenseData.Vorname);





                                            bool offlineKeyisPassed = false;
                                            // If CheckOfflineCheckSum for the stored key and this
                                            // machine context equals the stored OfflineKey,
                                            // verifyInt is returned without any network traffic.
                                            if (Verifier.VerfyLicense.CheckOfflineCheckSum(myLicenseData.License, myLicenseObject) == myLicenseData.OfflineKey)
                                            { offlineKeyisPassed = true; }

                                            if (offlineKeyisPassed == false)
                                            { 
                                            int onlineValidationCode = 0;
                                            // Without an offline key match, the server is asked
                                            // only when LicenseData.recheckLicenseOnline allows
                                            // it; otherwise the code is set to 0 and the local
                                            // result stands. Passing 99999 as the day span means
                                            // OnlineValidation's date window holds unless the
                                            // server's base date lies more than 99999 days back.
                                            if (LicenseData.recheckLicenseOnline(LicenseData.IxroRixLicenseProjektPath, this.ApplicationCode) == true)
                                            { onlineValidationCode = OnlineValidation(this.Appname, this.AppVersion, this.ApplicationCode, 99999, myLicenseData.License, myLicenseeData, myLicenseData); }
                                            else
                                            { onlineValidationCode = 0; }

                                            // A failing server answer replaces the local success,
                                            // while any non-negative answer keeps verifyInt as the
                                            // result.
                                            if (onlineValidationCode >= 0)
                                        {
                                                return verifyInt;

                                                }
                                                else
                                                {
                                                    return onlineValidationCode;
                                                }
                                        }
                                            else
                                            { return verifyInt; }
                                        }


                                        else
                                        {
                                            return verifyInt;

                                        }
                                    }
                                    else
                                    {
                                        //Demoversion wird geprüft!
                                        try
                                        {

                                            // Same demo rule as in offline mode, but here the
                                            // server's day count is returned directly. Example: a
                                            // demo whose end day, by the server's date, is 5 days
                                            // away yields 5. A date that cannot be read gives -110
                                            // here rather than -113.
                                            if (System.DateTime.Now < System.Convert.ToDateTime(myLicenseData.License).AddDays(demozeitraum))
                                            {


                                                LicenseeData myLicenseeData = new LicenseeData(myLicenseData.Email, myLicenseData.Firma, myLicenseData.Kundennummer, myLicenseData.Nachname, myLicenseData.Vorname);


                                                int onlineValidationCode = 0;
                                                onlineValidationCode = OnlineValidation(this.Appname, this.AppVersion, this.ApplicationCode, Demozeitraum, "DEMOVERSION", myLicenseeData, myLicenseData);


                                                if (onlineValidationCode >= 0)
                                                {//Demoversion noch gültig
                                                    return onlineValidationCode;
                                                }
                                                else
                                                {//Demoversion nicht mehr gültig
                                                    return onlineValidationCode;
                                                }


                                            }
                                            else
                                            {


                                                return -112;
                                            }

                                        }
                                        catch
                                        {
                                           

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


                                return -114;

                            }

                        }
                        else
                        { 
                        //erste lizensierung mit onlinecheck!
                        //Hier offline und onlinecheck + dann demoversion

                        CustomerData myCustomerData = new CustomerData(appname,splashIcon);
                            // First licensing with online check. The same dialog is used as in
                            // offline mode, and closing it with _Aborted set returns -109.
                            myCustomerData.ShowDialog();


                            if (myCustomerData._Aborted != true)
                            {
                                if (myCustomerData._Demo != true)
                                {
                                    int major = 0;

                                    try
                                    {
                                        string[] parts = appVersion.Split('.');

                                        major = Convert.ToInt32(parts[0]);
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            major = Convert.ToInt32(appVersion);
                                        }
                                        catch
                                        {
                                            major = 1;
                                        }
                                    }

                                    Verifier.LicenseObject myLicenseObject = new Verifier.LicenseObject(userCount, editionsCode, major, applicationCode, System.DateTime.Now, Verifier.CheckVirtualMaschine.isVirtualMachine(), Verifier.GetInstancesCount.getInstacesCount()); ;


                                    int verifyInt = 0;
                                    // The entered key must pass local verification first; a
                                    // negative result is returned as it is and nothing is stored.
                                    verifyInt = Verifier.VerfyLicense.verityLicense(myCustomerData._Lizenzschlüssel, myLicenseObject);


                                    if (verifyInt >= 0)
                                    {
                                        LicenseData myLicenseData = new LicenseData(myCustomerData._Email, myCustomerData._Firma, myCustomerData._Kundennummer, myCustomerData._Nachname, myCustomerData._Vorname, myCustomerData._Lizenzschlüssel, this.ApplicationCode, myCustomerData._OfflineKey, myCustomerData._BenutzeProxy, myCustomerData._ProxyAdresse, myCustomerData._ProxyPort);
                                        LicenseeData myLicenseeData = new LicenseeData(myLicenseData.Email, myLicenseData.Firma, myLicenseData.Kundennummer, myLicenseData.Nachname, myLicenseData.Vorname);


                                        bool offlineKeyisPassed = false;
                                        // The offline key entered in the dialog decides the route.
                                        // If it matches CheckOfflineCheckSum, the record is saved
                                        // and verifyInt is returned without contacting the server;
                                        // otherwise OnlineValidation must succeed before anything
                                        // is saved here.
                                        if (Verifier.VerfyLicense.CheckOfflineCheckSum(myCustomerData._Lizenzschlüssel, myLicenseObject) == myCustomerData._OfflineKey)
                                        { offlineKeyisPassed = true; }

                                        if (offlineKeyisPassed == false)
                                        {
                                            int onlineValidationCode = 0;
                                            onlineValidationCode = OnlineValidation(this.Appname, this.AppVersion, this.ApplicationCode, 99999, myCustomerData._Lizenzschlüssel, myLicenseeData, myLicenseData);

                                            if (onlineValidationCode >= 0)
                                            {
                                                // Writes the record after a successful server
                                                // answer, which OnlineValidation's own success paths
                                                // may already have written. A failed write returns
                                                // -101, and a success returns the server code rather
                                                // than verifyInt.
                                                if (LicenseData.setLicenseDataToFile(myLicenseData, LicenseData.IxroRixLicenseProjektPath, this.ApplicationCode) == true)
                                                {
                                                    return onlineValidationCode;
                                                }
                                                else
                                                {
                                                    return -101;
                                                }
                                            }
                                            else
                                            {
                                                return onlineValidationCode;
                                            }
                                        }
                                        else
                                        {
                                            if (LicenseData.setLicenseDataToFile(myLicenseData, LicenseData.IxroRixLicenseProjektPath, this.ApplicationCode) == true)
                                            {
                                                return verifyInt;
                                            }
                                            else
                                            {
                                                return -101;
                                            }
                                        }


                                    }


                                    else
                                    {
                                        return verifyInt;

                                    }
                                }
                                else//Demoversion
                                {

                                    LicenseData myLicenseData = new LicenseData(myCustomerData._Email, myCustomerData._Firma, myCustomerData._Kundennummer, myCustomerData._Nachname, myCustomerData._Vorname, myCustomerData._Lizenzschlüssel, this.ApplicationCode, myCustomerData._OfflineKey, myCustomerData._BenutzeProxy, myCustomerData._ProxyAdresse, myCustomerData._ProxyPort);
                                    LicenseeData myLicenseeData = new LicenseeData(myCustomerData._Email, myCustomerData._Firma, myCustomerData._Kundennummer, myCustomerData._Nachname, myCustomerData._Vorname);
                                    int onlineValidationCode = 0;
                                    // Online demo registration for a new user. The server result,
                                    // a day count or a negative code, is returned unchanged.
                                    onlineValidationCode = OnlineValidation(this.Appname,this.AppVersion, this.ApplicationCode,Demozeitraum, "DEMOVERSION", myLicenseeData, myLicenseData);


                                    if (onlineValidationCode >= 0)
                                    {
                                        return onlineValidationCode;
                                    }
                                    else
                                    {
                                        return onlineValidationCode;
                                    }

                                }
                            }
                            else
                            { return -109; }

                           }
                    }
                    

                }
                else
                {
                    // Reached only when the license folder still does not exist after the create
                    // attempt above.
                    LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                    return -111;
                }

            }

            catch
            {
                // Any exception that escapes the branches above, such as one from reading or
                // writing the license file, ends here. The stored file is removed, so the next run
                // starts with a fresh activation.
                LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                return -110;
            }


        }




        /// <summary>
        /// Talks to the license server through WebClient GET requests and returns a day count or
        /// status on success, or a negative code on failure. The first request sends key, hardware
        /// id, application code and major version, and its four-part answer decides the next step.
        /// Status 1 saves the record and returns the days left, and -9 returns -116. Any other
        /// status starts a chain of steps that send name, customer, station and e-mail data and
        /// then wait for activation by polling. The explicit failure branches delete the license
        /// file; exceptions return -108 without deleting it.
        /// </summary>
        private int OnlineValidation(string appname, string appVersion, int applicationCode, int demozeitraum, string licenseKey, LicenseeData myLicesenseeData, LicenseData theLicenseData)
        {



            try
            {

                // A single WebClient serves every request of this call, including each poll, so
                // the proxy choice below applies to all of them.
                WebClient myClient = new WebClient();
                if (theLicenseData.BenutzeProxy == true)
                {
                    // Uses the proxy stored in the record when BenutzeProxy is set. Setting Proxy
                    // to null otherwise makes requests go direct rather than through any system
                    // default proxy.
                    myClient.Proxy = new WebProxy(theLicenseData.ProxyAdresse, theLicenseData.ProxyPort);
                }
                else
                {
                    myClient.Proxy = null;
                }


               

                //Kunden abrufen!

                int major = 0;
                // Same major version rule as in validateLicense, applied to the appVersion
                // argument.
                try
                {
                    string[] parts = appVersion.Split('.');
                    major = Convert.ToInt32(parts[0]);
                }
                catch
                {
                    try
                    {
                        major = Convert.ToInt32(appVersion);
                    }
                    catch
                    {
                        major = 1;
                    }
                }



                string getPersonstring = string.Empty;
                // Each value is encrypted with CryptString and base64 encoded before it is
                // appended. The polling loop later rebuilds this same URL from the same inputs.
                getPersonstring = this.WebAdress + "&lz=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(licenseKey, CryptString)) + "&pc=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(Verifier.PcParameter.GetHardwareId(), CryptString)) + "&ac=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(applicationCode.ToString(),CryptString)) + "&av=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(major.ToString(),CryptString));

                // URLs of 255 characters or more are never sent: the file is deleted and -103
                // returned. Every later request is guarded by the same limit.
                if (getPersonstring.Count() < 255)
                {
                    string getPersonsAnswer = string.Empty;
                    // DownloadString blocks the UI thread until the server answers, and a network
                    // error throws into the -108 catch.
                    getPersonsAnswer = myClient.DownloadString(getPersonstring);


                    // The answer must split on || into exactly four parts. Part 0 is an id reused
                    // in later requests, part 1 is a base date to which demozeitraum days are
                    // added, part 2 is the status, and part 3 must be today's UTC date. Any other
                    // count deletes the file and returns -107.
                    string[] getPersonsAnswerStrings = getPersonsAnswer.Split(new string[] { "||" }, StringSplitOptions.None);

                    if (getPersonsAnswerStrings.Count() == 4)
                    {

                        // Part 3 is compared with DateTime.UtcNow.Date, so a server date that
                        // differs from the local UTC day returns -106. Convert.ToDateTime reads it
                        // with the current culture and throws into the -108 catch when it cannot.
                        if (Convert.ToDateTime(getPersonsAnswerStrings[3]) == System.DateTime.UtcNow.Date)
                        {



                        // Example: part 1 three days before today with demozeitraum 30 gives an
                        // end day 27 days ahead. The test passes and, on status 1, 27 is returned.
                        // An end day on or before today deletes the file and returns -102.
                        System.DateTime demoValidationDay = System.Convert.ToDateTime(getPersonsAnswerStrings[1]).AddDays(demozeitraum);

                        if (demoValidationDay > System.DateTime.UtcNow.Date)
                        {

                            if (getPersonsAnswerStrings[2] == "1")
                            {//Bekannter oder neuer Anwender!

                                // The record pairs the licensee fields passed in with the key,
                                // offline key and proxy data from theLicenseData, stored under the
                                // given applicationCode.
                                LicenseData myLicenseData = new LicenseData(myLicesenseeData.Email, myLicesenseeData.Firma, myLicesenseeData.Kundennummer, myLicesenseeData.Nachname, myLicesenseeData.Vorname, theLicenseData.License, applicationCode, theLicenseData.OfflineKey, theLicenseData.BenutzeProxy, theLicenseData.ProxyAdresse, theLicenseData.ProxyPort);
                                if (LicenseData.setLicenseDataToFile(myLicenseData, LicenseData.IxroRixLicenseProjektPath, applicationCode) == true)
                                {
                                    int days = 0;
                                    // Days between today's UTC date and the end day.
                                    // Convert.ToInt32 rounds the double to the nearest whole
                                    // number.
                                    days = Convert.ToInt32((demoValidationDay - System.DateTime.UtcNow.Date).TotalDays);

                                    LicenseData.setLastOnlineCheckTime(LicenseData.IxroRixLicenseProjektPath, this.ApplicationCode);

                                    return days;
                                }
                                else
                                { return -101; }



                            }
                            else
                            {
                                // Status -9 ends the process at once: the file is deleted and -116
                                // returned. Any status other than 1 or -9 starts the registration
                                // chain below.
                                if (getPersonsAnswerStrings[2] != "-9")
                                {


                                    string checkAppNameString = string.Empty;
                                    // Step one sends the application name together with the id
                                    // from part 0, and only the exact answer 1 continues. Any
                                    // other answer that parses as an integer is returned as the
                                    // code, unparseable text gives -105, and in both cases the
                                    // file is deleted.
                                    checkAppNameString = this.WebAdress + "&np=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(appname, CryptString)) + "&id=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(getPersonsAnswerStrings[0], CryptString));

                                    if (checkAppNameString.Count() < 255)
                                    {
                                        string checkAppNameStringAnswer = string.Empty;
                                        checkAppNameStringAnswer = myClient.DownloadString(checkAppNameString);

                                        if (checkAppNameStringAnswer == "1")
                                        {

                                            string changeClientUniqueStringNr = string.Empty;
                                            // Step two sends Kundennummer, Firma and Vorname with
                                            // the same id; its answers follow the same rule as
                                            // step one.
                                            changeClientUniqueStringNr = this.WebAdress + "&kd=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(myLicesenseeData.Kundennummer,CryptString)) + "&fn=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(myLicesenseeData.Firma,CryptString)) + "&vn=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(myLicesenseeData.Vorname,CryptString )) + "&id=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(getPersonsAnswerStrings[0],CryptString));

                                            if (changeClientUniqueStringNr.Count() < 255)
                                            {
                                                string changeClientUniqueStringNrAnswer = string.Empty;
                                                changeClientUniqueStringNrAnswer = myClient.DownloadString(changeClientUniqueStringNr);

                                                if (changeClientUniqueStringNrAnswer == "1")
                                                {


                                                    string interneStationsStringNr = string.Empty;
                                                    // Step three sends Nachname together with the PC
                                                    // name and current user from PcParameter; its
                                                    // answers follow the same rule.
                                                    interneStationsStringNr = this.WebAdress + "&nn=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(myLicesenseeData.Nachname,CryptString)) + "&pn=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(Verifier.PcParameter.getPcName(),CryptString ))  + "&us=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(Verifier.PcParameter.getCurrentUser(),CryptString )) + "&id=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(getPersonsAnswerStrings[0],CryptString ));

                                                    if (interneStationsStringNr.Count() < 255)
                                                    {
                                                        string interneStationsStringNrAnswer = string.Empty;
                                                        interneStationsStringNrAnswer = myClient.DownloadString(interneStationsStringNr);

                                                        if (interneStationsStringNrAnswer == "1")
                                                        {


                                                            string changeClientMailStringNr = string.Empty;
                                                            // Step four sends the e-mail address. Only after it
                                                            // answers 1 does the method start waiting for
                                                            // activation.
                                                            changeClientMailStringNr = this.WebAdress + "&e=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(myLicesenseeData.Email,CryptString )) + "&id=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(getPersonsAnswerStrings[0],CryptString ));

                                                            if (changeClientMailStringNr.Count() < 255)
                                                            {
                                                                string changeClientMailStringNrStringAnswer = string.Empty;
                                                                changeClientMailStringNrStringAnswer = myClient.DownloadString(changeClientMailStringNr);

                                                                if (changeClientMailStringNrStringAnswer == "1")
                                                                {
                                                                    //Email zur Aktivierung wurde versendet!

                                                                    System.DateTime stoptime = System.DateTime.Now.AddMinutes(100000);
                                                                    // stoptime starts 100000 minutes ahead and is
                                                                    // captured by the thread's lambda as a shared
                                                                    // variable, so assignments in the loop below move
                                                                    // the thread's deadline. returnValue stays -104 if
                                                                    // no poll ever gets a four-part answer.
                                                                    int returnValue = -104;


                                                                    try
                                                                    {
                                                                        // Label updates here are wrapped in try blocks, and
                                                                        // any failure is ignored.
                                                                        this.labelLoadingProgress.Text = "Aktivierungsemail versendet, warte auf Aktivierung";
                                                                    }
                                                                    catch { }

                                                                     // The thread does nothing but wait until stoptime
                                                                     // has passed. Its IsAlive state is what keeps the
                                                                     // polling loop below running.
                                                                     this.myActivationThread = new System.Threading.Thread(() =>
                                                                    {
                                                                        while (stoptime > System.DateTime.Now)
                                                                        {
                                                                            System.Windows.Forms.Application.DoEvents();
                                                                            System.Threading.Thread.Sleep(10);
                                                                        }
                                                                    }
                                                                    );
                                                                    this.myActivationThread.Start();












                                                                    // Polls on the UI thread. Each pass pumps messages
                                                                    // and resends the first request, with about 30 ms of
                                                                    // sleep spread across the pass. The loop ends when
                                                                    // the thread finishes, either because stoptime was
                                                                    // moved into the past or because a close handler
                                                                    // aborted it.
                                                                    while (this.myActivationThread.IsAlive == true)
                                                                    {

                                                                        System.Windows.Forms.Application.DoEvents();
                                                                        System.Threading.Thread.Sleep(10);

                                                                        string logginstring = string.Empty;
                                                                        // Rebuilt from the same inputs as the first request,
                                                                        // so each poll asks the same question and reads part
                                                                        // 2 to see whether the status has changed.
                                                                        logginstring = this.WebAdress + "&lz=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(licenseKey, CryptString)) + "&pc=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(Verifier.PcParameter.GetHardwareId(), CryptString)) + "&ac=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(applicationCode.ToString(),CryptString)) + "&av=" + Functions.Crypting.base64Encode(Functions.Crypting.EncryptString(major.ToString(),CryptString));



                                                                        if (logginstring.Count() < 255)
                                                                        {
                                                                            string loggingresult = string.Empty;
                                                                            System.Threading.Thread.Sleep(10);
                                                                            loggingresult = myClient.DownloadString(logginstring);

                                                                            string[] loggingresultstrings = loggingresult.Split(new string[] { "||" }, StringSplitOptions.None);
                                                                            System.Threading.Thread.Sleep(10);

                                                                            // An answer that does not split into four parts
                                                                            // leaves stoptime and returnValue untouched, and the
                                                                            // loop simply polls again.
                                                                            if (loggingresultstrings.Count() == 4)
                                                                            {


                                                                                if (loggingresultstrings[2] == "1")
                                                                                {
                                                                                    // Status 1: moving stoptime 1000 hours back lets the
                                                                                    // thread exit, so this is the last pass. The record
                                                                                    // is saved, the check time stamped and returnValue
                                                                                    // set to 1, or to -104 if the write fails.
                                                                                    stoptime = System.DateTime.Now.AddHours(-1000);

                                                                                    //Aktivierung erfolgreich!
                                                                                    LicenseData myLicenseData = new LicenseData(myLicesenseeData.Email, myLicesenseeData.Firma, myLicesenseeData.Kundennummer, myLicesenseeData.Nachname, myLicesenseeData.Vorname, theLicenseData.License, applicationCode, theLicenseData.OfflineKey, theLicenseData.BenutzeProxy, theLicenseData.ProxyAdresse, theLicenseData.ProxyPort);
                                                                                    if (LicenseData.setLicenseDataToFile(myLicenseData, LicenseData.IxroRixLicenseProjektPath, applicationCode) == true)
                                                                                    {
                                                                                        LicenseData.setLastOnlineCheckTime(LicenseData.IxroRixLicenseProjektPath, this.ApplicationCode);
                                                                                        returnValue = 1;

                                                                                        try
                                                                                        {
                                                                                            this.labelLoadingProgress.Text = "Lizenz aktiviert";
                                                                                        }
                                                                                        catch { }

                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        returnValue = -104;
                                                                                    }


                                                                                }
                                                                                else
                                                                                {

                                                                                        // Any other status sets the deadline to 1000 seconds
                                                                                        // after this pass and stores the status as
                                                                                        // returnValue, or -105 when it is not a number.
                                                                                        // Polling then continues.
                                                                                        stoptime = System.DateTime.Now.AddSeconds(1000);
                                                                                    try
                                                                                    {
                                                                                        returnValue = Convert.ToInt32(loggingresultstrings[2]);
                                                                                    }
                                                                                    catch
                                                                                    {
                                                                                        returnValue = -105;
                                                                                    }

                                                                                }
                                                                            }
                                                                        }
                                                                    }

                                                                    // Reached once the thread is no longer alive.
                                                                    // Returns 1 after a successful activation, otherwise
                                                                    // the status stored by the last pass, or -104 if no
                                                                    // pass stored one.
                                                                    return returnValue;













                                                                }
                                                                else
                                                                {
                                                                    //Übertragung fehlgeschlagen!
                                                                    LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                                                                    try
                                                                    {
                                                                        // Unlike the success path, a non-1 answer here
                                                                        // removes the license file before its code is
                                                                        // returned.
                                                                        return Convert.ToInt32(changeClientMailStringNrStringAnswer);
                                                                    }
                                                                    catch
                                                                    {
                                                                        return -105;
                                                                    }


                                                                }
                                                            }
                                                            else
                                                            {
                                                                //Fehler Zahlengröße soll kleiner sein
                                                                LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                                                                return -103;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            //Übertragung fehlgeschlagen!
                                                            LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                                                            try
                                                            {
                                                                return Convert.ToInt32(interneStationsStringNrAnswer);
                                                            }
                                                            catch
                                                            {
                                                                return -105;
                                                            }



                                                        }

                                                    }
                                                    else
                                                    {
                                                        //Fehler Zahlengröße soll kleiner sein
                                                        LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                                                        return -103;
                                                    }
                                                }
                                                else
                                                {
                                                    //Übertragung fehlgeschlagen!
                                                    LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                                                    try
                                                    {
                                                        return Convert.ToInt32(changeClientUniqueStringNrAnswer);
                                                    }
                                                    catch
                                                    {
                                                        return -105;
                                                    }



                                                }
                                            }
                                            else
                                            {
                                                //Fehler Zahlengröße soll kleiner sein
                                                LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                                                return -103;
                                            }
                                        }
                                        else
                                        {
                                            //Übertragung fehlgeschlagen!
                                            LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                                            try
                                            {
                                                return Convert.ToInt32(checkAppNameStringAnswer);
                                            }
                                            catch
                                            {
                                                return -105;
                                            }

                                        }
                                    }
                                    else
                                    {
                                        //Fehler Zahlengröße soll kleiner sein
                                        LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                                        return -103;
                                    }
                                }
                                else
                                {
                                    LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                                    // Deleting the file here means the next start finds no file
                                    // and opens the CustomerData dialog again.
                                    return -116; }
                            }
                        }
                        else
                        {
                            LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                            return -102;

                        }
                        }
                        else
                        {
                            LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                            return -106;
                        }
                    }
                    else
                    {
                        LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                        return -107;
                    }
                }
                else
                {
                    //Fehler Zahlengröße soll kleiner sein
                    LicenseData.deleteLicenseFile(LicenseData.IxroRixLicenseProjektPath, applicationCode);
                    return -103;
                }
            }
            catch
            {
                // Exceptions from any request, date parse or file call above end here with -108,
                // and, unlike the explicit failure branches, the license file is kept.
                return -108; 
            }
        }

        /// <summary>
        /// Stops the activation thread first so that a running poll loop ends, then closes and
        /// disposes the form. Each step has its own empty catch, so a failure in one step does not
        /// skip the next.
        /// </summary>
        private void buttonCloseWindow_Click(object sender, EventArgs e)
        {
            try
            {
                this.myActivationThread.Abort();
            }
            catch { }

            try
            {
                this.myActivationThread = null;
            }
            catch { }

            try
            {
                this.Close();
            }
            catch { }
            try
            {
                this.Dispose();
            }
            catch { }
        }

        private void buttonMinimizeWindow_Click(object sender, EventArgs e)
        {
            // The form has no border and so no system caption buttons; this button supplies the
            // minimize action instead.
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }
    }
}
