// Plays the engine's part: one command a line, and the state after each.
var s = new stage ();
string line;
while (UnityEngine.Application.isPlaying && (line = System.Console.ReadLine ()) != null)
	System.Console.WriteLine (s.Do (line));
