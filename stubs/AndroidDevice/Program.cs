// The device's program: `dotnet run --project stubs/AndroidDevice` starts the app on a new device and
// prints the screen, then reads commands, one a line, until the app ends or input ends:
//   tap NAME [N]   taps the first (or Nth) visible view whose id name, tag or type is NAME
//   back           the back key
using System;

namespace AndroidDevice
{
    public static class Program
    {
        public static void Main()
        {
            var device = new Device();
            device.Start();
            Console.Write(device.Screen());

            string linea;
            while (!device.Ended && (linea = Console.ReadLine()) != null)
            {
                string[] partes = linea.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (partes.Length > 1 && partes[0] == "tap")
                    {
                        device.Tap(partes[1], partes.Length > 2 ? int.Parse(partes[2]) : 1);
                    }
                    else if (partes.Length == 1 && partes[0] == "back")
                    {
                        device.Back();
                    }
                    else
                    {
                        if (partes.Length > 0)
                        {
                            Console.WriteLine("commands: tap NAME [N] | back");
                        }
                        continue;
                    }
                }
                catch (Exception ex) when (ex is ArgumentException || ex is FormatException)
                {
                    Console.WriteLine(ex.Message);
                    continue;
                }
                Console.Write(device.Screen());
            }
        }
    }
}
