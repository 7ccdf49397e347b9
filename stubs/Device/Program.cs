// The phone on the console: one command a line on standard input (README), the screen after each.
using System;

using var phone = new Device.Phone();
Console.Write(phone.Screen());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    if (line.Trim() == "")
        continue;
    Console.WriteLine("> " + line.Trim());
    Console.Write(phone.Do(line));
}
