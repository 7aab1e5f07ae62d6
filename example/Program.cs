// The start: loads the Menu and answers typed actions, one a line, until the input ends.
using System;
using System.Globalization;

// The menu is loaded before any input is read, so the first typed action already finds its buttons
// on screen.
Host.Load("Menu");
string line;
while ((line = Console.ReadLine()) != null)
{
	// Splitting with empty entries removed lets extra spaces pass, and a blank line gives no words
	// and is skipped.
	var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0) continue;
	try
	{
		// Number parses the last word in the invariant culture, so "wait 0.5" reads the same on
		// any machine; "wait" alone parses "wait" itself and throws FormatException.
		float Number() => float.Parse(w[^1], CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "click": Console.WriteLine(Host.Click(w[1]) ? "clicked " + w[1] : "nothing happened"); break;
			case "drag": Console.WriteLine(Host.Drag(w[1], Number()) ? "dragged " + w[1] : "nothing happened"); break;
			case "wait": Host.Wait(Number()); break;
			case "shoot": Console.WriteLine(Host.Shoot() ? "hit" : "no zombie to hit"); break;
			case "event": Host.Event(w[1]); break;
			case "touch": if (!Host.Touch(w[1])) Console.WriteLine("nothing tagged " + w[1]); break;
			case "show": Host.Show(); break;
			// An unknown action throws here, and a missing NAME throws IndexOutOfRangeException at
			// w[1]; both reach the catch that prints the usage line.
			default: throw new FormatException();
		}
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
	{
		Console.WriteLine("actions: click NAME, drag NAME VALUE, wait SECONDS, shoot, event NAME, touch TAG, show");
	}
}
