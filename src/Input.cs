/*
 * Turns console key presses into boolean flags that other code can read and then clear. Update
 * waits on Console.ReadKey without echo, in a loop with no exit, and sets flags from both the
 * key's character code and its ConsoleKey value. Flags stay true until Reset or ResetMin clears
 * them. While GameState.captainsLogOpen is set, typing keys also edit ProgramState.typedString,
 * and their flags are cleared straight away so that typing does not act as commands. GetKeyLock
 * reports whether any of the checked flags is still set.
 */
using System;

namespace Startron
{
    class Input
    {
        /// <summary>
        /// Update only ever sets a flag to true, and it stays set until Reset or ResetMin runs, so
        /// a press is seen by anything that reads the flag before the next reset.
        /// </summary>
        public bool upKey, downKey, leftKey, rightKey;
        public bool plusKey, minusKey, enterKey, backSpaceKey, spaceKey, escapeKey;
        public bool gravKey;
        public bool aKey, bKey, cKey, dKey, eKey, fKey, gKey, hKey, iKey, jKey, kKey, lKey, mKey, nKey, oKey, pKey, qKey, rKey, sKey, tKey, uKey, vKey, wKey, yKey, zKey;
        /// <summary>
        /// ResetMin leaves F1 and F3 set and GetKeyLock ignores them, so only Reset clears them.
        /// </summary>
        public bool f1Key, f3Key;
        /// <summary>
        /// Holds the character from the latest typing key. It is not cleared by Reset or ResetMin,
        /// so it keeps its value between presses.
        /// </summary>
        public char typedKey;

        /// <summary>
        /// Never returns: each pass blocks until a key arrives, sets flags, and, while the
        /// captain's log is open, edits the typed text before going back to wait.
        /// </summary>
        public void Update(byte mode)
        {
            while (true)
            {
                ConsoleKeyInfo keyInfo = Console.ReadKey(true);

                ConsoleKey key = keyInfo.Key;

                // If key is not grav, esc, newline, backspace or an arrow...
                if (!((key == ConsoleKey.Oem8) || (key == ConsoleKey.Oem3) || (key == ConsoleKey.Escape) || (key == ConsoleKey.Enter) || (key == ConsoleKey.Backspace) || (key == ConsoleKey.Process) || (key == ConsoleKey.LeftArrow) || (key == ConsoleKey.UpArrow) || (key == ConsoleKey.RightArrow) || (key == ConsoleKey.DownArrow)))
                    typedKey = keyInfo.KeyChar;

                // Checks the character code separately from the ConsoleKey value checked below: 96
                // is the grave accent, 127 (DEL) counts as Backspace, and both 13 (CR) and 10 (LF)
                // count as Enter. When both switches match, they only set the same flag to true
                // again.
                switch ((int)keyInfo.KeyChar)
                {
                    case 96:
                        gravKey = true;
                        break;
                    case 127:
                        backSpaceKey = true;
                        break;
                    case 13:
                    case 10:
                        enterKey = true;
                        break;
                }
                switch (keyInfo.Key)
                {
                    case ConsoleKey.Oem8:
                    case ConsoleKey.Oem3:
                        gravKey = true;
                        break;
                    case ConsoleKey.F1:
                        f1Key = true;
                        break;
                    case ConsoleKey.F3:
                        f3Key = true;
                        break;

                    // With Ctrl held, Up and W act as minus and Down and S act as plus instead of
                    // moving, and they set neither the arrow nor the letter flag.
                    case ConsoleKey.UpArrow:
                        if (keyInfo.Modifiers.HasFlag(ConsoleModifiers.Control))
                            minusKey = true;
                        else
                            upKey = true;
                        break;
                    case ConsoleKey.DownArrow:
                        if (keyInfo.Modifiers.HasFlag(ConsoleModifiers.Control))
                            plusKey = true;
                        else
                            downKey = true;
                        break;
                    case ConsoleKey.LeftArrow:
                        leftKey = true;
                        break;
                    case ConsoleKey.RightArrow:
                        rightKey = true;
                        break;

                    // A, D, S and W also set the matching arrow flag, but only while the captain's
                    // log is closed, so these letters can be typed into the log without moving.
                    case ConsoleKey.A:
                        aKey = true;
                        if (!GameState.captainsLogOpen)
                            leftKey = true;
                        break;
                    case ConsoleKey.B:
                        bKey = true;
                        break;
                    case ConsoleKey.C:
                        cKey = true;
                        break;
                    case ConsoleKey.D:
                        dKey = true;
                        if (!GameState.captainsLogOpen)
                            rightKey = true;
                        break;
                    case ConsoleKey.E:
                        eKey = true;
                        break;
                    case ConsoleKey.F:
                        fKey = true;
                        break;
                    case ConsoleKey.G:
                        gKey = true;
                        break;
                    case ConsoleKey.H:
                        hKey = true;
                        break;
                    case ConsoleKey.I:
                        iKey = true;
                        break;
                    case ConsoleKey.J:
                        jKey = true;
                        break;
                    case ConsoleKey.K:
                        kKey = true;
                        break;
                    case ConsoleKey.L:
                        lKey = true;
                        break;
                    case ConsoleKey.M:
                        mKey = true;
                        break;
                    case ConsoleKey.N:
                        nKey = true;
                        break;
                    case ConsoleKey.O:
                        oKey = true;
                        break;
                    case ConsoleKey.P:
                        pKey = true;
                        break;
                    case ConsoleKey.Q:
                        qKey = true;
                        break;
                    case ConsoleKey.R:
                        rKey = true;
                        break;
                    case ConsoleKey.S:
                        if (keyInfo.Modifiers.HasFlag(ConsoleModifiers.Control))
                            plusKey = true;
                        else
                        {
                            sKey = true;
                            if (!GameState.captainsLogOpen)
                                downKey = true;
                        }
                        break;
                    case ConsoleKey.T:
                        tKey = true;
                        break;
                    case ConsoleKey.U:
                        uKey = true;
                        break;
                    case ConsoleKey.V:
                        vKey = true;
                        break;
                    case ConsoleKey.W:
                        if (keyInfo.Modifiers.HasFlag(ConsoleModifiers.Control))
                            minusKey = true;
                        else
                        {
                            wKey = true;
                            if (!GameState.captainsLogOpen)
                                upKey = true;
                        }
                        break;
                    case ConsoleKey.Y:
                        yKey = true;
                        break;
                    case ConsoleKey.Z:
                        zKey = true;
                        break;

                    // The Process key is handled the same as Enter.
                    case ConsoleKey.Process:
                    case ConsoleKey.Enter:
                        enterKey = true;
                        break;
                    case ConsoleKey.Backspace:
                        backSpaceKey = true;
                        break;
                    case ConsoleKey.OemPlus:
                    case ConsoleKey.Add:
                        plusKey = true;
                        break;
                    case ConsoleKey.OemMinus:
                    case ConsoleKey.Subtract:
                        minusKey = true;
                        break;
                    case ConsoleKey.Spacebar:
                        spaceKey = true;
                        break;
                    case ConsoleKey.Escape:
                        escapeKey = true;
                        break;
                }


                // The unbraced character check wraps the whole if/else below, so a grave, CR or LF
                // press leaves the text unchanged. DEL (127) or Backspace removes one character,
                // for example "abc" becomes "ab", and an empty string stays empty.
                if(GameState.captainsLogOpen)
                {
                    if(keyInfo.KeyChar != '`' && keyInfo.KeyChar != '\n' && keyInfo.KeyChar != '\r')
                    if (keyInfo.KeyChar == 127)
                    {
                        if (ProgramState.typedString.Length > 0)
                            ProgramState.typedString = ProgramState.typedString.Substring(0, ProgramState.typedString.Length - 1);
                    }
                    else
                    {
                        // Every key that reaches default has already refreshed typedKey in this
                        // pass, because each key that leaves typedKey unchanged has its own case
                        // here.
                        switch (keyInfo.Key)
                        {
                            case ConsoleKey.Process:
                            case ConsoleKey.Oem8:
                            case ConsoleKey.Oem3:
                                break;
                            case ConsoleKey.Backspace:
                                if (ProgramState.typedString.Length > 0)
                                    ProgramState.typedString = ProgramState.typedString.Substring(0, ProgramState.typedString.Length - 1);
                                break;

                            case ConsoleKey.Enter: break;
                            case ConsoleKey.Escape: break;
                            case ConsoleKey.LeftArrow: break;
                            case ConsoleKey.UpArrow: break;
                            case ConsoleKey.RightArrow: break;
                            case ConsoleKey.DownArrow: break;
                            default:
                                // Caps the typed text at 48 characters and drops any keys beyond
                                // that, and keys such as F1 and Tab that type no character.
                                if(ProgramState.typedString.Length < 48 && !char.IsControl(typedKey))
                                ProgramState.typedString += typedKey.ToString();
                                break;
                        }
                    }
                    // Runs for every key while the log is open and clears the letter, space, plus,
                    // minus and backspace flags. Enter, Escape, grave, F1, F3 and the arrows stay
                    // set, so they still work while typing.
                    ResetMin();
                }
            }
        }

        /// <summary>
        /// True while any flag other than F1 and F3 is set; typedKey is not checked.
        /// </summary>
        public bool GetKeyLock()
        {
            return aKey || bKey || cKey || dKey || eKey || fKey || gKey || hKey || iKey || jKey || kKey || lKey || mKey || nKey || oKey || pKey || qKey || rKey || sKey || tKey || uKey || vKey || wKey || yKey || zKey || spaceKey || plusKey || minusKey || enterKey || backSpaceKey || escapeKey || gravKey || upKey || downKey || leftKey || rightKey;
        }
        /// <summary>
        /// Clears the letters, space, plus, minus and backspace. Enter, Escape, grave, the arrows,
        /// F1 and F3 keep their state.
        /// </summary>
        void ResetMin()
        {
            plusKey = minusKey = backSpaceKey = spaceKey = aKey = bKey = cKey = dKey = eKey = fKey = gKey = hKey = iKey = jKey = kKey = lKey = mKey = nKey = oKey = pKey = qKey = rKey = sKey = tKey = uKey = vKey = wKey = yKey = zKey = false;
        }
        /// <summary>
        /// Clears every flag, including the ones ResetMin leaves set, but leaves typedKey as it is.
        /// </summary>
        public void Reset()
        {
            ResetMin();
            enterKey = upKey = downKey = leftKey = rightKey = escapeKey = gravKey = f1Key = f3Key = false;
        }
    }
}
