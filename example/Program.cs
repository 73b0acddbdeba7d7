using System;
using System.Globalization;

// Starts the game at its home level, then carries out one command a line until the end of input or quit.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Console.Write(Host.Do("load 1"));
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
	Console.Write(Host.Do(line));
