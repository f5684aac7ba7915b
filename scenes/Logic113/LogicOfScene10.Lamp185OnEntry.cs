/*
 * Sets the intensity and color of scene object 185 in response to a collision, logging each block
 * step inside one logger scope. The intensity comes from vklvikl and the color from svet; the two
 * choices are independent. The coroutine then yields once.
 */
using System;
using System.Collections;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours;
using Varwin.PublicAPI;
using Varwin.Types;

namespace Varwin
{
    public partial class LogicOfScene10 : SceneLogic
    {
        /// <summary>
        /// Neither collision argument is read, so the result depends only on vklvikl and svet at
        /// the moment the coroutine runs.
        /// </summary>
        IEnumerator CollisionHandler7(object first, object second)
        {
            // This scope must be closed by ExitScope before the yield, and every Log call between
            // them falls inside it.
            IBlocklyLogger blockLogger = BlocklyLogger.EnterScope("$,ao@phY:#Pfzmeg,L4*");
            blockLogger.Log("{RLP(/sG=:m~?Dnm071.");
            blockLogger.Log(";%iED(|t^Q_Gw!,31Jb_");
            // The branches map vklvikl.Value to an intensity: 0 gives 0, 1 gives 0.5, 2 gives 1
            // and 3 gives 2. For example, a value of 3 calls ChangeIntensity(2). Any other value
            // leaves the intensity unchanged.
            if (VCompare.NotEmpty(VCompare.Equals(0, vklvikl.Value)))
            {
                blockLogger.Log("f2Vf|oSy4(X$I@-gBCGy");
                Collection.Get(185).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(0);
            }
            else if (VCompare.NotEmpty(VCompare.Equals(1, vklvikl.Value)))
            {
                blockLogger.Log("p$EO$Se=4n{[[:M5NAye");
                // 0.5 is a float because it is the only fractional level; the other levels
                // are passed as ints.
                Collection.Get(185).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(0.5f);
            }
            else if (VCompare.NotEmpty(VCompare.Equals(2, vklvikl.Value)))
            {
                blockLogger.Log("x!tw^B$v/u#+1uhcbw4T");
                Collection.Get(185).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(1);
            }
            else if (VCompare.NotEmpty(VCompare.Equals(3, vklvikl.Value)))
            {
                blockLogger.Log("H:M=*bgOwMv7^4}NjJ/F");
                Collection.Get(185).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.LightBehaviour>().ChangeIntensity(2);
            }
            blockLogger.Log("wTkU8f4WDS8{++l~E(J(");
            // The color is chosen only for svet values 1, 2 and 3. Zero or any other value keeps
            // the current color, whatever intensity was just set.
            if (VCompare.NotEmpty(VCompare.Equals(1, svet.Value)))
            {
                blockLogger.Log("6(}w;;FOgdiefXV{H/*t");
                Collection.Get(185).ColorBlockly = new UnityEngine.Color(1f, 1f, 1f, 1f);
            }
            else if (VCompare.NotEmpty(VCompare.Equals(2, svet.Value)))
            {
                blockLogger.Log("-+EKr9Waat`hCV7_~KBX");
                Collection.Get(185).ColorBlockly = new UnityEngine.Color(1f, 0.71f, 0.08f, 1f);
            }
            else if (VCompare.NotEmpty(VCompare.Equals(3, svet.Value)))
            {
                blockLogger.Log("}*$Gs@^#=YGJQsX9-3]D");
                Collection.Get(185).ColorBlockly = new UnityEngine.Color(0.08f, 0.81f, 1f, 1f);
            }
            // The scope closes before the yield, so all of its logging finishes within the first
            // step.
            BlocklyLogger.ExitScope(blockLogger);
            yield return true;
        }
    }
}
