// The text-mode phone as a program: it starts the app, then reads the user's commands from
// standard input, one a line, and prints the screen after each. The end of the input closes the app.
// The app starts on its main page; an argument may name /Testing.xaml, the one other start page the
// phone takes (a developer's deep link). Any other page is refused and the app is not started.
using System;
using Microsoft.Phone;

namespace PhoneHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            TextPhone phone = new TextPhone("sdkLocalDatabaseCS");
            try
            {
                Console.Write(args.Length > 0 ? phone.Start(args[0]) : phone.Start());
                string line;
                while (!phone.Closed && (line = Console.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                        continue;
                    Console.WriteLine("> " + line);
                    Console.Write(phone.Do(line));
                }
                phone.Close();
                return 0;
            }
            catch (Exception e)
            {
                // An exception the app does not handle ends it, as on the phone.
                Console.WriteLine("CRASH: " + e);
                return 1;
            }
        }
    }
}
