/*
 * Moves the object stored under key 130 through a loop of points tochka1 to tochka8 as a
 * coroutine, logging each step through a scoped Blockly logger. Each movement is awaited before
 * the next check runs, so the moves happen one after another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using UnityEngine;
using Varwin.Types;
using Random = UnityEngine.Random;


// ReSharper disable once CheckNamespace
namespace Varwin
{
    public partial class LogicOfScene52 : SceneLogic
    {  
        private IEnumerator OnPathTargetedMovementFinishedHandler2(int wayPointIndex, object waypoint, Wrapper sender)
        {
			IBlocklyLogger logger = BlocklyLogger.EnterScope("#%x-*9?TovpPW$Nkv.Y)");
            logger.Log("Vf;J7CInXW7m!C^uL)Fw");
			// Always runs first: the object moves to tochka2 at speed 2, and the yield waits for
			// that movement coroutine to finish.
			yield return this.StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(tochka2.Value, 2));
			logger.Log("YPHW.B4X9Z45VOe|e4d:");
			// These checks are separate ifs against the same unchanged waypoint, not else-ifs, so
			// one usually matches. Example: waypoint equal to tochka4 moves the object to tochka2,
			// then to tochka5. Equal tochka values would chain several moves.
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka2.Value)))
			{
				logger.Log("?$_MaV|+f9Jirk-=Pf6d");
				yield return this.StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(tochka3.Value, 2));
			}
			logger.Log("dRsQQj5!i7NOUa==#=/-");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka3.Value)))
			{
				logger.Log("LeR_T.[jpmGfhXYL_?#F");
				yield return this.StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(tochka4.Value, 2));
			}
			logger.Log("9_;k,wS1Y.jYI(yIhsx0");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka4.Value)))
			{
				logger.Log("w/.#sCN+tDv-~ky95C=z");
				yield return this.StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(tochka5.Value, 2));
			}
			logger.Log("VB3n@)vWdxWW3qqYhn0p");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka5.Value)))
			{
				logger.Log("^ns,YE}`#.ij1#89o98N");
				yield return this.StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(tochka6.Value, 2));
			}
			logger.Log("S!TdUo8s(}sTJ{mTJl?b");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka6.Value)))
			{
				logger.Log("C,E]B-FS?v22oOIA04V{");
				yield return this.StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(tochka7.Value, 2));
			}
			logger.Log("+FewVv#@WFd[@[{xxy{k");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka7.Value)))
			{
				logger.Log("yd,JQV;DQ]YIW1tz)VY4");
				yield return this.StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(tochka8.Value, 2));
			}
			logger.Log("p|#fJH:x#K2-)9RzXJT?");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka8.Value)))
			{
				logger.Log("i26%kY7yxGyQivo(7WvV");
				// Wrap-around: tochka8 leads back to tochka1.
				yield return this.StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(tochka1.Value, 2));
			}
			logger.Log("trEjFI|w/J-8Jir@~AQG");
			if (VCompare.NotEmpty(VCompare.Equals(waypoint, tochka1.Value)))
			{
				logger.Log("8VF1J$?:8wpqV)7a})]q");
				// Passing tochka1 sends the object to tochka2 again, after the opening move to
				// tochka2.
				yield return this.StartCoroutine(Collection.Get(130).GetBehaviour<MotionBehaviour>().MoveToObjectAtSpeed(tochka2.Value, 2));
			}
            // Closes the scope opened by EnterScope. It runs only if the coroutine reaches its end
            // without being stopped.
            BlocklyLogger.ExitScope(logger);
        }
    }
}
