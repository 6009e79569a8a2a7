using System;
using System.IO;
using Microsoft.Win32;
using MagaworldOutlook2010AddIn1;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookHostExample
{
    /// <summary>
    /// Plays Outlook's part: loads the add-in, opens one received mail built from the command line.
    /// Uso: OutlookHost.exe cartellaProdotto mittente oggetto data [allegati...]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.WriteLine("Uso: OutlookHost.exe cartellaProdotto mittente oggetto data [allegati...]");
                return 2;
            }

            // the product's installer writes its folder here
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Pelvator"))
                key.SetValue("Directory", Path.GetFullPath(args[0]));

            Outlook.MailItem mail = new Outlook.MailItem();
            mail.SenderEmailAddress = args[1];
            mail.Subject = args[2];
            mail.ReceivedTime = DateTime.Parse(args[3]);
            for (int i = 4; i < args.Length; i++)
                mail.Attachments.Add(Path.GetFileName(args[i]), File.ReadAllBytes(args[i]));

            Outlook.Application outlook = new Outlook.Application();
            ThisAddIn addIn = new ThisAddIn();
            addIn.Start(outlook);

            Outlook.Inspector inspector = outlook.Inspectors.Add(mail);
            inspector.Display();
            System.Windows.Forms.Application.Run(inspector.Window);

            addIn.Stop(outlook);
            return 0;
        }
    }
}
