/*
 * Reacts to an object entering zone 0 as a coroutine. When the zone target is item 99, it forces a
 * left-hand drop on item 2, adds one to the shared rezultat_myachei count and shows it on item
 * 111. At five it shows praise on item 102 and stops item 99's movement. Any other target shows a
 * retry message and subtracts one.
 */
using System;
using System.Collections;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
    public partial class LogicOfScene52: SceneLogic
    {
        IEnumerator Zone_0_ObjectEnteredHandler3(Wrapper zoneTarget, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("MBVEHf8$JWO0-5+5P6AT");
            logger.Log("}VE*C3QzL~,_c.//m_o]");
            if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Collection.Get(99))))
            {
                logger.Log("EPW^u}YN|o-@#zF^?i`T");
                // Waits for the left-hand drop to finish before the count is raised and shown.
                yield return StartCoroutine(((dynamic)Collection.Get(2)).ForceDropObjectInLeftHand());
                logger.Log("U^WMcdd}$+fWc*P3CrS`");
                // The count persists across calls, so a 4 becomes 5 here and meets the check
                // below.
                rezultat_myachei.Value = VMath.Sum(rezultat_myachei.Value, 1);
                logger.Log("IdSOK;5rGg=emQ2{_?!b");
                ((dynamic)Collection.Get(111)).SetTextBlockly(VString.Concat("Количество мячей: ", System.Environment.NewLine, rezultat_myachei.Value));
                logger.Log("(vipFP|;;Q%8M2?)3QX,");
                // Exact equality means a miss after reaching 5 brings the count back to 4, and the
                // next hit fires this again.
                if (VCompare.NotEmpty(VCompare.Equals(rezultat_myachei.Value, 5)))
                {
                    logger.Log("DYRdJme`]Z~%.0!Va_im");
                    ((dynamic)Collection.Get(102)).SetTextBlockly("Молодец! Ты любишь спорт! Продолжи экскурсию!");
                    logger.Log(")jeZqI`}}O]*48T]Dlt_");
                    ((dynamic)Collection.Get(99).GetBehaviour<MotionBehaviour>()).StopAnyMovement();
                }
            }
            else if (VCompare.NotEmpty(VCompare.NotEquals(zoneTarget, Collection.Get(99))))
            {
                logger.Log("AL9*$)3lv796v5P}ZTI[");
                ((dynamic)Collection.Get(102)).SetTextBlockly("Давай еще раз!");
                logger.Log("?`xRXY1WRu~R!+DDY{-?");
                // The text on 111 isn't refreshed here, so the shown count stays stale until the
                // next hit.
                rezultat_myachei.Value = VMath.Sum(rezultat_myachei.Value, -1);
            }

            // Reached after either branch, since neither returns early.
            BlocklyLogger.ExitScope(logger);
        }
    }
}
