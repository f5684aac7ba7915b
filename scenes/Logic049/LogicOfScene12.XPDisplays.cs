/*
 * Runs as an endless coroutine that writes the current XP value into the text of five scene
 * objects every frame. When XP becomes 8, it deactivates five other objects and moves one object
 * along the Y axis.
 */
using System;
using System.Collections;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin;
using Varwin.Public;
using UnityEngine;
using VarwinCore;

namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic
    {

        private IEnumerator ShowXPOnDisplays ()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope ("`;M!D-TKxaTQ,dos1)B{");
            logger.Log ("DiJynvs1fd2VmvzK(x1W");
            // Holds the previous frame's test result. It starts false, so if XP is already 8 on
            // the first pass, the action runs at once.
            bool atEight = false;
            while (true)
            {
                logger.Log ("RiczuaQr4_wH))IZG(Bc");
                Collection.Get (15).SetTextBlockly (XP.Value)
                    ;
                logger.Log ("2*`l@Q:KUm+uqQ3OtI_e");
                Collection.Get (240).SetTextBlockly (XP.Value)
                    ;
                logger.Log ("7xuaTUiT1~3SOcssNf3z");
                Collection.Get (252).SetTextBlockly (XP.Value)
                    ;
                logger.Log ("RXW50GQ5KC^XmZ@u##zb");
                Collection.Get (340).SetTextBlockly (XP.Value)
                    ;
                logger.Log ("Ea#23*BuJH?@MR-2Mh2S");
                Collection.Get (376).SetTextBlockly (XP.Value)
                    ;
                logger.Log ("k~%h-WZ4;tpm^TBs$eG*");
                // The test runs every frame, but the objects are hidden and the move runs only
                // when XP changes to 8, not again while it stays there.
                bool isEight = VCompare.NotEmpty (VCompare.Equals (XP.Value, 8));
                if (isEight && !atEight)
                {
                    logger.Log ("4(_fkNnDLx:[G81q^O[_");
                    Collection.Get (227).Deactivate ();
                    logger.Log ("*%#hMlrS{R%}Yb856t@|");
                    Collection.Get (230).Deactivate ();
                    logger.Log ("%t#.+z)67cSH[8`Fr7m`");
                    Collection.Get (233).Deactivate ();
                    logger.Log ("zKAr4g#CN@M||V#Yq@,N");
                    Collection.Get (236).Deactivate ();
                    logger.Log ("YO7Z:M^g3:s{zT]Barvu");
                    Collection.Get (239).Deactivate ();
                    logger.Log ("PW{^Wm?}w)M`k8^++Sb%");
                    // The loop pauses here until the move coroutine finishes, so the five displays
                    // are not refreshed while the object moves.
                    yield return StartCoroutine (Collection.Get (333).GetBehaviour<MotionBehaviour> ().MoveByAxisAtDistance (MotionBehaviour.Axis.Y, 3, 3));
                }
                // This updates after any move. If XP leaves 8 and later returns to it, the objects
                // are deactivated and the move runs again.
                atEight = isEight;
                // Waiting one frame here keeps the endless loop from blocking the frame.
                yield return null;
            }
        }
    }
}
