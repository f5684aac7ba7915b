/*
 * Coroutine handler that fills two shared values from a button press: the first qualifying press
 * stores one item from Spisok_slagaemikh in Pervoe_slagaemoe, and the second stores one in
 * Vtoroe_slagaemoe, then waits for Proverka_summi; Kolvo_slagaemikh tracks which press comes next.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;
using Varwin;
using Object = UnityEngine.Object;
namespace Varwin
{
    public partial class LogicOfScene15 : SceneLogic
    {

        private IEnumerator OnObjectUsedHandler11 (dynamic hand, Wrapper sender)
                { IBlocklyLogger logger = BlocklyLogger.EnterScope ("h)O)k5s@f9fLktban6@^");
            logger.Log ("?M%4AM#90Q)9Yj1+X}Q}");
            // The button at index 0 in Spisok_knopok never selects an item, in either branch.
            if (VCompare.NotEmpty (VCompare.NotEmpty (VCompare.Equals (Kolvo_slagaemikh.Value, 0)) && VCompare.NotEmpty (VCompare.NotEquals (VList.GetItemIndexOf (Spisok_knopok.Value, sender), 0)))) {
            logger.Log ("p%g[fvyiUuWMusG/n8:P");
            Kolvo_slagaemikh.Value = VMath.Sum (Kolvo_slagaemikh.Value, 1);
            logger.Log ("%L.I]^b#At*@/s/k~%2P");
            // Button indices are shifted down by one, so the sender at index 3 picks item 2.
            Pervoe_slagaemoe.Value = VList.GetItem (Spisok_slagaemikh.Value, VList.GetItemIndexOf (Spisok_knopok.Value, sender) - 1, false);
            } else {
            if (VCompare.NotEmpty (VCompare.NotEmpty (VCompare.Equals (Kolvo_slagaemikh.Value, 1)) && VCompare.NotEmpty (VCompare.NotEquals (VList.GetItemIndexOf (Spisok_knopok.Value, sender), 0)))) {
            logger.Log ("3KTT#Bmy,;s^;[!aLWiV");
            Vtoroe_slagaemoe.Value = VList.GetItem (Spisok_slagaemikh.Value, VList.GetItemIndexOf (Spisok_knopok.Value, sender) - 1, false);
            logger.Log ("pb^)K}mjc3@1DJ|WuDep");
            // The count goes back to 0 before the check runs, so the next press starts a new pair.
            Kolvo_slagaemikh.Value = 0;
            logger.Log ("%(tjYm]?[CuXBm-}r)xo");
            yield return StartCoroutine (Proverka_summi ());
            }
            }
            // This is reached only after Proverka_summi finishes, when that branch runs.
            BlocklyLogger.ExitScope (logger); }
    }
}
