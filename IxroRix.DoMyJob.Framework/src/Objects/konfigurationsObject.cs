/*
 * Holds sender details and SMTP connection settings as internal string and int properties, set
 * once through the constructor and changeable afterwards within this assembly; no value is checked
 * or defaulted.
 */
namespace IxroRix.DoMyJob.Framework.Objects
{
    internal class konfigurationsObject
    {
        internal string AbsenderName {get;set;}
        internal string AbsenderAdresse {get;set;}
        internal string StandardBetreff {get;set;}

        internal string SmtpServer {get;set;}
        internal int SmtpPort {get;set;}
        internal string SmtpBenutzer {get;set;}
        internal string SmtpPassword {get;set;}

        /// <summary>
        /// The parameter order puts smtpPassword before smtpBenutzer, the reverse of the property
        /// order; both are strings, so swapped arguments compile silently.
        /// </summary>
        internal konfigurationsObject(string absenderName, string absenderAdresse, string standardBetreff, string smtpServer,
                                      int smtpPort, string smtpPassword, string smtpBenutzer)
        {
            this.AbsenderName = absenderName;
            this.AbsenderAdresse = absenderAdresse;
            this.StandardBetreff = standardBetreff;

            this.SmtpServer = smtpServer;
            this.SmtpPort =smtpPort;
            this.SmtpPassword = smtpPassword;
            this.SmtpBenutzer =smtpBenutzer;
        }
    }
}
