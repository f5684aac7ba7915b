/*
 * Coroutines that hook named handlers onto the interaction events of scene objects looked up by
 * id, plus one that starts the story by setting a shared value and playing an object. Each method
 * wraps its work in a logger scope opened at the start and closed before yielding null once.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections;
using Microsoft.CSharp.RuntimeBinder;

using Varwin;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.PublicAPI;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene10: SceneLogic
    {
        private IEnumerator SubscribeObjectGrabbed1()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope(")u{GJCbk/YGqi%q-iQb?");
            logger.Log("qa_3:S[CqE_e_,)@$wuM");
            // The object with id 408 must have an InteractionBehaviour; the handler is passed by
            // its method name as a string.
            LogicUtils.AddEventHandler(this, Collection.Get(408).GetBehaviour<InteractionBehaviour>(), "OnObjectGrabbed", "OnObjectGrabbedHandler1");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
        
        private IEnumerator SubscribeObjectUsed20()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("~@NhT/dE@/Ju739jg`k}");
            logger.Log("MK_EZP#~%j7ih+II#zgr");
            // Same pattern as the grab subscription, but the handler is bound to the use event of
            // object 171.
            LogicUtils.AddEventHandler(this, Collection.Get(171).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler20");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
        
        private IEnumerator SubscribeObjectUsed21()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("|_3Y}0TN2m=3Hm9.Vpnm");
            logger.Log("0u%N.eqSp9uc~NP+l!/W");
            LogicUtils.AddEventHandler(this, Collection.Get(194).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler21");
            BlocklyLogger.ExitScope(logger);
            yield return null;
        }
        
        private IEnumerator StartStory()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("U9Es8aNXKrR2k(YgLSBI");
            logger.Log("qyiPABiqvIC0YpuWUyZk");
            logger.Log("w#?v2?^=Q85ghqC,);[m");
            // The story value is set to 1 before the play call below.
            this.syuzhet.Value = 1;
            logger.Log("*nKr(4uY?,LX1K-Wnw2z");
            ((dynamic)Collection.Get(407)).Play();
            BlocklyLogger.ExitScope(logger);
            // Resumes one frame later and then ends.
            yield return null;
        }
    }
}
