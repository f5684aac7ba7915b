/*
 * Coroutine handlers for one zone event and two button presses, sharing the counter in
 * SilaVistrela. The zone handler returns Collection item 2 to its start position when it enters
 * the zone. The two button handlers raise or lower the counter, show the new value through item
 * 51, and then call Release on item 48 or item 50.
 */
using System.Collections.Generic;
using Varwin;
using System;
using System.Collections;
using UnityEngine;
#region

#endregion
namespace Varwin
{
    public partial class LogicOfScene6 : SceneLogic
    {
        private IEnumerator Zone_0_ObjectEnteredHandler1(Wrapper zoneTarget,Wrapper sender)
        { var logger=BlocklyLogger.EnterScope(":`I2#,l4bH)EXe;$`;Xg");
            logger.Log("yY?]y,H2}W7_!+DdSa(a");
        // Only Collection item 2 is teleported; any other object entering just logs and exits.
        if(VCompare.NotEmpty((VCompare.Equals((zoneTarget), (Collection.Get(2)))))){
            logger.Log("CGry,D[`)IEJ^.R9BSP}");
            ((dynamic)Collection.Get(2)).TeleportToStartPosition();        }
                    BlocklyLogger.ExitScope(logger);
        yield break;
        }
        private IEnumerator ButtonPressedHandler1(Wrapper sender)
        { IBlocklyLogger logger = BlocklyLogger.EnterScope("e]7d7lq(g2q,e|Y+/44,");
            logger.Log("hH}R@$D2:0kQ1:t6(Nq`");
            // No upper limit. Each yield return waits, so the text on item 51 updates before
            // Release is called on item 48.
            SilaVistrela.Value = VMath.Sum(SilaVistrela.Value, 1);
            logger.Log("EZ/{J^=4;}sLxzB8JBLS");
            yield return StartCoroutine(((dynamic)Collection.Get(51)).Text(SilaVistrela.Value));
            logger.Log("JoL~BauC3RKM~DZ=cWPa");
            yield return StartCoroutine(((dynamic)Collection.Get(48)).Release());
        BlocklyLogger.ExitScope(logger);
        }
        private IEnumerator ButtonPressedHandler2(Wrapper sender)
        { IBlocklyLogger logger = BlocklyLogger.EnterScope("!lzsG5*U*aFz(2610=D9");
            logger.Log("[mTo}f,Pe~`v#C,No^up");
            // At 0 nothing changes; at 1 the counter becomes 0. Release on item 50 runs in both
            // cases.
            if(VCompare.NotEmpty((VCompare.GreaterOrEquals((SilaVistrela.Value), (1))))){
                logger.Log("jeUTr4pZ]3xFB2VOkuF%");
            SilaVistrela.Value = VMath.Sum(SilaVistrela.Value, -1);
                logger.Log("+Lv9tMgETuS$2,^w$X:1");
                yield return StartCoroutine(((dynamic)Collection.Get(51)).Text(SilaVistrela.Value));}
            logger.Log("hb~C6t.tsjyK$AU*a/Y|");
            yield return StartCoroutine(((dynamic)Collection.Get(50)).Release());        BlocklyLogger.ExitScope(logger);
        }
    }
}
