/*
 * Runs a two-level console memory game in the Small Basic text window. After the intro screens,
 * each level briefly shows the finish C (and, on level 2, a column of spikes E), then hides it
 * while the player moves an X with w, s, d and a, with ten moves per level. All state lives in
 * static Primitive fields shared by one long _Main, where the outer loop runs one level per pass
 * and the inner loop handles one input per pass. Reaching the finish raises the level and restarts
 * the outer loop, while running out of moves or stepping on a spike ends both loops.
 */
using Microsoft.SmallBasic.Library;
namespace Limited
{
    sealed class _SmallBasicProgram
    {
        /// <summary>
        /// Keeps the outer level loop running while "Yes"; a loss or passing level 2 sets it to
        /// "No".
        /// </summary>
        static Primitive executarjogo;
        static Primitive level;
        static Primitive g;
        static Primitive h;
        static Primitive f;
        /// <summary>
        /// Keeps the per-move loop running while "No"; set to "Yes" on a loss or on reaching the
        /// finish, so control falls back to the outer loop, which either starts the next level or
        /// stops.
        /// </summary>
        static Primitive fimdejogo;
        /// <summary>
        /// Moves left in the current level; only the four movement keys lower it.
        /// </summary>
        static Primitive turnos;
        /// <summary>
        /// Player column and row, counted from the start at (0,0); y grows downward.
        /// </summary>
        static Primitive x;
        static Primitive y;
        /// <summary>
        /// Blank rows drawn under the X, kept at 9 minus y so the separator line stays on the same
        /// screen row.
        /// </summary>
        static Primitive s;
        static Primitive direcao;
        static Primitive i;
        static Primitive j;
        static Primitive k;
        /// <summary>
        /// Set on each level-2 move to "Yes" when y is in the spike rows 0 to 3.
        /// </summary>
        static Primitive espinhoc2;
        static void Main()
        {
            _Main();
        }
        internal static void _Main()
        {
            Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
            executarjogo = "Yes";
            level = 1;
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("- LIMITED -");
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Saudações, seja bem-vindo ao Limited");
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Digite qualquer coisa para prosseguir...");
            // TextWindow.Read waits for a whole line, so any text followed by Enter moves the
            // intro along.
            TextWindow.Read();
            TextWindow.Clear();
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Seu Objetivo é chegar na Chegada que está Marcada com um [C]");
            TextWindow.WriteLine("Mas, ela só aparece no começo do jogo, então você deve decorar onde ela está.");
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Digite qualquer coisa para prosseguir...");
            TextWindow.Read();
            TextWindow.Clear();
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Ainda por cima, você é limitado, e só pode se mover algumas vezes");
            TextWindow.WriteLine("Se você se mover mais do que isso, você perde.");
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Digite qualquer coisa para prosseguir...");
            TextWindow.Read();
            TextWindow.Clear();
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Para se mover, apenas escreva:");
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine(" w - Para ir para cima");
            TextWindow.WriteLine(" s - Para ir para baixo");
            TextWindow.WriteLine(" d - Para ir para direita");
            TextWindow.WriteLine(" a = Para ir para esquerda");
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Digite qualquer coisa para prosseguir...");
            TextWindow.Read();
            TextWindow.Clear();
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Vamos Comerçar!");
            TextWindow.WriteLine(" ");
            TextWindow.WriteLine("Digite qualquer coisa para prosseguir...");
            TextWindow.Read();

            while (executarjogo == "Yes")
            {
                TextWindow.Clear();
                if (level == 1)
                {
                    TextWindow.WriteLine(" ");
                    TextWindow.WriteLine("- LIMITED -  /  Revelação da Chegada");
                    TextWindow.WriteLine(" ");
                    TextWindow.WriteLine(" ");
                    // Writes 11 spaces, putting C in column 11; the player loop puts the X after
                    // x+1 spaces, so this finish matches x = 10, and the four lines above match
                    // the row the X takes at y = 0.
                    for (g = 0; g<=10; g = g + 1)
                    {
                        TextWindow.Write(" ");
                    }
                    TextWindow.WriteLine("C");
                    for (h = 0; h<=10; h = h + 1)
                    {
                        TextWindow.WriteLine(" ");
                    }
                    // Level 1 has no Read after this prompt, so the first Read of the move loop
                    // does the waiting, and whatever is typed there counts as the first move.
                    TextWindow.WriteLine("Digite qualquer coisa para prosseguir...");

                }
                if (level == 2)
                {
                    TextWindow.WriteLine(" ");
                    TextWindow.WriteLine("- LIMITED -  /  Revelação da Chegada");
                    TextWindow.WriteLine(" ");
                    TextWindow.WriteLine(" ");
                    // Seven spaces, so this finish matches x = 6 at y = 0.
                    for (g = 0; g<=6; g = g + 1)
                    {
                        TextWindow.Write(" ");
                    }
                    TextWindow.WriteLine("C");
                    for (h = 0; h<=10; h = h + 1)
                    {
                        TextWindow.WriteLine(" ");
                    }
                    TextWindow.WriteLine("Digite qualquer coisa para prosseguir...");
                    TextWindow.Read();
                    TextWindow.Clear();
                    TextWindow.WriteLine(" ");
                    TextWindow.WriteLine("- LIMITED -  /  Revelação dos Espinhos");
                    TextWindow.WriteLine(" ");
                    TextWindow.WriteLine(" ");
                    // First spike in column 4, which the X reaches at x = 3; with the three rows
                    // from the next loop, the spikes cover y = 0 to 3, the same rows the spike
                    // check tests.
                    for (h = 0; h<=3; h = h + 1)
                    {
                        TextWindow.Write(" ");
                    }
                    TextWindow.WriteLine("E");
                    for (f = 0; f<=2; f = f + 1)
                    {
                        for (h = 0; h<=3; h = h + 1)
                        {
                            TextWindow.Write(" ");
                        }
                        TextWindow.WriteLine("E");
                    }
                    for (h = 0; h<=6; h = h + 1)
                    {
                        TextWindow.WriteLine(" ");
                    }
                    TextWindow.WriteLine("Digite qualquer coisa para prosseguir...");
                    TextWindow.Read();
                }
                // Reset on every pass of the outer loop, so each level starts at (0,0) with ten
                // moves.
                fimdejogo = "No";
                turnos = 10;
                x = 0;
                y = 0;
                s = 9;

                while (fimdejogo == "No")
                {
                    // Input other than w, s, d or a costs no move, but it still clears and redraws
                    // the board.
                    direcao = TextWindow.Read();
                    TextWindow.Clear();
                    TextWindow.WriteLine(" ");
                    TextWindow.WriteLine("- LIMITED -");
                    TextWindow.WriteLine(" ");
                    if (direcao == "w")
                    {
                        // Moving up lowers y and raises s by one, keeping s + y at 9; moving down
                        // does the opposite.
                        y = y - 1;
                        s = s + 1;
                        turnos = turnos - 1;
                    }
                    if (direcao == "s")
                    {
                        y = y + 1;
                        s = s - 1;
                        turnos = turnos - 1;
                    }
                    if (direcao == "d")
                    {
                        x = x + 1;
                        turnos = turnos - 1;
                    }
                    if (direcao == "a")
                    {
                        x = x - 1;
                        turnos = turnos - 1;
                    }
                    // Draws y+1 blank lines, then x+1 spaces before the X, then s+1 blank lines.
                    // With s = 9 − y that totals 12 lines whenever y ≥ −1; for example, y = 2
                    // gives 3 lines above and 8 below. For y below −1 or x below 0 these loops
                    // write nothing, so the X stays at the top or left edge.
                    for (i = 0; i<=y; i = i + 1)
                    {
                        TextWindow.WriteLine(" ");
                    }
                    for (j = 0; j<=x; j = j + 1)
                    {
                        TextWindow.Write(" ");
                    }
                    TextWindow.WriteLine("X");
                    for (k = 0; k<=s; k = k + 1)
                    {
                        TextWindow.WriteLine(" ");
                    }
                    TextWindow.WriteLine("----------------------------------------");
                    TextWindow.WriteLine(" ");
                    TextWindow.WriteLine("Qual direção devo seguir?    /    Turnos: " + turnos + "    /    Cordenada: X - " + x + " e Y - " + y);
                    TextWindow.WriteLine(" ");
                    // Runs before the finish test. Reaching the finish on the tenth move, such as
                    // ten d presses on level 1, sets executarjogo to "No" here, but the finish
                    // block below sets it back to "Yes", so that still counts as a pass.
                    if (turnos == 0)
                    {
                        TextWindow.Clear();
                        TextWindow.WriteLine(" ");
                        TextWindow.WriteLine("VOCÊ PERDEU");
                        TextWindow.WriteLine(" ");
                        TextWindow.WriteLine("-----------------");
                        TextWindow.WriteLine(" ");
                        fimdejogo = "Yes";
                        executarjogo = "No";
                    }
                    if (level == 2)
                    {
                        espinhoc2 = "No";
                        // Spikes sit in column 3 on rows 0 to 3. The shortest way around goes up
                        // to y = −1: w, six d, then s, which is eight moves within the ten. Going
                        // below takes fourteen.
                        if (y == 0 || y == 1 || y == 2 || y == 3)
                        {
                            espinhoc2 = "Yes";

                        }
                        // A hit sets both flags and ends the game; the finish test below cannot
                        // also match, because it needs x = 6.
                        if (espinhoc2 == "Yes" && x == 3)
                        {
                            TextWindow.Clear();
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("VOCÊ PERDEU");
                            TextWindow.WriteLine(" ");

                            TextWindow.WriteLine("-----------------");
                            TextWindow.WriteLine(" ");
                            fimdejogo = "Yes";
                            executarjogo = "No";
                        }
                    }
                    // && binds tighter than ||, so this means: the finish column for the current
                    // level, and y = 0 in either case.
                    if ((level == 1 && x == 10 || level == 2 && x == 6) && y == 0)
                    {
                        TextWindow.Clear();
                        TextWindow.WriteLine(" ");
                        TextWindow.WriteLine("- VOCÊ PASSOU -");
                        TextWindow.WriteLine("Você achou a Chegada e passo para o nivel 2");
                        TextWindow.WriteLine(" ");
                        TextWindow.WriteLine("-----------------");
                        TextWindow.WriteLine(" ");
                        TextWindow.WriteLine("Digite qualquer coisa para continuar");
                        TextWindow.Read();
                        // With both flags set, the inner loop ends and the outer loop starts the
                        // next level using the reset values above.
                        executarjogo = "Yes";
                        fimdejogo = "Yes";
                        level = level + 1;
                        // No level 3 board exists in the checks above, so reaching it stops the
                        // outer loop.
                        if (level == 3)
                        {
                            executarjogo = "No";
                        }
                        // The level-2 rule screens show only once, between passing level 1 and the
                        // level-2 reveal.
                        if (level == 2)
                        {
                            TextWindow.Clear();
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("- NIVEL 2 -");
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("Você passou de nivel, agora as coisas vão dificultar");
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("Digite qualquer coisa para continuar");
                            TextWindow.Read();
                            TextWindow.Clear();
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("Vamos ver se você se consegue lidar com espinhos");
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("Digite qualquer coisa para continuar");
                            TextWindow.Read();
                            TextWindow.Clear();
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("Eles aparecem no começo da fase, que nem a chegada");
                            TextWindow.WriteLine("Mas, se você pisar você perde");
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("Digite qualquer coisa para continuar");
                            TextWindow.Read();
                            TextWindow.Clear();
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("A chave da vitória é decorar onde eles ficam, Boa Sorte");
                            TextWindow.WriteLine(" ");
                            TextWindow.WriteLine("Digite qualquer coisa para continuar");
                            TextWindow.Read();
                        }
                    }
                }
            }

            // Reached once executarjogo is "No", whether after a loss or after passing level 2.
            TextWindow.PauseIfVisible();
            Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();

        }
    }
}
