using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

/// <summary>
/// Starts the program from the current folder, which may hold "Scene Library/", and runs its
/// frames in real time until Ctrl-C or Application.Quit, printing what the program logs.
/// </summary>
public static class Example
{
	static volatile bool quitRequested;

	public static void Main()
	{
		Console.CancelKeyPress += (sender, e) => { e.Cancel = true; quitRequested = true; };
		MainScene.Build();
		Stopwatch clock = Stopwatch.StartNew();
		for (long frame = 0; !Host.hasQuit; frame++)
		{
			if (quitRequested)
			{
				quitRequested = false;
				Application.Quit();
			}
			Host.Frame();
			long ahead = (long)(frame * Host.frameStep * 1000) - clock.ElapsedMilliseconds;
			if (ahead > 0) Thread.Sleep((int)ahead);
		}
	}
}
