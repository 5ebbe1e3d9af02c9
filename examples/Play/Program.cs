// The engine's part on a console: creates Main, sets the server address from the arguments
// (HOST PORT), calls Start, then runs one frame per line of standard input (`key N`, `touch X Y`
// or `frame`) and prints the frame's display list and sounds. It ends at the end of the input.
using System;

var main = new Main();
if (args.Length > 0) main.Host = args[0];
if (args.Length > 1) main.Port = int.Parse(args[1]);
main.Start();
int frame = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
	// Frames run at the engine's pace, so the server's messages have time to arrive between them.
	System.Threading.Thread.Sleep(50);
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 2 && words[0] == "key") main.KeyPressed(int.Parse(words[1]));
	else if (words.Length == 3 && words[0] == "touch") main.PointerPressed(int.Parse(words[1]), int.Parse(words[2]));
	main.Update();
	main.OnGUI();
	Console.WriteLine("frame " + ++frame);
	foreach (string drawn in main.Canvas.Lines) Console.WriteLine(drawn);
	foreach (string sound in Audio.Lines) Console.WriteLine(sound);
	Audio.Lines.Clear();
}
main.Session.Close();
