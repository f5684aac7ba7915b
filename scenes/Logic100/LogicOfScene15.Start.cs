/*
 * Runs when the scene starts: Start launches Control and Zapolnenie_piramidy as coroutines and
 * waits until both have lowered runningCoroutinesCounter. Zapolnenie_piramidy gathers ten point
 * values into Piramida_treugolnik in one step. Control resets the scene variables, fills
 * Spisok_chisel with three random numbers and then waits for Razbivka_chisla to finish before
 * reporting done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        private IEnumerator Zapolnenie_piramidy()
        {
            var logger = BlocklyLogger.EnterScope("w]rkc^8~D4jR{Z{ov$Af");
            logger.Log("1wK1ca!W.WTN|[a3ss5|");
            logger.Log("RB{cq*Sq|Iebr~{SUo~Y");
            // Replaces Piramida_treugolnik with a new list rather than adding to it, so the order
            // of the ten points is fixed by this line.
            Piramida_treugolnik.Value = new List<dynamic>() { Tochka_piramida1.Value, Tochka_piramida_2.Value, Tochka_piramida3.Value, Tochka_piramida4.Value, Tochka_piramida5.Value, Tochka_piramida6.Value, Tochka_piramida7.Value, Tochka_piramida8.Value, Tochka_piramida9.Value, Tochka_piramida10.Value };
            BlocklyLogger.ExitScope(logger);
            // Lowered before the final yield, so Start's wait loop can see this routine as
            // finished on its next frame.
            runningCoroutinesCounter--;
            yield return null;
        }

        public IEnumerator Control()
        {
            var logger = BlocklyLogger.EnterScope("Z%_,J415C9P#J!QTyI-y");
            logger.Log("UuVI4q9_NcSY(=Zow8h%");
            logger.Log("w]soec)83^iLtF8+2upp");
            // Resets the state first so the steps below start from zero counts and an empty
            // Spisok_chisel.
            rezultat.Value = 0;
            logger.Log("Vi-uEQF`Zj~2h;7YM#8,");
            Spisok_knopok.Value = Collection.GetChildren(Collection.Get(145));
            logger.Log("Lit%Rx]W#/TdL#{GZE7d");
            Spisok_sluchainikh_tochek_poyavleniya.Value = Collection.GetChildren(Collection.Get(153));
            logger.Log("Y)5,QxKWmwq3{rdtBuI]");
            Spisok_chisel.Value = new List<dynamic>() { };
            logger.Log(";+o?)w/]wHzS}ahH_A)`");
            Spisok_slagaemikh.Value = lists_repeat(1, 5);
            logger.Log("7d.TwDXA2hE*D@v,5/Qc");
            Kolvo_slagaemikh.Value = 0;
            logger.Log(")O_z-{vL(MSqHC)!LEyz");
            // Counts index_slag from 1 up to 3: 1 is not above 3, so direction stays +1. The list
            // is written at positions 0, 1 and 2.
            dynamic index_slag = 1;
            int number_to_check = 3;
            int direction = Math.Abs(1);
            if (index_slag is float) index_slag = (float)index_slag;
            if (index_slag > number_to_check) direction = -direction;
            while (direction < 0 ? index_slag >= number_to_check : index_slag <= number_to_check)
            {
                logger.Log("/S2IsP4vk4MnT$nr!#BW");
                VList.SetItem(Spisok_chisel.Value, (index_slag - 1), VMath.RandomInt(1, 20), true);
                index_slag = (index_slag + direction);
            }
            logger.Log("W[q+^s-$$~%kH(@9bYx$");
            // Yielding the started coroutine makes Control wait here until Razbivka_chisla has
            // finished.
            yield return StartCoroutine(Razbivka_chisla());
            BlocklyLogger.ExitScope(logger);
            // Lowered only after Razbivka_chisla returns, so Start keeps waiting through that
            // whole step.
            runningCoroutinesCounter--;
            yield return null;
        }

        private int runningCoroutinesCounter;

        /// <summary>
        /// Starts the start routines and waits until each has lowered
        /// runningCoroutinesCounter, so the counter must be raised once before every StartCoroutine
        /// and lowered once at the end of every routine, or this loop never ends.
        /// </summary>
        private IEnumerator Start()
        {
            runningCoroutinesCounter = 0;
            runningCoroutinesCounter++;
            StartCoroutine(Control());
            runningCoroutinesCounter++;
            StartCoroutine(Zapolnenie_piramidy());
            while (runningCoroutinesCounter > 0)
            {
                yield return null;
            }

            yield return true;
        }
    }
}
