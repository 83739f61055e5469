// The host's part: runs the player loop at about 20 frames a second with Time.time from the clock,
// one typed command a frame, until Quit or the end of the input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

Player player = new Player(Console.Out);
BlockingCollection<string> commands = new BlockingCollection<string>();
new Thread(() =>
{
	string line;
	while ((line = Console.ReadLine()) != null)
	{
		commands.Add(line);
	}
	commands.CompleteAdding();
}) { IsBackground = true }.Start();
Stopwatch clock = Stopwatch.StartNew();
while (!player.quit && !commands.IsCompleted)
{
	Time.time = (float)clock.Elapsed.TotalSeconds;
	commands.TryTake(out string command);
	player.Frame(command);
	Thread.Sleep(50);
}
