/*
 * Runs the built game as a separate process and checks its console text against scripted play.
 * Each test makes a Game: its constructor starts the program and gathers output lines on a
 * background reader, and Type queues input lines. See polls the gathered text until the expected
 * piece appears after the previous match, so See calls must follow the order in which the text is
 * printed. Ends waits for the process to exit, and Dispose kills it if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace Limited.Tests
{
    public class GameTests
    {
        [Fact]
        public void LevelOnesFinishOnTheLastTurnLeadsToLevelTwo()
        {
            using (var game = new Game())
            {
                // Five empty lines pass the intro. "x" is expected to spend no turn, since turns
                // are still 10 at (0,0) below. The ten "d" moves take X from 0 to 10 as turns fall
                // from 10 to 0.
                game.Type("", "", "", "", "", "x", "d", "d", "d", "d", "d", "d", "d", "d", "d", "d");
                game.See(" \n           C\n");
                game.See("Turnos: 10    /    Cordenada: X - 0 e Y - 0");
                game.See("Turnos: 9    /    Cordenada: X - 1 e Y - 0");
                game.See("Turnos: 0    /    Cordenada: X - 10 e Y - 0");
                game.See("- VOCÊ PASSOU -");
                game.Type("");
                game.See("- NIVEL 2 -");
            }
        }

        [Fact]
        public void EachMoveSpendsATurnAndTheLastOneLoses()
        {
            using (var game = new Game())
            {
                // Ten moves from 10 turns: "w" gives Y -1 and "s" undoes it, so up is negative Y.
                // The tenth move, "s", ends back at (0,0) with 0 turns and a loss.
                game.Type("", "", "", "", "", "w", "s", "a", "d", "w", "s", "a", "d", "w", "s");
                game.See("Turnos: 9    /    Cordenada: X - 0 e Y - -1");
                game.See("Turnos: 8    /    Cordenada: X - 0 e Y - 0");
                game.See("Turnos: 7    /    Cordenada: X - -1 e Y - 0");
                game.See("Turnos: 6    /    Cordenada: X - 0 e Y - 0");
                game.See("Turnos: 0    /    Cordenada: X - 0 e Y - 0");
                game.See("VOCÊ PERDEU");
                game.Type("");
                Assert.True(game.Ends());
            }
        }

        [Fact]
        public void LevelTwoShowsItsFinishAndSpikesAndASpikeEndsTheGame()
        {
            using (var game = Game.AtLevelTwo())
            {
                game.See(" \n       C\n");
                game.See("    E\n    E\n    E\n    E\n");
                // One step down and three right reach (3,1), where a loss is expected.
                game.Type("s", "d", "d", "d");
                game.See("Cordenada: X - 3 e Y - 1");
                game.See("VOCÊ PERDEU");
                game.Type("");
                Assert.True(game.Ends());
            }
        }

        [Fact]
        public void LevelTwoIsPassedAtTheFinishItShowsAndTheGameEnds()
        {
            using (var game = Game.AtLevelTwo())
            {
                game.Type("w", "d", "d", "d", "d", "s", "d", "d");
                game.See("Cordenada: X - 6 e Y - 0");
                game.See("- VOCÊ PASSOU -");
                game.Type("", "");
                Assert.True(game.Ends());
            }
        }

        [Fact]
        public void LevelTwoLosesOnlyWhereTheSpikesWereShown()
        {
            using (var game = Game.AtLevelTwo())
            {
                // Five steps down, then four right, pass (3,5) and stop at (4,5); only text
                // printed by then is checked.
                game.Type("s", "s", "s", "s", "s", "d", "d", "d", "d");
                game.See("Cordenada: X - 3 e Y - 5");
                game.See("Cordenada: X - 4 e Y - 5");
                var shown = game.Output();
                // Cutting from the level 2 heading limits the check to level 2's output.
                Assert.DoesNotContain("VOCÊ PERDEU", shown.Substring(shown.IndexOf("- NIVEL 2 -")));
            }
        }
    }

    // Runs the built game as a player does: lines typed at its standard input, its standard output read.
    sealed class Game : IDisposable
    {
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();
        private int seen;

        public Game()
        {
            // Runs Limited.dll through the dotnet host, expecting it beside the test assembly.
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Limited.dll"));
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            // UTF-8 decoding lets accented text such as "VOCÊ" match the expected strings.
            start.StandardOutputEncoding = Encoding.UTF8;
            process = Process.Start(start);
            process.OutputDataReceived += (sender, line) =>
            {
                // The handler runs on a reader thread while See and Output read on the test
                // thread, so both lock the same builder.
                lock (output)
                {
                    output.Append(line.Data).Append('\n');
                }
            };
            process.BeginOutputReadLine();
        }

        // Past the intro, level 1's finish at (10,0), level 2's intro and its two reveals.
        public static Game AtLevelTwo()
        {
            var game = new Game();
            game.Type("", "", "", "", "", "d", "d", "d", "d", "d", "d", "d", "d", "d", "d");
            // Types ahead without waiting; the lines sit in the input pipe until the game reads
            // them.
            game.Type("", "", "", "", "", "", "");
            game.See("- NIVEL 2 -");
            return game;
        }

        public void Type(params string[] lines)
        {
            foreach (var line in lines)
            {
                process.StandardInput.WriteLine(line);
            }
            // Flushing sends the lines to the game now rather than leaving them in the writer's
            // buffer.
            process.StandardInput.Flush();
        }

        // Waits until the text appears after what was seen before.
        public void See(string text)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (true)
            {
                var shown = Output();
                var found = shown.IndexOf(text, seen, StringComparison.Ordinal);
                if (found >= 0)
                {
                    // Moving seen past the match makes the next See search only later text, so a
                    // repeated string must be printed again to match.
                    seen = found + text.Length;
                    return;
                }
                if (DateTime.UtcNow > deadline)
                {
                    // Assert.Fail throws, which ends the loop and the test.
                    Assert.Fail("Not shown: " + text + "\nShown after the last text seen:\n" + shown.Substring(seen));
                }
                Thread.Sleep(20);
            }
        }

        public string Output()
        {
            lock (output)
            {
                return output.ToString();
            }
        }

        public bool Ends()
        {
            // Gives false if the game is still running after 30 seconds.
            return process.WaitForExit(30000);
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.Dispose();
        }
    }
}
