/*
 * Takes two objects it never reads and, inside one Blockly logger scope, first sets the light
 * intensity of object 183 from vklvikl and then its color from svet. The two checks are
 * independent and run in that order. All work happens before the single yield.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Varwin;
using System;
using System.Collections.Generic;
using Convert = System.Convert;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public partial class LogicOfScene10 : SceneLogic
    {
        IEnumerator CollisionHandler6(object first, object second)
        { var logger = BlocklyLogger.EnterScope("ULcuP0gR/:)${k7RR{-4");
        logger.Log("FkxU^+z0(8:k`iCZ(jzU");
        logger.Log("*ch.!5)H:xrIt%s$b#hN");
        // Values 0, 1, 2 and 3 give intensities 0, 0.5, 1 and 2. Any other value leaves the
        // intensity as it was.
        if (VCompare.NotEmpty(VCompare.Equals(0, vklvikl.Value)))
        {
        logger.Log("}cN@mrfa+E9zG=dg{Efj");
        ((dynamic)Collection.Get(183).GetBehaviour<LightBehaviour>()).ChangeIntensity(0);
        }
        else
        if (VCompare.NotEmpty(VCompare.Equals(1, vklvikl.Value)))
        {
        logger.Log("22s_BNTnn?@X9S_^{rrF");
        ((dynamic)Collection.Get(183).GetBehaviour<LightBehaviour>()).ChangeIntensity(0.5f);
        }
        else
        if (VCompare.NotEmpty(VCompare.Equals(2, vklvikl.Value)))
        {
        logger.Log("/{;Z(l+u7je]fdO7rsGT");
        ((dynamic)Collection.Get(183).GetBehaviour<LightBehaviour>()).ChangeIntensity(1);
        }
        else
        if (VCompare.NotEmpty(VCompare.Equals(3, vklvikl.Value)))
        {
        logger.Log("4ima2}qGCDL-ftv#+eHt");
        ((dynamic)Collection.Get(183).GetBehaviour<LightBehaviour>()).ChangeIntensity(2);
        }
        logger.Log("60/s9GSk{D7%oHbS7%+;");
        // Values 1, 2 and 3 each set one fixed color. Any other value, including 0, keeps the
        // current color.
        if (VCompare.NotEmpty(VCompare.Equals(1, svet.Value)))
        {
        logger.Log("z1l!5_XDS[(GqmMLbdHt");
        ((dynamic)Collection.Get(183)).ColorBlockly = new UnityEngine.Color(1f, 1f, 1f, 1f);
        }
        else
        if (VCompare.NotEmpty(VCompare.Equals(2, svet.Value)))
        {
        logger.Log("QHe)=A8uHp4a%5Gss%CA");
        ((dynamic)Collection.Get(183)).ColorBlockly = new UnityEngine.Color(1f, 0.71f, 0.08f, 1f);
        }
        else
        if (VCompare.NotEmpty(VCompare.Equals(3, svet.Value)))
        {
        logger.Log("iK,0d|ai+=kk)zJ1aTB-");
        ((dynamic)Collection.Get(183)).ColorBlockly = new UnityEngine.Color(0.08f, 0.81f, 1f, 1f);
        }
        // The scope is closed before the yield, so the coroutine finishes after one step that
        // yields true.
        BlocklyLogger.ExitScope(logger);
        yield return true;
        }
    }
}
