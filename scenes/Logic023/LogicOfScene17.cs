/*
 * Runs a short click-through story scene. Setup subscribes to changes of the story counter and
 * starts two coroutines. One binds a handler to the use event of object 15, and the other locks
 * player object 2 in place. Each use of object 15 reads the story counter, acts on its value and
 * adds one to it, so successive clicks step through text on object 13 and then load another scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;
using Varwin.Core.Behaviours;

namespace Varwin
{
    public class LogicOfScene17 : SceneLogic
    {
        /// <summary>
        /// Story step counter shared by every call of the use handler; it selects the branch and is
        /// raised after it.
        /// </summary>
        SceneLogic.LogicVariable story;
        IEnumerator OnValueChanged__story(object oldValue, object newValue) {
            yield return true;
        }
        /// <summary>
        /// Example trace: at counter 0 the first line of text shows and the counter becomes 1; at 1
        /// the prompt text shows and it becomes 2; at 2 the next scene loads; at 3 or more no
        /// branch matches, but the counter still rises.
        /// </summary>
        IEnumerator OnObjectUsedHandler1(object hand, Varwin.Wrapper sender)
        {
            IBlocklyLogger blocklyLogger = Varwin.Public.BlocklyLogger.EnterScope("6q:T]Hu=*+L}6{948!!S");
            blocklyLogger.Log("s({N8ew`BdvN?D5WCtVX");
            if (VCompare.NotEmpty(VCompare.Equals(this.story.Value, 0)))
            {
                blocklyLogger.Log("x}5}/3d`vdIoe7%8|7qH");
                Collection.Get(13).SetTextBlockly("Шут: Теперь я новый король!");
            }
            else
            {
                if (VCompare.NotEmpty(VCompare.Equals(this.story.Value, 1)))
                {
                    blocklyLogger.Log("ZkJy4:I#jht]Um#G]([U");
                    Collection.Get(13).SetTextBlockly("Нажмите для продолжения...");
                }
                else
                {
                    if (VCompare.NotEmpty(VCompare.Equals(this.story.Value, 2)))
                    {
                        blocklyLogger.Log("#!*Jl$t[88P]gQOB8t#a");
                        Scene.Load("45fb1216-7d71-4672-a30d-3de02f414fa4");
                    }
                }
            }
            blocklyLogger.Log("Ny5wx5F-b:CUI#v40y5f");
            // Runs after the branch, so the value tested above is the one from before this click.
            this.story.Value = VMath.Sum(this.story.Value, 1);
            BlocklyLogger.ExitScope(blocklyLogger);
            yield break;
        }

        /// <summary>
        /// With the counter at zero the wait loop is passed over, and the coroutine yields true at
        /// once to report the scene ready.
        /// </summary>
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

        protected override void Setup()
        {
            // The handler is subscribed here, before the coroutines below start, so the
            // handler is in place before the story can advance.
            this.story.ValueChanged += OnValueChanged__story;
            StartCoroutine(SubscribeObjectUsed1());
            StartCoroutine(LockPlayer());
        }

        protected override void Events()
        {

        }

        IEnumerator SubscribeObjectUsed1()
        {
            IBlocklyLogger blocklyLogger = Varwin.Public.BlocklyLogger.EnterScope("jLoH80-o~U!{dbZI^I.]");
            blocklyLogger.Log("I{6gJMDBI/Y:r#OjP:]j");
            // The handler is bound by its method name as a string, so renaming
            // OnObjectUsedHandler1 without changing this string breaks the binding and the
            // compiler will not catch it.
            LogicUtils.AddEventHandler(this, Collection.Get(15).GetBehaviour<InteractionBehaviour>(), "OnObjectUsed", "OnObjectUsedHandler1");
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }

        IEnumerator LockPlayer()
        {
            IBlocklyLogger blocklyLogger = Varwin.Public.BlocklyLogger.EnterScope("~QwhvCI`?Ca-o1G;`FmH");
            blocklyLogger.Log("+4=KxrpU`(tANWB-w#.p");
            blocklyLogger.Log("pi`7xiU~R6F+*]Y@j3!`");
            // Walking, mouse look and teleport are all set to Prohibited and gravity is turned
            // off, so the player cannot move or look around while the story plays.
            Collection.Get(2).IsWasdMovementAllowed = DynamicValueDictionary.Get(@"Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            blocklyLogger.Log("!3d#Aivk4o5hZ.{U?@F8");
            Collection.Get(2).GravitySetter = DynamicValueDictionary.Get(@"Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOff");
            blocklyLogger.Log("b$kH8G=pGMvW9_A~Maj=");
            Collection.Get(2).IsMouseLookEnabled = DynamicValueDictionary.Get(@"Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            blocklyLogger.Log("q0e|aI!EKFijflG2$ApQ");
            Collection.Get(2).IsTeleportationAllowed = DynamicValueDictionary.Get(@"Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.AllowedStates.Prohibited");
            blocklyLogger.Log("4:UJNqkY/e)nYHyE#c+f");
            // Hides the teleport arc while teleport is off.
            Collection.Get(2).IsArcIsHiddenOnDisabledTeleport = true;
            BlocklyLogger.ExitScope(blocklyLogger);
            yield return null;
        }
    }
}
