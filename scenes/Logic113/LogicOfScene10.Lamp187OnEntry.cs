/*
 * Sets the light intensity and the color of the object with id 187 from two scene values, vklvikl
 * and svet, inside one logger scope. The method runs as a coroutine: it enters the scope, applies
 * both settings in the same step, closes the scope and yields once.
 */
using System;
using Varwin;
using Varwin.Public;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Varwin.Core.Behaviours.ConstructorLib;
using Object = System.Object;

namespace Varwin
{
    public partial class LogicOfScene10 : SceneLogic
    {
        /// <summary>
        /// first and second are never read. The result depends only on vklvikl.Value and svet.Value
        /// at the moment the coroutine runs.
        /// </summary>
        private IEnumerator CollisionHandler8(dynamic first, dynamic second)
        {
            // The scope opened here is closed at the end, before the yield, so no code path leaves
            // it open.
            IBlocklyLogger __logger = BlocklyLogger.EnterScope("mtNMzqpv5!USntvGrB)%");
            __logger.Log("#/7v2GY+VA:X)7s4G1Bj");
            __logger.Log("9z/)j-t.ZfKWosgZ{(+#");
            // The level maps to intensity: 0 gives 0, 1 gives 0.5, 2 gives 1 and 3 gives 2. Any
            // other value leaves the intensity as it was.
            if (VCompare.NotEmpty(VCompare.Equals(0, vklvikl.Value)))
                {
                __logger.Log("uo%sYxR^YIN4OIVJjY6U");
                (Collection.Get(187).GetBehaviour<LightBehaviour>() as dynamic).ChangeIntensity(0);
                } else {
                if (VCompare.NotEmpty(VCompare.Equals(1, vklvikl.Value)))
                    {
                    __logger.Log("oZ1x9REdS}sR[=BIDV=r");
                    (Collection.Get(187).GetBehaviour<LightBehaviour>() as dynamic).ChangeIntensity(0.5f);
                    } else {
                    if (VCompare.NotEmpty(VCompare.Equals(2, vklvikl.Value)))
                        {
                        __logger.Log("rv$H.K6ts%zm%Pp;c7UG");
                        (Collection.Get(187).GetBehaviour<LightBehaviour>() as dynamic).ChangeIntensity(1);
                        } else {
                        if (VCompare.NotEmpty(VCompare.Equals(3, vklvikl.Value)))
                            {
                            __logger.Log("%7hL/[0JA(;Uu]n8Zv;K");
                            (Collection.Get(187).GetBehaviour<LightBehaviour>() as dynamic).ChangeIntensity(2);
                            }}}}
            __logger.Log("T2OEM5H88QVRk8!Gq.3|");
            // Level 1 sets white (1, 1, 1). Levels 2 and 3 set fixed RGB values, all fully opaque.
            // Any other value, including 0, keeps the current color.
            if (VCompare.NotEmpty(VCompare.Equals(1, svet.Value)))
                {
                __logger.Log("z]Nm+BrJ:5{B@]fnE5X_");
                (Collection.Get(187) as dynamic).ColorBlockly = new Color(1f, 1f, 1f, 1f);
                } else {
                if (VCompare.NotEmpty(VCompare.Equals(2, svet.Value)))
                    {
                    __logger.Log("rs;12KXj|!9o|o5`t=3K");
                    (Collection.Get(187) as dynamic).ColorBlockly = new Color(1f, 0.71f, 0.08f, 1f);
                    } else {
                    if (VCompare.NotEmpty(VCompare.Equals(3, svet.Value)))
                        {
                        __logger.Log("[?Q[Yc)2Q3G_5xy2U%vT");
                        (Collection.Get(187) as dynamic).ColorBlockly = new Color(0.08f, 0.81f, 1f, 1f);
                        }}}
            BlocklyLogger.ExitScope(__logger);
            // The coroutine finishes after this single yield of true.
            yield return true;
        }
    }
}
