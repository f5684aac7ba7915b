/*
 * Sets the light intensity and the color of object 189, choosing each from the current value of
 * vklvikl and of svet. It opens a BlocklyLogger scope, logs a marker before each block it runs,
 * applies two independent chains of checks in turn, then closes the scope and yields once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Random=System.Random;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;


namespace Varwin
{ 
    public partial class LogicOfScene10 : SceneLogic    {
        
        /// <summary>
        /// Neither argument is read, so the result depends only on vklvikl and svet.
        /// </summary>
        private IEnumerator CollisionHandler5(object first, object second)
            {
        var __blk_scope = BlocklyLogger.EnterScope("3EmZ2hx#!zxfiu#0BZME");
        __blk_scope.Log("3HrMMkP]|3Fded5SnR4-");
        __blk_scope.Log("KcaF8:5d}#g=ae~a]bg!");

                // vklvikl picks the intensity: 0 gives 0, 1 gives 0.5, 2 gives 1 and 3 gives 2,
                // while any other value leaves it unchanged.
                if (VCompare.NotEmpty(VCompare.Equals(0, vklvikl.Value)))
                {
        __blk_scope.Log("F^uICm_G|SLZ`v??BmD]");

                Collection.Get(189).GetBehaviour<LightBehaviour>().ChangeIntensity(0);
                }
                else
                {
                    if (VCompare.NotEmpty(VCompare.Equals(1, vklvikl.Value)))
                    {
        __blk_scope.Log("2INyUF_y~nXt;SOFI9d5");

                    Collection.Get(189).GetBehaviour<LightBehaviour>().ChangeIntensity(0.5f);
                    }
                    else
                    {
                        if (VCompare.NotEmpty(VCompare.Equals(2, vklvikl.Value)))
                        {
        __blk_scope.Log(")N4IS`f#~T7dO5](Gi%@");

                        Collection.Get(189).GetBehaviour<LightBehaviour>().ChangeIntensity(1);
                        }
                        else
                        {
                            if (VCompare.NotEmpty(VCompare.Equals(3, vklvikl.Value)))
                            {
        __blk_scope.Log("s2%CUO6kBobuNrKMWGn`");

                            Collection.Get(189).GetBehaviour<LightBehaviour>().ChangeIntensity(2);
                            }
                        }
                    }
                }
                
        __blk_scope.Log("4iqkUNqlBK,QB#^UKX+n");

                // This chain runs whichever intensity branch was taken. svet value 1 sets white, 2
                // sets RGB (1, 0.71, 0.08), 3 sets RGB (0.08, 0.81, 1), and any other value keeps
                // the current color.
                if (VCompare.NotEmpty(VCompare.Equals(1, svet.Value)))
                {
        __blk_scope.Log("_WNq@yw9L1O(u*N~8s_r");

                Collection.Get(189).ColorBlockly = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                }
                else
                {
                    if (VCompare.NotEmpty(VCompare.Equals(2, svet.Value)))
                    {
        __blk_scope.Log("gfU2Y_6pu$,=}6hK(kW?");

                    Collection.Get(189).ColorBlockly = new Color(1.0f, 0.71f, 0.08f, 1.0f);
                    }
                    else
                    {
                        if (VCompare.NotEmpty(VCompare.Equals(3, svet.Value)))
                        {
        __blk_scope.Log("|x96}Zk9@tdmVIQPpRM{");

                        Collection.Get(189).ColorBlockly = new Color(0.08f, 0.81f, 1.0f, 1.0f);
                        }
                    }
                }
                
        // No branch returns early, so every path reaches this exit and pairs it with the
        // EnterScope at the top.
        BlocklyLogger.ExitScope(__blk_scope);

        // All the work happens before the first step of the iterator completes.
        yield return true;
        }

    }
}
