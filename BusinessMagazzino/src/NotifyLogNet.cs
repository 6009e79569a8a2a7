using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.SqlClient;
using SharedMagazzino;
using System.Xml;
using System.Net.Mail;
using System.Text;

namespace BusinessMagazzino
{
    /// <summary>
    /// Notifica errori tramite l'uso del log sul DB
    /// e tramite posta elettronica
    /// </summary>
    public class NotifyLogNet
    {
        private SqlTraceListener m_SqlTrace;

        public void Init()
        {
            m_SqlTrace = new SqlTraceListener();
            m_SqlTrace.Init(SingleTonInstance.BusinessManager.ConnectionString, "TLog");
            Trace.Listeners.Add(m_SqlTrace);

            Trace.Listeners.Add(new System.Diagnostics.ConsoleTraceListener());
        }

        // chiude l'eventuale connessione
        public void Close()
        {
            m_SqlTrace.Close();
        }

        /// <summary>
        /// Scrittura su DB
        /// </summary>
        /// <remarks>
        /// Scrive un messaggio specificato con la relativa categoria in una riga del DB,
        /// aggiorna automaticamenta la data e ora
        /// </remarks>
        /// <param name="message">il testo del messaggio da scrivere</param>
        /// <param name="category">la categoria del messaggio</param>
        public void Write(string message, string category)
        {
            Trace.WriteLine(message, category);
        }

        /// <summary>
        /// invio e-mail automatico
        /// </summary>
        /// <remarks>
        /// Invia un e-mail di segnalazione errori alle persone specificate in un nodo di tipo Config.xml
        /// appositamente configurato, tutti i setting per l'invio dell'e-mail sono gestiti dal Config.xml
        /// </remarks>
        /// <param name="ex">riferimento all'eccezione chiamante per ricavare info utili per l'invio dell'e-mail</param>
        public void SendErrorMail(Exception ex)
        {
            XmlNodeList MailInfosNodeList = Common.Config.GetMailInfosNodes();
            if (MailInfosNodeList.Count == 0) return;

            XmlNode MailInfosNode;
            StringBuilder errorDescription = new StringBuilder();
            errorDescription.Append(DateTime.Now.ToString());
            errorDescription.Append(Environment.NewLine);
            errorDescription.Append("Si è verificato il seguente errore:");
            errorDescription.Append(Environment.NewLine);
            errorDescription.Append(ex.Message);
            errorDescription.Append(Environment.NewLine);
            errorDescription.Append("Stack Trace:");
            errorDescription.Append(Environment.NewLine);
            errorDescription.Append(ex.StackTrace);
            MailMessage mm;
            SmtpClient sc;
            for (int i = 0; i < MailInfosNodeList.Count; i++)
            {
                MailInfosNode = MailInfosNodeList.Item(i);

                mm = new MailMessage();
                mm.From = new MailAddress(MailInfosNode.Attributes["From"].Value);
                mm.To.Add(new MailAddress(MailInfosNode.Attributes["To"].Value));
                mm.CC.Add(new MailAddress(MailInfosNode.Attributes["Cc"].Value));
                mm.Subject = MailInfosNode.Attributes["Subject"].Value;
                mm.Body = MailInfosNode.Attributes["Body"].Value + Environment.NewLine + errorDescription.ToString();
                sc = new SmtpClient(MailInfosNode.Attributes["SmtpServer"].Value, Convert.ToInt32(MailInfosNode.Attributes["SmtpPort"].Value));
                try
                {
                    sc.Send(mm);
                }
                catch
                {
                    System.Diagnostics.Trace.WriteLine("Invio Email: " + mm.Body, "Fatal Error");
                }
                finally
                {
                    mm.Dispose();
                    sc.Dispose();
                }
            }
        }
    }
}
