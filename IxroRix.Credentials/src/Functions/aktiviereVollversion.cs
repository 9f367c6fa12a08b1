/*
 * Lets the user change the application's license through a confirm-and-activate dialog sequence.
 * The user first confirms the change, then a SplashScreen opens modally and receives every
 * licensing parameter. The code then checks the splash's _LicenseValid result. True is returned
 * only when activation succeeded, a restart prompt was requested, and the user agreed to restart.
 * The caller can therefore read true as a signal to restart the application. Every other outcome,
 * including errors, returns false.
 */
using IxroRix.License.ControlV3;
using IxroRix.License.ControlV3.Forms;
using IxroRix.License.ControlV3.Functions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroRix.Credentials.Functions
{
    public class aktiviereVollversion
    {
        public static bool LicenseTypeChanged = false;


        public static bool AktiviereVollversion(string appname, string appVersion, Image splashImage, Icon splashIcon, int userCount, int editionsCode,
                                                                string currentVersion, int applicationCode, bool checkOnlyOffline, int demozeitraum, string cryptString,
                                                                string webAdress, string webpassword, bool ShowRestartMessage)
        {
            try
            {
                // Button2 makes "No" the default, so pressing Enter declines; the method then
                // returns false without showing the splash.
                if (MessageBox.Show("Wollen Sie die Lizenz für " + appname + " ändern?", appname, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {

                    // The final true is a fixed argument; the other values are forwarded unchanged
                    // from the caller.
                    SplashScreen splash = new SplashScreen(appname, appVersion, splashImage, splashIcon, userCount, editionsCode, currentVersion,
                                                           applicationCode, checkOnlyOffline, demozeitraum, cryptString, webAdress, webpassword, true);

                    // ShowDialog blocks until the splash closes, so _LicenseValid is read only
                    // after the activation attempt has finished.
                    splash.ShowDialog();

                    if (splash._LicenseValid)
                    {
                        // This is the only branch that can return true: the license is valid, the
                        // caller asked for the prompt, and the user clicked Yes.
                        if (ShowRestartMessage)
                        {
                            if (MessageBox.Show(appname + " Lizenz wurde geändert." + Environment.NewLine + appname + " muss nun neugestartet werden" + Environment.NewLine + Environment.NewLine +
                                                "Soll " + appname + " jetzt neugestartet werden?", appname, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // A successful activation without a restart prompt also returns false,
                            // so false does not by itself mean that activation failed.
                            return false;
                        }
                    }
                    else
                    {
                        // After this notice, control falls through to the return false below.
                        MessageBox.Show("Aktivierung Fehlerhaft! Beim nächsten Start werden Ihre Lizenzdaten erneut abgefragt.", appname, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }

                    return false;

                }
                else
                {
                    return false;
                }


            }
            catch
            {
                // Exceptions from the dialogs or from building the splash also become false, so
                // the caller cannot tell them apart from the user declining.
                return false;
            }
        }

    }
}
