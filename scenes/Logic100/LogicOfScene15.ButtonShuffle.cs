/*
 * Moves each button in Spisok_knopok to a random point from Spisok_sluchainikh_tochek_poyavleniya,
 * writes the first three entries of Spisok_slagaemikh onto the first three buttons, then reassigns
 * the point list to the children of collection 153 and yields once.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Varwin.Public;
using Varwin;

namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {
    private System.Collections.IEnumerator PEremeshivanie_i_zapolnenie_knopok()
    {
        IBlocklyLogger logger = BlocklyLogger.EnterScope("X!laUL.g/fO^!q~g%/ho");
    logger.Log("z@k0^mu}4yu}wlNc-^j]");
    // The labelling loop sits inside this per-button loop, so it runs once per button and rewrites
    // the same three labels each time.
    foreach (dynamic knopka in Spisok_knopok.Value)
    {
        logger.Log("6==A6dOautGH(/FY{-3@");
        knopka.GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().TeleportTo(VList.GetRandomItem(Spisok_sluchainikh_tochek_poyavleniya.Value, true));
        logger.Log(",iCR|c^-d%tom]^QQz$H");
        dynamic start = 1;
        int end = 3;
        int step = System.Math.Abs(1);
        if (start is float)
        {
            start = (float) start;
        }
        // With start 1 and end 3 the step stays 1; the sign flip matters only when start exceeds
        // end.
        if (start > end)
        {
            step = -step;
        }
        dynamic index = start;
        // The loop fills the first three buttons from the first three addends, with zero-based
        // indexes from index - 1.
        while (index * step <= end * step)
        {
            logger.Log("5%(G+^3#ME]*]=v:+Knf");
            VList.GetItem(Spisok_knopok.Value, index - 1, false).SetTextBlockly(VList.GetItem(Spisok_slagaemikh.Value, index - 1, false));
            index = index + 1 * step;
        }
    }
    logger.Log("!*g1$!]j|)o!UPlK!Jka");
    // The reassignment comes after every button has moved, so all draws in this pass read the list
    // as it stood before.
    Spisok_sluchainikh_tochek_poyavleniya.Value = Collection.GetChildren(Collection.Get(153));
        BlocklyLogger.ExitScope(logger);
    
        yield return null;
    }

    }
}
