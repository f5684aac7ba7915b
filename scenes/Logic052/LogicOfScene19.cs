/*
 * Runs a scripted story sequence driven by uses of one interactive object. On each use, the
 * handler reads the integer in the story variable and acts for that step: it shows a line of text,
 * toggles scene objects or loads another scene, then advances the variable by one. Setup wires the
 * use event to that handler and starts a coroutine that locks the player object's movement, look
 * and teleport controls. The story variable's change callback is subscribed but only yields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin;
using UnityEngine;



namespace Varwin
{
    public class LogicOfScene19 : SceneLogic
    {
        /// <summary>
        /// Step counter that the use handler both reads and increments; values 0 through 6 each
        /// have their own branch.
        /// </summary>
        SceneLogic.LogicVariable story;

        /// <summary>
        /// Subscribed in Setup; it yields once and changes nothing, so changes to the story value
        /// have no side effects here.
        /// </summary>
        IEnumerator OnValueChanged__story(object oldValue, object newValue)
        {
            yield return true;
        }
        /// <summary>
        /// Called on each use of object 15. The if-else chain runs at most one branch, chosen by
        /// the current story value, and the increment after the chain runs whatever that value was.
        /// </summary>
        IEnumerator OnObjectUsedHandler1(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("YAlgcM0_;D:-WV2]{bNB");
            logger.Log("%jK1vRg%=-e/N0^CJ3l(");
            if (VCompare.NotEmpty(VCompare.Equals(story.Value, 0)))
            {
                logger.Log("Rqs;`n?<}y+LZe5P#`CN");
                Collection.Get(13).SetTextBlockly("Лесник: Да, вот держи");
            }
            else
            {
                if (VCompare.NotEmpty(VCompare.Equals(story.Value, 1)))
                {
                    logger.Log("R)F(L=aSX:Ggl[xRP.)_");
                    Collection.Get(13).SetTextBlockly("Шут: Теперь то я отомщу этому королю!");
                }
                else
                {
                    if (VCompare.NotEmpty(VCompare.Equals(story.Value, 2)))
                    {
                        logger.Log("v^?+5RO76@:e^BVKC,/V");
                        Collection.Get(13).SetTextBlockly("Лесник: СТОП, ЧТО ТО НЕ ТАК!");
                    }
                    else
                    {
                        // Step 3 changes the scene as well as the text: after setting the line it
                        // activates objects 18, 17, 19, 21 and 20 in that order.
                        if (VCompare.NotEmpty(VCompare.Equals(story.Value, 3)))
                        {
                            logger.Log("Qu0Km`T+@>s7Eb4S{{b.");
                            Collection.Get(13).SetTextBlockly("Шут: Ты мог проболтаться!");
                            logger.Log("HDHMo4f{E#Hd+5njX2k=");
                            Collection.Get(18).Activate();
                            logger.Log("G/J#[^sbuUl!uT{}65-&");
                            Collection.Get(17).Activate();
                            logger.Log("t$C^[-nO`sF_JyB-2)ty");
                            Collection.Get(19).Activate();
                            logger.Log("^xLC@MvPU*E`6q.URq,I");
                            Collection.Get(21).Activate();
                            logger.Log(".Fsf;Hx4B1UB*@izAb|7");
                            Collection.Get(20).Activate();
                        }
                        else
                        {
                            // Step 4 deactivates object 16 before showing its line.
                            if (VCompare.NotEmpty(VCompare.Equals(story.Value, 4)))
                            {
                                logger.Log("$RR~ht0gU^5fD2k@`AG<");
                                Collection.Get(16).Deactivate();
                                logger.Log("C0_$_0MH++wyM`lk+4hM");
                                Collection.Get(13).SetTextBlockly("Город заполонили монстры");
                            }
                            else
                            {
                                if (VCompare.NotEmpty(VCompare.Equals(story.Value, 5)))
                                {
                                    logger.Log("_S!>bgX2.{R6O=vI{%Es");
                                    Collection.Get(13).SetTextBlockly("Король отправил вас на их расчищение...");
                                }
                                else
                                {
                                    // Step 6 loads another scene by its id; the increment below
                                    // still executes afterwards in this same call.
                                    if (VCompare.NotEmpty(VCompare.Equals(story.Value, 6)))
                                    {
                                        logger.Log("M=#L|@gcz4%FbgVnKH<y");
                                        Scene.Load("71730396-a3b4-4afa-bd65-a51db09da118");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            logger.Log("Iysh2U&6iXxU?w6:T$");
            // Example: a use at value 3 runs the activation branch and leaves the value at 4, so
            // the next use runs step 4. Values above 6 match no branch but keep growing by one per
            // use.
            story.Value = VMath.Sum(story.Value, 1);
            BlocklyLogger.ExitScope(logger);
            yield break;
        }
        protected override IEnumerator PrepareScene()
        {
            int runningCoroutinesCounter = 0;

            while (runningCoroutinesCounter > 0)
            {
                yield return null;
            }

            yield return true;
        }

        protected override void OnPlatformModeChangedToVr()
        {
        }

        protected override void OnPlatformModeChangedToDesktop()
        {
        }

        /// <summary>
        /// Subscribes the change callback, then starts the event-subscription coroutine and the
        /// control-lock coroutine; each does all its work before its single yield.
        /// </summary>
        protected override void Setup()
        {
            story.ValueChanged += OnValueChanged__story;
            StartCoroutine(SubscribeUsedHandler1());
            StartCoroutine(LockPlayerControls());
        }

        protected override void Events()
        {
        }

        private IEnumerator SubscribeUsedHandler1()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("DWv`0c3@>5((t~L+/3+N");
            logger.Log("[U6OKkX0~imqL3W<ANT5");
            // The handler is passed by name as a string, so this string must match the method name
            // OnObjectUsedHandler1 exactly.
            LogicUtils.AddEventHandler(this, Collection.Get(15).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");
            BlocklyLogger.ExitScope(logger);
            yield return null;

        }

        private IEnumerator LockPlayerControls()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("k)=U{SA%s.ur[R@dQY,E");
            logger.Log("zS&z6nOS]GF*gs+F6p%r");
            logger.Log("_S>uA[w)u7]8vn|Obobt");
            // Settings are fetched from DynamicValueDictionary by full string key rather than
            // typed constants; the movement, mouse-look and teleport permissions all use the same
            // Prohibited key.
            Collection.Get(2).IsWasdMovementAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            logger.Log("K5Hu1U]sX%N[]-=}@_K!");
            Collection.Get(2).GravitySetter = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOff");
            logger.Log("QLAsFKD#wC:Oo!VPtS[=");
            Collection.Get(2).IsMouseLookEnabled = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            logger.Log("/l,nd_@v=|c3S`u2P,`@");
            Collection.Get(2).IsTeleportationAllowed = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            logger.Log("#I-@#AVaa5}jH-vu;w-D");
            // Assigned directly as a bool, unlike the dictionary-backed settings above.
            Collection.Get(2).IsArcIsHiddenOnDisabledTeleport = true;
            BlocklyLogger.ExitScope(logger);
            yield return null;

        }


    }
}
