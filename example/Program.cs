/*
 * Prints this machine's processor ID, then whether the key passed as the first command-line
 * argument is accepted.
 */
using System;
using Key_Software;

class Program
{
    static void Main(string[] args)
    {
        var security = new Key_Security();
        Console.WriteLine("Processor ID: " + security.ID);
        Console.WriteLine(security.DecodeKey(args[0]) ? "Key accepted" : "Key refused");
    }
}
