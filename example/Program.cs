// Starts the game as Unity would: loads scene "Main", then takes a player's typed commands.
using System;

Host.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    Host.Run(line);
}
