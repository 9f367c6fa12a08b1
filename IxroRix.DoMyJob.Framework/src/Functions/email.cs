/*
 * Checks the sender, recipient, CC and BCC addresses against a regular expression and sends a mail
 * through the SMTP server, port and credentials read from the stored configuration. SendMail
 * collects error texts in one result string and only sends when the sender and all recipients
 * pass. A bad CC or BCC is reported but still added. Attachments are added as octet-stream files.
 * The message and the client are disposed in the finally block.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.Net;
using IxroRix.DoMyJob.Framework.Functions;
using IxroRix.DoMyJob.Framework.Objects;

namespace IxroRix.DoMyJob.Framework.Functions
{
    class email
    {
        internal const string EmailAddressRegex = @"^([a-zA-Z0-9_'+*$%\^&!\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9:]{2,4})+$";

        internal static bool VerifiziereEmailAdresse(string candidate)
        {
            // Null or empty input is rejected first, because Regex.IsMatch throws on null.
            if (String.IsNullOrEmpty(candidate))
            {
                return false;
            }

            return Regex.IsMatch(candidate, EmailAddressRegex);
        }


        /// <summary>
        /// Sendet eine Email
        /// </summary>
        /// <param name="emailTo"></param>
        /// <param name="emailCC"></param>
        /// <param name="emailBCC"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <param name="attachments"></param>
        /// <param name="IsBodyHtml"></param>
        /// <returns>string</returns>
        internal static string SendMail(string emailTo, string emailCC,string emailBCC, string subject, string body, System.Collections.ArrayList attachments,bool IsBodyHtml)
        {
            string result = string.Empty;
            MailMessage mail = null;
            SmtpClient smtpServer = null;

            try
            {
                // When GetKonfiguration returns null, the next line throws, and the outer catch
                // appends that exception's message to result.
                konfigurationsObject konfigurationsObject = konfiguration.GetKonfiguration();

                // From definieren
                string emailFrom = konfigurationsObject.AbsenderAdresse;


                //Prüfe Absenderadresse
                try
                {

                    bool isAbsender = VerifiziereEmailAdresse(konfigurationsObject.AbsenderAdresse);
                    if (isAbsender == false)
                    {
                        // The sender error is recorded and processing continues, so all address
                        // problems are reported together; isAbsender blocks the send later.
                        result = "Fehlerhafte Absender Email Adresse: " + emailFrom + (Environment.NewLine);
                    }

                    string[] emailarray = emailTo.Split(',');

                    bool istEmpfaenger = true;

                    //Prüfe Empfängeradresse/n
                    if (emailarray.Count() > 1)
                    {
                        foreach (var item in emailarray)
                        {
                            // With several recipients, a single invalid entry sets istEmpfaenger
                            // to false for good. Spaces are removed before the check, so entries
                            // separated by ", " still pass.
                            istEmpfaenger = VerifiziereEmailAdresse(item.Replace(" ", "")) == true ? istEmpfaenger : false;

                        }
                    }
                    else
                    {
                        istEmpfaenger = VerifiziereEmailAdresse(emailTo.Replace(" ", "")) == true ? true: false;
                    }
                    if (istEmpfaenger == false)
                    {
                        result += "Fehlerhafte Empfänger Email Adresse: " + emailTo + (Environment.NewLine);
                    }


                    //Sende Email


                    MailAddressCollection TO = new MailAddressCollection();

                    foreach (var item in emailarray)
                    {
                        TO.Add(item);
                    }


                    // MailMessage receives the whole comma-separated emailTo string as its
                    // recipient list. A malformed address throws here, and the inner catch appends
                    // that message.
                    mail =
                                new MailMessage(emailFrom, emailTo);

                                mail.Subject = subject;
                                mail.Body = body;
                                mail.IsBodyHtml = IsBodyHtml;


                                // Cc einfuegen
                                bool isCC;
                                if (string.IsNullOrEmpty(emailCC) == false)
                                {
                                    isCC = VerifiziereEmailAdresse(emailCC);
                                    if (isCC == false)
                                    {
                                        result += "Fehlerhafte CC Email Adresse: " + emailCC + (Environment.NewLine);
                                    }
                                    // A CC that failed the regex is still added. If MailAddress
                                    // parsing throws, the inner catch records that message.
                                    mail.CC.Add(emailCC);
                                }


                                // Bcc einfuegen
                                bool isBCC;
                                if (string.IsNullOrEmpty(emailBCC) == false)
                                {
                                    isBCC = VerifiziereEmailAdresse(emailBCC);
                                    if (isBCC == false)
                                    {
                                        result += "Fehlerhafte BCC Email Adresse: " + emailBCC;
                                    }
                                    mail.Bcc.Add(emailBCC);
                                }


                                // Anhaenge einfuegen
                                Attachment data;
                                if (attachments != null)
                                {
                                    foreach (string anhang in attachments)
                                    {
                                        // Each entry of attachments must be a string holding a
                                        // file path. A missing file or a non-string entry throws,
                                        // which ends building the mail and appends the message.
                                        data = new Attachment(anhang, System.Net.Mime.MediaTypeNames.Application.Octet);
                                        mail.Attachments.Add(data);
                                    }
                                }
                                
               
                    // Credentials always come from the configuration, and default credentials are
                    // switched off.
                    smtpServer = new SmtpClient(konfigurationsObject.SmtpServer, konfigurationsObject.SmtpPort);

                                smtpServer.UseDefaultCredentials = false;
                                smtpServer.Credentials = new NetworkCredential(konfigurationsObject.SmtpBenutzer, konfigurationsObject.SmtpPassword);

                                //sendet die eMail

                                if (mail != null)
                                {
                                    // The mail is sent only when both the sender and recipient
                                    // checks passed; otherwise result holds only the error texts.
                                    if (isAbsender == true)
                                    {
                                        if (istEmpfaenger == true)
                                        {
                                            smtpServer.Send(mail);
                                            // "1" replaces any CC or BCC error text collected
                                            // earlier, so a successful send reports only success.
                                            result = "1";
                                        }
                                    }
                                }




                             }
                         catch (Exception ex)
                            {
                             // Exceptions from building or sending the mail are appended after any
                             // validation messages already in result.
                             result = result + ex.Message.ToString();
                             }

            }
            catch (Exception ex)
            {
                result = result + ex.Message.ToString();

            }
            finally
            {
                // Releases the connection and the attachment files, also after an error
                if (smtpServer != null) { smtpServer.Dispose(); }
                if (mail != null) { mail.Dispose(); }
            }


            return result;
        }



    
    }


    
}
