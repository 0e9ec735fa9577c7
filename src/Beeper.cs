using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Startron
{
    /// <summary>
    /// Plays interface beeps on its own thread so that the game never waits for them. Beeps are
    /// heard on Windows only; elsewhere Console.Beep cannot take a tone, and a bell character would
    /// disturb curses, so a queued beep is a silent wait of the same length.
    /// </summary>
    class Beeper
    {
        public volatile bool running = true;

        private readonly ConcurrentQueue<(int frequency, int duration)> queue = new ConcurrentQueue<(int frequency, int duration)>();

        /// <summary>
        /// Plays queued beeps until running is cleared, sleeping 1 ms when idle.
        /// </summary>
        public void Update()
        {
            while (running)
            {
                if (queue.TryDequeue(out (int frequency, int duration) beep))
                {
#pragma warning disable CA1416
                    if (ProgramUtil.isWindows) Console.Beep(beep.frequency, beep.duration);
#pragma warning restore CA1416
                    else Thread.Sleep(beep.duration);
                }
                else
                {
                    Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// Queues a beep; does nothing while the beeper option is off.
        /// </summary>
        public void Beep(int frequencyHz, int durationMs)
        {
            if (!GameState.beeperOn) return;
            queue.Enqueue((frequencyHz, durationMs));
        }

        public void BeepAcknowledge()
        {
            Beep(880, 40);
        }

        public void BeepError()
        {
            Beep(196, 120);
        }

        public void BeepMessage()
        {
            Beep(660, 60);
        }
    }
}
