using System;
using UnityEngine;

// Reads the session's commands from standard input until its end or Application.Quit.
host.start();
string line;
while (!Engine.quit_requested && (line = Console.ReadLine()) != null)
{
    host.run(line);
}
