/*
 * Builds random scramble strings for 3x3 and 2x2 puzzles by picking face turns uniformly from a
 * fixed move list.
 */
using System;
namespace dorlabex
{
    class Scrambles
    {
        public static string s333(string scram)
        {
            Random r = new Random();
            string[] scrm = { "U ", "U' ", "U2 ", "D ", "D' ", "D2 ", "L ", "L' ", "L2 ", "R ", "R' ", "R2 ", "F ", "F' ", "F2 ", "B ", "B' ", "B2 " };
            scram = "";
            // Each token ends in a space, so 20 picks give 40 to 60 characters, with a trailing
            // space.
            for (int i = 0; i < 20; i++) { int x1 = r.Next(18); scram += scrm[x1]; }

            return scram;
        }
        public static string s222(string scram)
        {
            Random r = new Random();
            string[] scrm = { "U ", "U' ", "U2 ", "R ", "R' ", "R2 ", "F ", "F' ", "F2 " };
            scram = "";
            // 15 picks from the 9 moves give 30 to 45 characters.
            for (int i = 0; i < 15; i++) { int x1 = r.Next(scrm.Length); scram += scrm[x1]; }

            return scram;
        }
    }

}
