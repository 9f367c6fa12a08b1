/*
 * Stores jobs in SQLite and maps AufgabenObjekt properties to columns by reflection. The Spalten
 * array drives table creation, reads and writes alike, so column names equal property names. Each
 * call opens its own connection through Verbindung and closes it when done. NachSpalte turns
 * property values into stored values and AusSpalte turns them back, so the two must stay inverse
 * for each property type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using IxroRix.DoMyJob.Framework.Helper;
using IxroRix.DoMyJob.Framework.Objects;
using Mono.Data.Sqlite;

namespace IxroRix.DoMyJob.Framework.Functions
{
    /// <summary>
    /// The job store: one SQLite table "Aufgaben" in the settings folder, a column for each
    /// AufgabenObjekt property, booleans as 1/0. Writers return "1" or the error text; readers
    /// return null when the read fails.
    /// </summary>
    public class datenbank
    {
        /// <summary>
        /// Read once when the class is first used. A property added to AufgabenObjekt becomes part
        /// of every query and of newly created tables.
        /// </summary>
        private static readonly PropertyInfo[] Spalten = typeof(AufgabenObjekt).GetProperties();

        private static SqliteConnection Verbindung()
        {
            // The database file lives in konfiguration.GDirectory. The caller owns the opened
            // connection and must dispose it.
            SqliteConnection verbindung = new SqliteConnection("Data Source=" + Path.Combine(konfiguration.GDirectory, "aufgaben.db") + ";Version=3");
            verbindung.Open();
            return verbindung;
        }

        /// <summary>
        /// Führt einen Befehl mit Parametern aus
        /// </summary>
        /// <returns>Die Anzahl geänderter Zeilen</returns>
        private static int Ausfuehren(string sql, IEnumerable<KeyValuePair<string, object>> parameter)
        {
            using (SqliteConnection verbindung = Verbindung())
            using (SqliteCommand befehl = new SqliteCommand(sql, verbindung))
            {
                foreach (KeyValuePair<string, object> wert in parameter)
                {
                    // Each parameter name gets its "@" prefix here, so callers pass plain names
                    // such as "Id" to match the @Id placeholders in the SQL.
                    befehl.Parameters.AddWithValue("@" + wert.Key, wert.Value);
                }
                // setJob uses this count of changed rows to tell a successful update from a needed
                // insert.
                return befehl.ExecuteNonQuery();
            }
        }

        private static object NachSpalte(object wert)
        {
            if (wert is bool) { return converter.BooleanToInt32((bool)wert); }
            // The round-trip "o" format keeps full precision and the DateTimeKind, which AusSpalte
            // restores with RoundtripKind.
            if (wert is DateTime) { return ((DateTime)wert).ToString("o", CultureInfo.InvariantCulture); }
            // Guids are stored as text, the same form used to bind @Id, so the WHERE Id = @Id
            // comparisons match.
            if (wert is Guid) { return wert.ToString(); }
            return wert;
        }

        private static object AusSpalte(object wert, Type typ)
        {
            if (wert is DBNull) { return null; }
            if (typ == typeof(bool)) { return converter.Int32ToBoolean(Convert.ToInt32(wert)); }
            // Convert.ToInt32 narrows whatever integer type the reader returns. A stored value
            // outside the int range throws, and Lesen then returns null.
            if (typ == typeof(int)) { return Convert.ToInt32(wert); }
            if (typ == typeof(DateTime)) { return DateTime.Parse((string)wert, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); }
            if (typ == typeof(Guid)) { return new Guid((string)wert); }
            return wert;
        }

        private static List<AufgabenObjekt> Lesen(string sql, Guid id)
        {
            try
            {
                List<AufgabenObjekt> liste = new List<AufgabenObjekt>();
                using (SqliteConnection verbindung = Verbindung())
                using (SqliteCommand befehl = new SqliteCommand(sql, verbindung))
                {
                    befehl.Parameters.AddWithValue("@Id", id.ToString());
                    using (SqliteDataReader leser = befehl.ExecuteReader())
                    {
                        while (leser.Read())
                        {
                            // Created without running any constructor. Every property is then set
                            // from the column of the same name, so a missing column or a property
                            // without a setter throws and the whole read returns null.
                            AufgabenObjekt aufgabe = (AufgabenObjekt)FormatterServices.GetUninitializedObject(typeof(AufgabenObjekt));
                            foreach (PropertyInfo spalte in Spalten)
                            {
                                spalte.SetValue(aufgabe, AusSpalte(leser[spalte.Name], spalte.PropertyType), null);
                            }
                            liste.Add(aufgabe);
                        }
                    }
                }
                return liste;
            }
            catch
            {
                // Any failure yields null, which callers must tell apart from an empty list
                // meaning no rows.
                return null;
            }
        }

        private static string Setzen(Guid id, string spalte, object wert)
        {
            try
            {
                // Only the value and the Id are parameters; the column name is written into the
                // SQL text. The four public setters below pass fixed names.
                Ausfuehren("UPDATE Aufgaben SET " + spalte + " = @Wert WHERE Id = @Id",
                    new Dictionary<string, object> { { "Wert", NachSpalte(wert) }, { "Id", id.ToString() } });
                return "1";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Legt den Ordner und die Tabelle an, falls sie fehlen
        /// </summary>
        public static string CreateDatabase()
        {
            try
            {
                Directory.CreateDirectory(konfiguration.GDirectory);
                // bool and int properties become INTEGER columns, everything else becomes TEXT,
                // and Id is the primary key. For properties Id (Guid), Gesperrt (bool) and
                // Beschreibung (string) this gives "Id TEXT PRIMARY KEY, Gesperrt INTEGER,
                // Beschreibung TEXT".
                string spalten = string.Join(", ", Spalten.Select(s => s.Name + (s.PropertyType == typeof(bool) || s.PropertyType == typeof(int) ? " INTEGER" : " TEXT") + (s.Name == "Id" ? " PRIMARY KEY" : "")));
                // IF NOT EXISTS leaves an existing table unchanged, so it gains no columns for
                // properties added later.
                Ausfuehren("CREATE TABLE IF NOT EXISTS Aufgaben (" + spalten + ")", new Dictionary<string, object>());
                return "1";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static List<AufgabenObjekt> getJobList()
        {
            // Guid.Empty only fills Lesen's id argument; this query returns all rows in rowid
            // order.
            return Lesen("SELECT * FROM Aufgaben ORDER BY rowid", Guid.Empty);
        }

        public static AufgabenObjekt getJob(Guid id)
        {
            List<AufgabenObjekt> liste = Lesen("SELECT * FROM Aufgaben WHERE Id = @Id", id);
            // Null both when the read fails and when no row has this Id.
            return liste == null ? null : liste.FirstOrDefault();
        }

        /// <summary>
        /// Speichert eine Aufgabe: ändert sie, wenn ihre Id schon gespeichert ist, sonst wird sie angelegt
        /// </summary>
        public static string setJob(AufgabenObjekt aufgabe)
        {
            try
            {
                Dictionary<string, object> werte = Spalten.ToDictionary(s => s.Name, s => NachSpalte(s.GetValue(aufgabe, null)));
                // Updates every column of the row with this Id. When zero rows changed, no such
                // row exists and the same values are inserted instead, as for a job from the
                // Aufgabe dialog with a fresh Guid.
                if (Ausfuehren("UPDATE Aufgaben SET " + string.Join(", ", Spalten.Select(s => s.Name + " = @" + s.Name)) + " WHERE Id = @Id", werte) == 0)
                {
                    Ausfuehren("INSERT INTO Aufgaben (" + string.Join(", ", Spalten.Select(s => s.Name)) + ") VALUES (" + string.Join(", ", Spalten.Select(s => "@" + s.Name)) + ")", werte);
                }
                return "1";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static string deleteJob(Guid id)
        {
            try
            {
                Ausfuehren("DELETE FROM Aufgaben WHERE Id = @Id", new Dictionary<string, object> { { "Id", id.ToString() } });
                return "1";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Sperrt (true) oder entsperrt (false) eine Aufgabe
        /// </summary>
        public static string setJobStatus(Guid id, bool gesperrt)
        {
            return Setzen(id, "Gesperrt", gesperrt);
        }

        /// <summary>
        /// Gibt eine Aufgabe frei: Status "Leerlauf"
        /// </summary>
        public static string setJobNotActive(Guid id)
        {
            return Setzen(id, "Status", false);
        }

        public static string setDeaktiviertBisNeustartStatus(Guid id, bool deaktiviert)
        {
            // The flag is converted to an int before Setzen, and NachSpalte then passes it through
            // unchanged.
            return Setzen(id, "DeaktiviereNachAusfuehrungStatus", converter.BooleanToInt32(deaktiviert));
        }

        public static string setLastCheck(Guid id, DateTime zeitpunkt)
        {
            return Setzen(id, "LetzePruefung", zeitpunkt);
        }
    }
}
