/*
 * Handlers for an object no longer being used, plus the scene's setup and platform hooks, written
 * as Unity coroutines that drive numbered scene objects through Collection.Get and set shared
 * state values such as mozhno, punkt and moment. Handler 5 sets mozhno and punkt to 0, activates
 * objects 59 to 63 and returns object 8 to a fixed point. Handler 6 sets them to 1 and, if
 * proverka is 0, sends object 8 toward object 59. Setup subscribes the state values' ValueChanged
 * events to their handlers.
 */
using System;
using System.Collections;
namespace Varwin
{
    public partial class LogicOfScene12 : SceneLogic 
    {
#line hidden
        private IEnumerator OnObjectNotUsedHandler4(object hand, Wrapper sender)
        {
            // The same logger is used for every step and is closed by ExitScope only after the
            // last step has run.
            IBlocklyLogger logger = BlocklyLogger.EnterScope("fg|Zs}q+!S[.)G.9nk,G");
            
            logger.Log("2{X1I@X7F4}k*R?GnIgm");
            
#line 8 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            Collection.Get(433).Deactivate();
            logger.Log("v;;=1T(w+kx!UlrzySC-");
            
#line 9 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            ((dynamic)Collection.Get(255)).Stop();
            logger.Log("O}#v3t84tUr^QE7{RgA1");
            
#line 10 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            ((dynamic)Collection.Get(253)).Play();
            logger.Log("*JZm`@3mtoeQ0]NJ4eRC");
            
#line 11 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            // Realtime waiting counts unscaled seconds, so the 18-second pause is not stretched or
            // frozen when Unity's time scale changes. Each step below it runs only after the
            // pause.
            yield return new UnityEngine.WaitForSecondsRealtime(DynamicCast.ConvertToFloat(18));
            logger.Log("TrRi4Xb0i[P`tFr65LZR");
            
#line 13 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            // moment is one of the values whose ValueChanged event Setup subscribes to.
            moment.Value = 1;
            logger.Log("z~a[0TaMBXcB#bl^^[|P");
            
#line 14 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            // Setting the using mode to Disabled stops object 126 from being used again after this
            // sequence.
            Collection.Get(126).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour>().UsingSetter = Varwin.Core.Behaviours.ConstructorLib.InteractionBehaviour.Using.Disabled;
            logger.Log("gSqSSqM%KcdEM]8Thb,X");
            
#line 15 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            Collection.Get(58).Activate();
            
#line hidden
            
            BlocklyLogger.ExitScope(logger);
        }
        private IEnumerator OnObjectNotUsedHandler5(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("vbs/o~^b8I4jc+g%F{1H");
            
            logger.Log("uI8-W#6QSIw!8{B:4XUc");
            
#line 19 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            // Resetting mozhno and punkt to 0 is the counterpart of handler 6, which sets both to
            // 1.
            mozhno.Value = 0;
            logger.Log("htGIdpH2Ehs486)Pa%@k");
            
#line 20 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            punkt.Value = 0;
            logger.Log("Gh)fgRx`;0[s/rS%e^SX");
            
#line 21 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            // Object 8's current movement is halted before it is placed, so the fixed position
            // below is not at once overwritten by a move still in progress.
            Collection.Get(8).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().StopAnyMovement();
            logger.Log("4UsE@Q5x;]:g+2kr13{w");
            
#line 22 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            // The three numbers are combined into one Vector3 for the target position.
            Collection.Get(8).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(0.2461538, 0.2918935, 3.124368));
            logger.Log("`=ur8F-SxN.j]/KHKu^o");
            
#line 23 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            // Object 59, activated here, is the target that handler 6 turns object 8 toward and
            // moves it to.
            Collection.Get(59).Activate();
            logger.Log(".3%nW[AlX=SWErqqzE}D");
            
#line 24 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            Collection.Get(60).Activate();
            logger.Log("(YO{kP]x^K6sV{-9dI2_");
            
#line 25 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            Collection.Get(61).Activate();
            logger.Log("QLzkW[BT=A6jyy$N%`sm");
            
#line 26 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            Collection.Get(62).Activate();
            logger.Log("M%u*s4$q!8A{ZTIctdQb");
            
#line 27 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            Collection.Get(63).Activate();
            
#line hidden
            
            BlocklyLogger.ExitScope(logger);
			// Without any yield return the method would not be an iterator. yield break makes it
			// one, so all its steps run on the first MoveNext call with no pause.
			yield break;
        }
        private IEnumerator OnObjectNotUsedHandler6(object hand, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("j7;POivz2/oA5qg{VC@#");
            
            logger.Log("r]=8$/R.wvOs)qZS$Xo^");
            
#line 31 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            mozhno.Value = 1;
            logger.Log("jsPRR-6O6y.0Lan~.#/G");
            
#line 32 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            punkt.Value = 1;
            logger.Log(")CCc@.Zcg;#{GQ5,9@1!");
            
#line 34 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
            // The move runs only when proverka equals 0. Otherwise the handler just sets the two
            // flags and closes its logger.
            if (VCompare.NotEmpty(VCompare.Equals(proverka.Value, 0)))
            {
                logger.Log("v0##5(KWkx$7x@[eq$`g");
                
#line 35 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
                // Waiting on the started coroutine means the turn around the Y axis at speed 90
                // finishes before the move toward object 59 begins at speed 3.
                yield return StartCoroutine(Collection.Get(8).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour>().LookAtObjectWithSpeedAtAxis(Collection.Get(59), 90, Varwin.Core.Behaviours.ConstructorLib.RotateBehaviour.RotationToObjectAroundAxis.Y));
                logger.Log("*^K3~)v$-KzZI*Bc._e?");
                
#line 36 ".\block_LogicOfScene12.XdW:Cg6O(pJ.cs"
                yield return StartCoroutine(Collection.Get(8).GetBehaviour<Varwin.Core.Behaviours.ConstructorLib.MotionBehaviour>().MoveToObjectAtSpeed(Collection.Get(59), 3));
            }
            
#line hidden
            
            BlocklyLogger.ExitScope(logger);
        }
        
#line default
#line hidden
        /// <summary>
        /// Switching to VR or desktop mode causes no action in this scene.
        /// </summary>
        protected override void OnPlatformModeChangedToVr()
        {
        }
        protected override void OnPlatformModeChangedToDesktop()
        {
        }
        /// <summary>
        /// Hooks every state value's change handler.
        /// </summary>
        protected override void Setup()
        {
            // Each += adds another subscription, so if Setup ran a second time every handler would
            // be called twice per change.
            XP.ValueChanged += OnValueChanged__XP;
            mozhno.ValueChanged += OnValueChanged__mozhno;
            OPITETs.ValueChanged += OnValueChanged__OPITETs;
            STOP.ValueChanged += OnValueChanged__STOP;
            tsel.ValueChanged += OnValueChanged__tsel;
            sborka.ValueChanged += OnValueChanged__sborka;
            proverka.ValueChanged += OnValueChanged__proverka;
            punkt.ValueChanged += OnValueChanged__punkt;
            opa.ValueChanged += OnValueChanged__opa;
            vremya_prokhozhdeniya.ValueChanged += OnValueChanged__vremya_prokhozhdeniya;
            moment.ValueChanged += OnValueChanged__moment;
            sborka_podlodki.ValueChanged += OnValueChanged__sborka_podlodki;
            sborka_drona.ValueChanged += OnValueChanged__sborka_drona;
        }
    }
}
