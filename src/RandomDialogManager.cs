/*
 * Copies the given lines once and returns a random one on each GetLine call, creating a new
 * System.Random every time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class RandomDialogManager : IDialogManager
{
    private readonly string[] dialogs;

    public RandomDialogManager(IEnumerable<string> dialogLines)
    {
        dialogs = dialogLines.ToArray();
    }

    public string GetLine()
    {
        return dialogs[new Random().Next(dialogs.Length)];
    }
}
