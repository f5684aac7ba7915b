/*
 * Scene logic that, during Setup, attaches a handler to each scene variable's ValueChanged event
 * and then starts three start coroutines. Events registers a collision-start and a collision-end
 * handler for object 11 against the whole collection, inside a logger scope. PrepareScene waits on
 * a local counter before reporting readiness. Two of the start coroutines attach use handlers to
 * the InteractionBehaviour of objects 22 and 24. The third start coroutine only opens and closes a
 * logger scope.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;
using Object = UnityEngine.Object;

namespace Varwin
{
    public partial class LogicOfScene21 : SceneLogic
    {
        protected override IEnumerator PrepareScene()
        {
            // The counter starts at zero and nothing here raises it, so the loop below is skipped
            // and the next step yields true at once.
            var runningCoroutinesCounter = 0;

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
            // Bindings region
            points.ValueChanged += OnValueChanged__points;
            // These subscriptions use +=, so calling Setup a second time would attach every
            // handler twice.
            amout.ValueChanged += OnValueChanged__amout;
            chestcol.ValueChanged += OnValueChanged__chestcol;
            art.ValueChanged += OnValueChanged__art;
            hp.ValueChanged += OnValueChanged__hp;
            encol.ValueChanged += OnValueChanged__encol;
            enhp.ValueChanged += OnValueChanged__enhp;
            lvl.ValueChanged += OnValueChanged__lvl;
            choose.ValueChanged += OnValueChanged__choose;
            hpslst.ValueChanged += OnValueChanged__hpslst;
            magic.ValueChanged += OnValueChanged__magic;
            dmglst.ValueChanged += OnValueChanged__dmglst;
            def.ValueChanged += OnValueChanged__def;
            pr.ValueChanged += OnValueChanged__pr;
            magcool.ValueChanged += OnValueChanged__magcool;
            time.ValueChanged += OnValueChanged__time;
            enobjs.ValueChanged += OnValueChanged__enobjs;
            arts.ValueChanged += OnValueChanged__arts;
            enemy.ValueChanged += OnValueChanged__enemy;
            armor.ValueChanged += OnValueChanged__armor;
            weap.ValueChanged += OnValueChanged__weap;
            spell.ValueChanged += OnValueChanged__spell;
            enobj.ValueChanged += OnValueChanged__enobj;
            pos.ValueChanged += OnValueChanged__pos;
            encool.ValueChanged += OnValueChanged__encool;
            // End of bindings region

            // Running OnStartEvents
            StartCoroutine(OnStartHandler1());
            // Unity runs each started coroutine up to its first yield before StartCoroutine
            // returns, so the handler registrations happen in this order inside Setup.
            StartCoroutine(OnStartHandler2());
            StartCoroutine(OnStartHandler3());
        }

        protected override void Events()
        {
            // The scope opened here is closed after both registrations, so log entries from them
            // fall inside it.
            var logger = BlocklyLogger.EnterScope("9f73849ddb374b1bb2ec6bf6fa2ab751");
            // The start and end handlers use the same object pair, object 11 against every object
            // in the collection, so each contact has a matching begin and end callback.
            Varwin.Public.CollisionDispatcher.AddCollisionStartHandler(Collection.Get(11), Collection.All, new Varwin.Public.CollisionDispatcher.CollisionHandler(CollisionHandler1));
            Varwin.Public.CollisionDispatcher.AddCollisionEndHandler(Collection.Get(11), Collection.All, new Varwin.Public.CollisionDispatcher.CollisionHandler(CollisionHandler2));
            BlocklyLogger.ExitScope(logger);
        }

        #region EventRegion

 #region Generated
private IEnumerator OnStartHandler1()
{
    IBlocklyLogger currentLogger = BlocklyLogger.EnterScope("d74bb7a51ccd4752b82ac72f97b50c54");
    currentLogger.Log("0737e65745414cd1b4afcc754072c0d5");

    // The handler is given as a string rather than through nameof, so the compiler cannot check
    // that the name matches a method.
    LogicUtils.AddEventHandler(this, Collection.Get(22).GetBehaviour<InteractionBehaviour>(), nameof(InteractionBehaviour.OnObjectUsed),  "OnObjectUsedHandler1");

 

    BlocklyLogger.ExitScope(currentLogger);
    
    // The work is already done before this yield, so the coroutine only waits one frame and then
    // ends.
    yield return null;
}

private IEnumerator OnStartHandler2()
{
    IBlocklyLogger currentLogger = BlocklyLogger.EnterScope("ff9e0457c9ce4f50a85db70d468af503");
    currentLogger.Log("dfb4db1a2454404d90d326e02d597078");

    LogicUtils.AddEventHandler(this, Collection.Get(24).GetBehaviour<InteractionBehaviour>(), nameof(InteractionBehaviour.OnObjectUsed),  "OnObjectUsedHandler2");

 

    BlocklyLogger.ExitScope(currentLogger);
    
    yield return null;
}

private IEnumerator OnStartHandler3()
{
    // No log call or binding happens between entering and exiting this scope.
    IBlocklyLogger currentLogger = BlocklyLogger.EnterScope("49b2ff9c2a6941ef8a26b3bc343cbaba");


    BlocklyLogger.ExitScope(currentLogger);
    
    yield return null;
}
 #endregion 
        #endregion

    }
}
