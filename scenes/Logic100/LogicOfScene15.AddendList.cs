/*
 * Coroutine that fills Spisok_slagaemikh over five passes: slot 0 gets Pervoe_slagaemoe, slot 1
 * gets Vtoroe_slagaemoe, and slots 2 to 4 get random integers. After each write it waits for
 * PEremeshivanie_i_zapolnenie_knopok to finish before starting the next pass, so that coroutine
 * runs five times in all. The whole run sits inside one logger scope.
 */
using System;
using Varwin;
using UnityEngine;
using VarwinCore;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
        private System.Collections.IEnumerator Sozdanie_spiska_slagaemikh()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("~wNWK6;Ve)lx,}zkX7|?");
            logger.Log("rmDs9tS../.=oiF.[r^{");
            dynamic n = 1;
            int i_end = 5;
            int i_inc = Math.Abs(1);
            if (n is float)
            {
                n = (float) n;
            }

            // Here n is 1 and i_end is 5, so the step stays +1 and the loop tests i <= 5, giving i
            // = 1, 2, 3, 4, 5.
            if (n > i_end)
                i_inc = -i_inc;

            for (dynamic i = n; (i_inc >= 0 ? i <= i_end : i >= i_end); i += i_inc)
            {
                logger.Log("w(WDaU1mb2KAJ,,[|?2,");
                if (VarwinCore.VCompare.NotEmpty(VarwinCore.VCompare.Equals(i, 1)))
                {
                    logger.Log("^=3KA;vNUTQSk)KzuXt1");
                    VarwinCore.VList.SetItem(Spisok_slagaemikh.Value, 0, Pervoe_slagaemoe.Value, false);
                }
                else if (VarwinCore.VCompare.NotEmpty(VarwinCore.VCompare.Equals(i, 2)))
                {
                    logger.Log("}9X|DRkiwXVo6@b.3QrL");
                    VarwinCore.VList.SetItem(Spisok_slagaemikh.Value, 1, Vtoroe_slagaemoe.Value, false);
                }
                else if (VarwinCore.VCompare.NotEmpty(VarwinCore.VCompare.Greater(i, 2)))
                {
                    logger.Log("yZ~!}nl1+oMcS31`cvR_");
                    // SetItem counts from 0, so i = 3, 4, 5 write indices 2, 3, 4. The value's
                    // upper bound is half of Tekushchee_chislo.
                    VarwinCore.VList.SetItem(Spisok_slagaemikh.Value, i - 1, VarwinCore.VMath.RandomInt(1, VarwinCore.VMath.Division(Tekushchee_chislo.Value, 2)), false);
                }

                logger.Log("t=Es{u1s52I,ej=vmwns");
                // Yielding the started coroutine holds this loop until the shuffle-and-fill pass
                // completes, so each pass sees the list after the current write.
                yield return StartCoroutine(PEremeshivanie_i_zapolnenie_knopok());
            }
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
    }
}
