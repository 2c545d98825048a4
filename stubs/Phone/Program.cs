// Part of the phone stand-in (stubs/Phone): the start. `dotnet run --project stubs/Phone` turns the
// phone on, shows the app's first screen, and carries out one command a line from standard input
// until `quit` or the end of input.
using System;

namespace Phone
{
    public static class Program
    {
        public static void Main()
        {
            using var phone = Phone.Start();
            Console.Write(phone.Show());

            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0)
                {
                    phone.Do(line);
                }
            }
        }
    }
}
