using System;
using UnityEngine;

/// <summary>
/// The example program: builds scene 0, then reads one command a line from standard input and
/// prints the screen after each. The end of the input quits.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Engine.RegisterScene (0, SceneBuilder.Build);
		Engine.LoadScene (0);
		Engine.Frame (Host.kSTEP);
		Console.WriteLine (Host.Screen ());

		string line;
		while (Engine.IsRunning && (line = Console.ReadLine ()) != null) {
			string answer = Host.Run (line);
			if (answer != "")
				Console.WriteLine (answer);
			if (Engine.IsRunning)
				Console.WriteLine (Host.Screen ());
		}
		if (Engine.IsRunning)
			Application.Quit ();
	}
}
